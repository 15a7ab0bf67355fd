/*
 * User control whose XAML binds to the control's own dependency properties, because the
 * constructor makes the control the data context of LayoutRoot. IsChecked, Passphrase,
 * PassphraseConfirmation and Recipients bind two-way by default, so a plain binding from a parent
 * view model receives the user's input. SMSEnabled is registered without metadata, so it defaults
 * to false and binds one-way unless a binding says otherwise.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.iterate.mountainduck.windows.Views.SDS
{
    /// <summary>
    /// Interaction logic for Password.xaml
    /// </summary>
    public partial class Password : UserControl
    {
        public bool IsChecked
        {
            get => (bool) GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public string Passphrase
        {
            get => (string) GetValue(PassphraseProperty);
            set => SetValue(PassphraseProperty, value);
        }
        
        public string PassphraseConfirmation
        {
            get => (string) GetValue(PassphraseConfirmationProperty);
            set => SetValue(PassphraseConfirmationProperty, value);
        }
        
        public string Recipients
        {
            get => (string) GetValue(RecipientsProperty);
            set => SetValue(RecipientsProperty, value);
        }
        
        public bool SMSEnabled
        {
            get => (bool) GetValue(SMSEnabledProperty);
            set => SetValue(SMSEnabledProperty, value);
        }

        /// <summary>
        /// Defaults are false for the flag and an empty string for each text property, so the
        /// getters' casts never see null before a value is bound.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(
            nameof(IsChecked), typeof(bool), typeof(Password),
            new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty PassphraseConfirmationProperty = DependencyProperty.Register(
            nameof(PassphraseConfirmation), typeof(string), typeof(Password),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty PassphraseProperty = DependencyProperty.Register(
            nameof(Passphrase), typeof(string), typeof(Password),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty RecipientsProperty = DependencyProperty.Register(
            nameof(Recipients), typeof(string), typeof(Password),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty SMSEnabledProperty = DependencyProperty.Register(
            nameof(SMSEnabled), typeof(bool), typeof(Password));

        public Password()
        {
            InitializeComponent();
            // Setting the context on the inner LayoutRoot, not on the control itself, leaves the
            // control's inherited DataContext untouched, so bindings a parent places on these
            // properties still resolve against the parent's view model. This must follow
            // InitializeComponent, which creates LayoutRoot.
            LayoutRoot.DataContext = this;
        }
    }
}
