/*
 * Two attached boolean properties that move keyboard focus once a control has loaded. FocusFirst
 * moves focus from the control to the next element in tab order, and Focus gives focus to the
 * control itself. Setting either to true subscribes a handler to the control's Loaded event, and
 * setting it to false adds no handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ch.iterate.mountainduck.windows.Views.Behaviors
{
    public static class FocusBehavior
    {
        /// <summary>
        /// Defaults to false, so the change callback only subscribes when markup sets the property
        /// to true.
        /// </summary>
        public static readonly DependencyProperty FocusFirstProperty = DependencyProperty.RegisterAttached(
            "FocusFirst", typeof(bool), typeof(FocusBehavior), new PropertyMetadata(false, OnFocusFirstPropertyChanged));

        public static readonly DependencyProperty FocusProperty = DependencyProperty.RegisterAttached(
            "Focus", typeof(bool), typeof(FocusBehavior), new PropertyMetadata(false, OnFocusPropertyChanged));

        public static bool GetFocus(DependencyObject obj)
        {
            return (bool)obj.GetValue(FocusProperty);
        }

        /// <summary>
        /// The getter and setter take Control, so XAML can only set FocusFirst on Control elements.
        /// </summary>
        public static bool GetFocusFirst(Control control)
        {
            return (bool)control.GetValue(FocusFirstProperty);
        }

        public static void SetFocus(DependencyObject obj, bool value)
        {
            obj.SetValue(FocusProperty, value);
        }

        public static void SetFocusFirst(Control control, bool value)
        {
            control.SetValue(FocusFirstProperty, value);
        }

        private static void OnFocusFirstPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = obj as Control;
            // Targets that are not a Control are skipped without error.
            if (control == null || !(args.NewValue is bool))
            {
                return;
            }

            if ((bool)args.NewValue)
            {
                // The focus move waits for Loaded so the control is in the visual tree. Next from
                // a container goes to the first focusable element after it in tab order.
                control.Loaded +=
                    (sender, e) =>
                    control.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private static void OnFocusPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = obj as Control;
            if (control == null || !(args.NewValue is bool))
            {
                return;
            }

            if ((bool)args.NewValue)
            {
                // The handler stays subscribed and runs on every Loaded, so a control that is
                // unloaded and loaded again takes focus again.
                control.Loaded += (sender, e) => control.Focus();
            }
        }
    }
}
