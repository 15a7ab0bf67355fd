/*
 * Lists the assemblies recorded as references in the given assembly's metadata, one "Name,
 * Version=..." line each, with every line ending in a newline.
 */
using System.Reflection;
using System.Text;

namespace ch.iterate.mountainduck.windows.Reporting
{
    public static class AssemblyReferenceDigger
    {
        public static string CreateReferencesString(Assembly assembly)
        {
            StringBuilder builder = new StringBuilder();
            AssemblyName[] referencedAssemblies = assembly.GetReferencedAssemblies();
            
            foreach (AssemblyName referencedAssembly in referencedAssemblies)
            {
                builder.AppendLine(string.Format("{0}, Version={1}", referencedAssembly.Name, referencedAssembly.Version));
            }

            return builder.ToString();
        }
    }
}
