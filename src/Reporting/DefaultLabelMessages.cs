/*
 * Fixed English label texts for exception reporting, as compile-time constants copied into each
 * assembly that uses them.
 */
namespace ch.iterate.mountainduck.windows.Reporting
{
    public static class DefaultLabelMessages
    {
        public const string DefaultContactMessageTop = "The following details can be used to obtain support for this application";
        public const string DefaultExplanationLabel = "Please enter a brief explanation of events leading up to this exception";
    }
}
