/*
 * Tests how management info results are filtered and turned into text, and what the exception
 * report contains. It uses one machine result holding a display line and a child with three
 * property lines.
 */
using ch.iterate.mountainduck.windows.Reporting;
using Xunit;

namespace Tests
{
    public class ReportingTests
    {
        private static ManagementInfoResult Machine()
        {
            var result = new ManagementInfoResult("Machine");
            result.AddNode("HOST");
            var child = new ManagementInfoResult("Machine_Child");
            child.AddNode("Model = X1");
            child.AddNode("Manufacturer = Acme");
            child.AddNode("ModelName = Y");
            result.AddChildren(new[] { child });
            return result;
        }

        [Fact]
        public void FilterKeepsOnlyThePropertiesAskedFor()
        {
            // Name also keeps ModelName = Y while Manufacturer is dropped, so a requested name
            // need not be the whole property name.
            var result = Machine().Filter(new[] { "Model", "Name" });

            Assert.Equal(new[] { "Model = X1", "ModelName = Y" }, result.ChildResults[0].Nodes);
        }

        [Fact]
        public void MapperIndentsDisplayStringsAndProperties()
        {
            var text = ManagementInfoResultMapper.CreateStringList(new[] { Machine().Filter(new[] { "Manufacturer" }) });

            // Each level adds one dash: the result name has none, its nodes one, child nodes two,
            // and a blank line follows. Replace makes the expected text use the platform's
            // newline.
            Assert.Equal("Machine\r\n-HOST\r\n--Manufacturer = Acme\r\n\r\n".Replace("\r\n", System.Environment.NewLine), text);
        }

        [Fact]
        public void GeneratorReportsTheExceptionAndItsAssemblyReferences()
        {
            string text;
            // The report lists the exception, the references of the given assembly such as
            // xunit.core, and starts with the default contact message.
            using (var generator = new ExceptionReportGenerator(new System.InvalidOperationException("boom"), typeof(ReportingTests).Assembly))
            {
                text = generator.CreateExceptionReport().ToString();
            }

            Assert.Contains("System.InvalidOperationException: boom", text);
            Assert.Contains("xunit.core, Version=", text);
            Assert.StartsWith(DefaultLabelMessages.DefaultContactMessageTop, text);
        }
    }
}
