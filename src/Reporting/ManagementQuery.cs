/*
 * Describes a WMI class to query, the heading shown for it in the report, and which property names
 * each returned instance.
 */
namespace ch.iterate.mountainduck.windows.Reporting
{
    internal class ManagementQuery
    {
        /// <summary>
        /// The machine entry names its instances by the Name property, and the operating system
        /// entry names them by Caption, as chosen through DisplayField.
        /// </summary>
        public static readonly ManagementQuery Machine = new ManagementQuery("Machine", "Win32_ComputerSystem", true);
        public static readonly ManagementQuery OperatingSystem = new ManagementQuery("Operating System", "Win32_OperatingSystem", false);

        private readonly string _name;

        private readonly string _queryText;

        private readonly bool _useNameAsDisplayField;

        public string DisplayField
        {
            get { return _useNameAsDisplayField ? "Name" : "Caption"; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string QueryText
        {
            get { return _queryText; }
        }

        public ManagementQuery(string name, string query, bool useNameAsDisplayField)
        {
            _name = name;
            _useNameAsDisplayField = useNameAsDisplayField;
            _queryText = query;
        }
    }
}
