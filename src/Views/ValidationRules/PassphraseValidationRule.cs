/*
 * Validation rule that accepts a value only when it is a string equal to the Passphrase of the
 * attached PassphraseComparisonValue.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ch.iterate.mountainduck.windows.Views.ValidationRules {
    /// <summary>
    /// Lets XAML nest a PassphraseComparisonValue element directly inside the rule to set
    /// ComparisonValue.
    /// </summary>
    [ContentProperty(@"ComparisonValue")]
    //http://stackoverflow.com/questions/3072905/validating-the-entered-password-and-confirm-password
    public class PassphraseValidationRule : ValidationRule {
        public PassphraseComparisonValue ComparisonValue { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
            if (!(value is string passphrase))
                return new ValidationResult(false, null);

            // The comparison is ordinal and case-sensitive, so "abc" against "Abc" fails, and a
            // missing ComparisonValue compares against null and always fails.
            if (!passphrase.Equals(ComparisonValue?.Passphrase))
                return new ValidationResult(false, null);

            return ValidationResult.ValidResult;
        }
    }
}
