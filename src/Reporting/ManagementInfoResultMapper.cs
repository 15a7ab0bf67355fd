/*
 * Renders query results as indented plain text for a report: the result name, each display string
 * with one leading dash, the child property lines with two dashes, and a blank line after each
 * result.
 */
using System.Collections.Generic;
using System.Text;
namespace ch.iterate.mountainduck.windows.Reporting
{
    public static class ManagementInfoResultMapper
    {
        public static string CreateStringList(IEnumerable<ManagementInfoResult> results)
        {
            var stringBuilder = new StringBuilder();
            foreach (var result in results)
            {
                stringBuilder.AppendLine(result.Name);
                foreach (var description in result.Nodes)
                {
                    stringBuilder.AppendLine("-" + description);
                    // Child lines are written inside the display-string loop, so they follow each
                    // display string.
                    foreach (var child in result.ChildResults)
                    {
                        foreach (var keyValue in child.Nodes)
                        {
                            stringBuilder.AppendLine("--" + keyValue);
                        }
                    }
                }
                stringBuilder.AppendLine();
            }
            return stringBuilder.ToString();
        }
    }
}
