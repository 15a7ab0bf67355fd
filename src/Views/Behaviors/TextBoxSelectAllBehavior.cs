/*
 * A behavior that selects all text in a text box on each focus gain, queued on the dispatcher,
 * with the handler subscribed only between attach and detach.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace ch.iterate.mountainduck.windows.Views.Behaviors
{
    internal class TextBoxSelectAllBehavior : Behavior<TextBox>
    {
        protected override void OnAttached() {
            base.OnAttached();
            AssociatedObject.GotFocus += AssociatedObject_GotFocus;
        }

        protected override void OnDetaching() {
            base.OnDetaching();
            AssociatedObject.GotFocus -= AssociatedObject_GotFocus;
        }

        void AssociatedObject_GotFocus(object sender, RoutedEventArgs e) {
            // Queued so the selection is made after the current focus handling completes.
            Dispatcher.InvokeAsync(AssociatedObject.SelectAll);
        }
    }
}
