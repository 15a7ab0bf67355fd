/*
 * Holds an immutable name and value, given as a menu item's command parameter and copied into a
 * new MetadataEntry when chosen.
 */
namespace ch.iterate.mountainduck.windows.ViewModels.Info
{
    public class MetadataTemplate
    {
        public string Name { get; }
        public string Value { get; }

        public MetadataTemplate(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }
    }
}
