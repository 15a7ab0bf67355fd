/*
 * Carries the outcome of a dialog as immutable nullable results for each kind of button plus the
 * verification checkbox. It can be built from a task dialog result or from explicit values.
 */
using TaskDialogResult = Ch.Cyberduck.Core.TaskDialog.TaskDialogResult;

namespace ch.iterate.mountainduck.windows.Services.Dialogs
{
    public struct DialogResult
    {
        public int? CommandButtonResult { get; }
        public int? CustomButtonResult { get; }
        public int? RadioButtonResult { get; }
        public DialogSimpleResult Result { get; }
        /// <summary>
        /// A null means the dialog had no such control, or no result was recorded for it.
        /// </summary>
        public bool? VerificationChecked { get; }

        public DialogResult(TaskDialogResult result)
        {
            CommandButtonResult = result.CommandButtonResult;
            CustomButtonResult = result.CustomButtonResult;
            RadioButtonResult = result.RadioButtonResult;
            // Converted by numeric value, so DialogSimpleResult has to match TaskDialogResult's
            // values.
            Result = (DialogSimpleResult)result.Result;
            VerificationChecked = result.VerificationChecked;
        }

        /// <summary>
        /// Builds a result without a task dialog, with each button result given directly.
        /// </summary>
        public DialogResult(DialogSimpleResult result, int? commandButtonResult, int? radioButtonResult, int? customButtonResult,
            bool? verificationChecked)
        {
            Result = result;
            CommandButtonResult = commandButtonResult;
            RadioButtonResult = radioButtonResult;
            CustomButtonResult = customButtonResult;
            VerificationChecked = verificationChecked;
        }
    }
}
