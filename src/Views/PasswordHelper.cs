using System.Windows;
using System.Windows.Controls;

namespace ch.iterate.mountainduck.windows.Views {
    //http://www.codeproject.com/Tips/596046/MVVM-and-PasswordBox-in-Silverlight-WPF
    //http://www.codeproject.com/Articles/262887/Using-MVVM-with-Shared-ViewModels-and-the-PasswordB
    public static class PasswordHelper {
        // an atteched property to indicate whether or not this helper is is attached.
        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach", typeof(bool), typeof(PasswordHelper),
                new PropertyMetadata(false, Attach));

        // a second attached property that will bind back to the PasswordBox.Password.
        // it is recommended that you set it's binding mode to two way.
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.RegisterAttached("Password", typeof(string), typeof(PasswordHelper),
                new FrameworkPropertyMetadata(string.Empty, OnPasswordPropertyChanged));

        // a flag indicating whether or not we are in the process of updating the password.
        // this helps to prevent recursion in the handlers.
        private static readonly DependencyProperty IsUpdatingProperty =
            DependencyProperty.RegisterAttached("IsUpdating", typeof(bool), typeof(PasswordHelper));

        // helper method to register to/unregister from a passwordbox's PasswordChanged
        // event handler. the handler method will update the attached Password property.
        private static void Attach(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            var passwordBox = sender as PasswordBox;
            if (passwordBox == null)
                return;

            if ((bool)e.OldValue)
                passwordBox.PasswordChanged -= PasswordChanged;

            if ((bool)e.NewValue)
                passwordBox.PasswordChanged += PasswordChanged;
        }

        private static bool GetIsUpdating(DependencyObject dp) {
            return (bool)dp.GetValue(IsUpdatingProperty);
        }

        public static void SetAttach(DependencyObject dp, bool value) {
            dp.SetValue(AttachProperty, value);
        }

        public static bool GetAttach(DependencyObject dp) {
            return (bool)dp.GetValue(AttachProperty);
        }

        public static string GetPassword(DependencyObject dp) {
            return (string)dp.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject dp, string value) {
            dp.SetValue(PasswordProperty, value);
        }

        private static void OnPasswordPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            var passwordBox = sender as PasswordBox;
            passwordBox.PasswordChanged -= PasswordChanged;

            if (!GetIsUpdating(passwordBox))
                passwordBox.Password = (string)e.NewValue;

            passwordBox.PasswordChanged += PasswordChanged;
        }

        private static void PasswordChanged(object sender, RoutedEventArgs e) {
            var passwordBox = sender as PasswordBox;

            // set a flag to indicate that we're updating the password
            SetIsUpdating(passwordBox, true);
            // push the new password into the Password property - 
            // since this is a two-way binding, it will flow back to the view model
            SetPassword(passwordBox, passwordBox.Password);
            // clear the flag
            SetIsUpdating(passwordBox, false);
        }

        private static void SetIsUpdating(DependencyObject dp, bool value) {
            dp.SetValue(IsUpdatingProperty, value);
        }
    }
}
