/*
 * A behavior that selects all text in a password box each time the box gets focus. The handler is
 * added on attach and removed on detach.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace ch.iterate.mountainduck.windows.Views.Behaviors
{
    public class PasswordBoxSelectAllBehavior: Behavior<PasswordBox>
    {
        protected override void OnAttached() {
            base.OnAttached();
            AssociatedObject.GotFocus += AssociatedObject_GotFocus;
        }
        
        protected override void OnDetaching() {
            base.OnDetaching();
            AssociatedObject.GotFocus -= AssociatedObject_GotFocus;
        }
        
        private void AssociatedObject_GotFocus(object sender, RoutedEventArgs e) {
            // SelectAll is queued on the dispatcher so it runs after the current focus handling
            // has finished.
            Dispatcher.InvokeAsync(AssociatedObject.SelectAll);
        }
    }
}
