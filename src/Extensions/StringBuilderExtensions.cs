/*
 * Appends a separator of 29 dashes and a newline, then returns the builder for chaining.
 */
using System.Text;
namespace ch.iterate.mountainduck.windows.Extensions
{
    public static class StringBuilderExtensions
    {
        public static StringBuilder AppendDottedLine(this StringBuilder stringBuilder)
        {
            return stringBuilder.Append('-',29).AppendLine();
        }
    }
}
