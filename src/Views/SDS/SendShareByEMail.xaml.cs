/*
 * User control holding the mail fields Subject, Body and Recipients plus an IsChecked flag, each
 * bound two-way by default and starting as empty text or false. The constructor makes the control
 * the data context of LayoutRoot, so the inner XAML binds to these properties while the control's
 * inherited DataContext, which parent bindings use, stays untouched.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.iterate.mountainduck.windows.Views.SDS
{
    /// <summary>
    /// Interaction logic for SendShareByEMail.xaml
    /// </summary>
    public partial class SendShareByEMail : UserControl
    {
        public string Body
        {
            get => (string) GetValue(BodyProperty);
            set => SetValue(BodyProperty, value);
        }

        public bool IsChecked
        {
            get => (bool) GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public string Recipients
        {
            get => (string) GetValue(RecipientsProperty);
            set => SetValue(RecipientsProperty, value);
        }

        public string Subject
        {
            get => (string) GetValue(SubjectProperty);
            set => SetValue(SubjectProperty, value);
        }

        /// <summary>
        /// BindsTwoWayByDefault lets a parent's plain binding receive edits made inside the control
        /// without specifying Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty BodyProperty = DependencyProperty.Register(
            nameof(Body), typeof(string), typeof(SendShareByEMail),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(
            nameof(IsChecked), typeof(bool), typeof(SendShareByEMail),
            new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty RecipientsProperty = DependencyProperty.Register(
            nameof(Recipients), typeof(string), typeof(SendShareByEMail),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty SubjectProperty = DependencyProperty.Register(
            nameof(Subject), typeof(string), typeof(SendShareByEMail),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public SendShareByEMail()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the LayoutRoot element named in the
            // XAML.
            LayoutRoot.DataContext = this;
        }
    }
}
