namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class VaultViewModel : NotifyBase
    {
        #region Fields

        public IconViewModel Icon { get; } = new IconViewModel();

        private string passphrase;

        /// <summary>
        ///     Passphrase for this vault
        /// </summary>
        public string Passphrase
        {
            get => passphrase;
            set => RaiseSetIfChanged(ref passphrase, value);
        }

        private string reason;
        /// <summary>
        /// Reason to show to explain why this password is needed.
        /// </summary>
        public string Reason
        {
            get => reason;
            set => RaiseSetIfChanged(ref reason, value);
        }

        private bool savePassword;
        /// <summary>
        ///     Whether or not to remember this passphrase for the next attempt
        /// </summary>
        public bool SavePassword
        {
            get => savePassword;
            set => RaiseSetIfChanged(ref savePassword, value);
        }

        private string title;
        /// <summary>
        /// Title of the dialog to show.
        /// </summary>
        public string Title
        {
            get => title;
            set => RaiseSetIfChanged(ref title, value);
        }
        #endregion
    }
}
