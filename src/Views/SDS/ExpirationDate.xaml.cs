/*
 * A user control that exposes an expiry date and an on/off flag as dependency properties. Both
 * bind two-way by default, so a view model bound to them receives the control's edits without
 * setting Mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ch.iterate.mountainduck.windows.Views.SDS
{
    public partial class ExpirationDate : UserControl
    {
        /// <summary>
        /// The default is the date when the type was initialized, evaluated once rather than for
        /// each control created.
        /// </summary>
        public static readonly DependencyProperty ExpirationProperty =
            DependencyProperty.Register(nameof(Expiration), typeof(DateTime), typeof(ExpirationDate),
                new FrameworkPropertyMetadata(DateTime.Today, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Starts unchecked.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(nameof(IsChecked), typeof(bool), typeof(ExpirationDate),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public DateTime Expiration {
            get => (DateTime) GetValue(ExpirationProperty);
            set => SetValue(ExpirationProperty, value);
        }

        public bool IsChecked {
            get => (bool) GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public ExpirationDate() {
            InitializeComponent();
        }
    }
}
