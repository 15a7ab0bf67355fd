/*
 * About window whose text blocks and update button bind to its own properties: the version and
 * revision from preferences, the license that was found, and whether the updater may run. On load
 * it fills the flow document with the bundled credits RTF.
 */
using System.Windows;
using System.Windows.Documents;
using ch.cyberduck.core;
using ch.cyberduck.core.aquaticprime;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.local;
using ch.cyberduck.core.preferences;
using ch.cyberduck.core.updater;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using java.text;
using DataFormats = System.Windows.DataFormats;

namespace ch.iterate.mountainduck.windows.Views
{
    public partial class AboutWindow
    {
        /// <summary>
        /// The binding reads this once and there is no change notification, so later changes to
        /// update privileges are not shown.
        /// </summary>
        public bool CanUpdate => App.PeriodicUpdater.hasUpdatePrivileges();

        public string LicenseLabel => LicenseFactory.find().ToString();

        /// <summary>
        /// Formats as "Version &lt;application.version&gt; (&lt;application.revision&gt;)".
        /// </summary>
        public string VersionLabel => $"Version {ch.iterate.mountainduck.windows.App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("application.version")} ({ch.iterate.mountainduck.windows.App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("application.revision")})";

        public App App { get; } = (App)System.Windows.Application.Current;

        public AboutWindow()
        {
            InitializeComponent();
        }

        private void AcknowledgementsButton_Click(object sender, RoutedEventArgs e)
        {
            ApplicationLauncherFactory.get().open(LocalFactory.get(System.AppDomain.CurrentDomain.BaseDirectory, "Acknowledgments.rtf"));
        }

        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            App.PeriodicUpdater.check(false);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var textRange = new TextRange(rtfFlowDocument.ContentStart, rtfFlowDocument.ContentEnd);
            // Loads the credits from application content and closes the stream once the RTF has
            // been parsed into the document.
            var fileStream = System.Windows.Application.GetContentStream(new System.Uri("/Credits.rtf", System.UriKind.Relative));
            textRange.Load(fileStream.Stream, DataFormats.Rtf);
            fileStream.Stream.Close();
        }
    }
}
