/*
 * Builds the crash report of an unhandled exception: the support text, the application and its
 * referenced assemblies, the machine and operating system as the system reports them, and the
 * exception with its stack trace.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using ch.iterate.mountainduck.windows.Extensions;

namespace ch.iterate.mountainduck.windows.Reporting
{
    public class ExceptionReportGenerator : Disposable
    {
        private readonly Exception exception;
        private readonly Assembly assembly;

        public ExceptionReportGenerator(Exception exception, Assembly assembly)
        {
            if (exception == null)
            {
                throw new ExceptionReportGeneratorException("An exception is required to build a report");
            }
            this.exception = exception;
            this.assembly = assembly;
        }

        public ExceptionReport CreateExceptionReport()
        {
            var builder = new StringBuilder();
            builder.AppendLine(DefaultLabelMessages.DefaultContactMessageTop).AppendDottedLine();
            builder.AppendLine($"Application: {assembly.GetName().Name} {assembly.GetName().Version}");
            builder.AppendLine($"Date: {DateTime.Now:u}").AppendDottedLine();
            builder.AppendLine("[Exception]").AppendLine(exception.ToString()).AppendDottedLine();
            builder.AppendLine("[Assembly References]").Append(AssemblyReferenceDigger.CreateReferencesString(assembly)).AppendDottedLine();
            builder.AppendLine("[System Information]").Append(SystemInformation());
            return new ExceptionReport(builder);
        }

        /// <summary>
        /// Where the system cannot be queried, the report says so instead of failing.
        /// </summary>
        private static string SystemInformation()
        {
            try
            {
                return ManagementInfoResultMapper.CreateStringList(new List<ManagementInfoResult>
                {
                    ManagementObjectRetriever.Retrieve(ManagementQuery.OperatingSystem),
                    ManagementObjectRetriever.Retrieve(ManagementQuery.Machine)
                        .Filter(new[] {"Manufacturer", "Model", "NumberOfProcessors", "TotalPhysicalMemory"})
                });
            }
            catch (Exception e)
            {
                return e.Message + Environment.NewLine;
            }
        }
    }
}
