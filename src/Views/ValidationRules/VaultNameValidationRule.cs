/*
 * Validation rule that rejects a vault name that is not a string, is null or is empty; a
 * whitespace-only name still passes.
 */
using System.Globalization;
using System.Windows.Controls;

namespace ch.iterate.mountainduck.windows.Views.ValidationRules {
    public class VaultNameValidationRule : ValidationRule {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
            if (!(value is string name))
                return new ValidationResult(false, null);

            if (string.IsNullOrEmpty(name))
                return new ValidationResult(false, null);

            return ValidationResult.ValidResult;
        }
    }
}
