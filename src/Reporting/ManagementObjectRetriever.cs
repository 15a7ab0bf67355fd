/*
 * Runs a WMI query for a ManagementQuery and turns each returned object into a display string plus
 * a child result that lists all its properties as "Name = value" lines, ready for filtering and
 * for mapping to text.
 */
using System;
using System.Collections.Generic;
using System.Management;
namespace ch.iterate.mountainduck.windows.Reporting
{
    internal static class ManagementObjectRetriever
    {
        public static ManagementInfoResult Retrieve(ManagementQuery sysInfoQuery)
        {
            // Selects every property of every instance of the queried class, for example "SELECT *
            // FROM Win32_OperatingSystem".
            using (var objectSearcher = new ManagementObjectSearcher(string.Format("SELECT * FROM {0}", sysInfoQuery.QueryText)))
            using (var managementObjects = objectSearcher.Get())
            {
                var managementInfoResult = new ManagementInfoResult(sysInfoQuery.Name);

                foreach (var managementObject in managementObjects)
                {
                    managementInfoResult.AddNode(managementObject.GetPropertyValue(sysInfoQuery.DisplayField).ToString().Trim());

                    managementInfoResult.AddChildren(GetChildren(sysInfoQuery, managementObject));
                    managementObject.Dispose();
                }
                return managementInfoResult;
            }
        }

        private static IEnumerable<ManagementInfoResult> GetChildren(ManagementQuery query, ManagementBaseObject managementObject)
        {
            ManagementInfoResult managementInfoResult = null;
            ICollection<ManagementInfoResult> childResults = new List<ManagementInfoResult>();
            
            // The child is created on the first property, so an object without properties adds no
            // child. Convert.ToString turns a null value into an empty string, which gives lines
            // such as "Description = ".
            foreach (PropertyData propertyData in managementObject.Properties)
            {
                if (managementInfoResult == null)
                {
                    managementInfoResult = new ManagementInfoResult(query.Name + "_Child");
                    childResults.Add(managementInfoResult);    
                }

                var desc = string.Format("{0} = {1}",propertyData.Name, Convert.ToString(propertyData.Value));
                managementInfoResult.Nodes.Add(desc);
            }

            return childResults;
        }

    }
}
