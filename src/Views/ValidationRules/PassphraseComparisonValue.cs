/*
 * Helper that revalidates a confirmation field whenever the first passphrase changes. Passphrase
 * carries the value to compare against, and BindingToTrigger is bound to the confirmation field's
 * value. Each change to Passphrase calls UpdateSource on that binding, which makes its validation
 * rules run again.
 */
using System.Windows;
using System.Windows.Data;

namespace ch.iterate.mountainduck.windows.Views.ValidationRules {
    //http://stackoverflow.com/questions/1356045/xaml-wpf-validationrule-that-compares-password-and-confirmpassword-values
    public class PassphraseComparisonValue : DependencyObject {
        /// <summary>
        /// Only its binding matters: OnValueChanged looks up the binding expression on this
        /// property, not the value itself.
        /// </summary>
        public static readonly DependencyProperty BindingToTriggerProperty = DependencyProperty.Register(
            @"BindingToTrigger",
            typeof(object),
            typeof(PassphraseComparisonValue),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PassphraseProperty = DependencyProperty.Register(
            @"Passphrase",
            typeof(string),
            typeof(PassphraseComparisonValue),
            new PropertyMetadata(string.Empty, OnValueChanged));

        /// <summary>
        /// Without this, editing the first passphrase after the confirmation would leave the
        /// confirmation's earlier valid or invalid state stale; if BindingToTrigger has no binding,
        /// nothing happens.
        /// </summary>
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var comparisonValue = (PassphraseComparisonValue)d;
            var bindingExpression = BindingOperations.GetBindingExpressionBase(comparisonValue, BindingToTriggerProperty);
            bindingExpression?.UpdateSource();
        }


        public object BindingToTrigger {
            get => GetValue(BindingToTriggerProperty);
            set => SetValue(BindingToTriggerProperty, value);
        }

        public string Passphrase {
            get => (string)GetValue(PassphraseProperty);
            set => SetValue(PassphraseProperty, value);
        }
    }
}
