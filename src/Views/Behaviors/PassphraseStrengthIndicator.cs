/*
 * A behavior that shows a strength bar under a password box, scored by the app's shared password
 * strength validator. On Loaded it builds the adorner and starts watching IsFocused through a weak
 * notifier. Each password change or focus change then recomputes the score and adds or removes the
 * adorner. The bar is visible while the box has focus or holds text, and is taken off only when
 * the box is empty and unfocused.
 */
using ch.iterate.mountainduck.windows.Events;
using ch.iterate.mountainduck.windows.Views.Adorner;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.Views.Behaviors
{
    public class PassphraseStrengthIndicator : Behavior<PasswordBox>
    {
        /// <summary>
        /// Style passed to the progress bar inside the adorner. It is read once, when the box
        /// loads, so later changes do not reach a bar that already exists.
        /// </summary>
        public static readonly DependencyProperty ProgressBarStyleProperty = 
            DependencyProperty.RegisterAttached(nameof(ProgressBarStyle), 
                typeof(Style), typeof(PassphraseStrengthIndicator));

        public Style ProgressBarStyle {
            get => (Style)GetValue(ProgressBarStyleProperty);
            set => SetValue(ProgressBarStyleProperty, value);
        }

        PasswordStrengthIndicationAdorner adorner;
        WeakPropertyChangeNotifier notifier;

        /// <summary>
        /// Resolved from the app on every access rather than cached in a field.
        /// </summary>
        PasswordStrengthValidator StrengthValidator => App.GetInstance<PasswordStrengthValidator>();

        protected override void OnAttached() {
            base.OnAttached();
            
            AssociatedObject.Loaded += AssociatedObjectLoaded;
            AssociatedObject.PasswordChanged += AssociatedObjectPasswordChanged;
        }

        protected override void OnDetaching() {
            base.OnDetaching();
            
            AssociatedObject.Loaded -= AssociatedObjectLoaded;
            AssociatedObject.PasswordChanged -= AssociatedObjectPasswordChanged;
            notifier = null;
        }

        void AssociatedObjectLoaded(object sender, RoutedEventArgs e) {
            // The adorner is created on each Loaded. The first UpdateAdorner sets its starting
            // value before focus changes are watched.
            adorner = new PasswordStrengthIndicationAdorner(AssociatedObject, ProgressBarStyle);
            UpdateAdorner();
            notifier = new WeakPropertyChangeNotifier(AssociatedObject, UIElement.IsFocusedProperty);
            notifier.ValueChanged += UpdateAdorner;
        }

        void AssociatedObjectPasswordChanged(object sender, RoutedEventArgs e) {
            // A password set before Loaded is scored there, once the adorner exists.
            if (adorner != null)
                UpdateAdorner();
        }

        /// <summary>
        /// Adapter so the notifier's ValueChanged event can call the parameterless update.
        /// </summary>
        void UpdateAdorner(object sender, System.EventArgs e) { UpdateAdorner(); }


        /// <summary>
        /// The validator's score is raised by one, matching the adorner's maximum of the strongest
        /// score plus one. For example, a score of 2 sets Value to 3, and the strongest score fills
        /// the bar completely.
        /// </summary>
        void UpdateAdorner([CallerMemberName] string callerMemberName = null) {
            adorner.Value = StrengthValidator.getScore(AssociatedObject.Password)
                .getScore()+1;

            // Value is set before this check, so the score is already current when the adorner is
            // shown again.
            if (string.IsNullOrEmpty(AssociatedObject.Password) 
                && !AssociatedObject.IsFocused)
            {
                AssociatedObject.TryRemoveAdorners<PasswordStrengthIndicationAdorner>();
                return;
            }

            // Reached whenever the box has focus or holds any text.
            AssociatedObject.TryAddAdorner(adorner);
        }
    }
}
