/*
 * Manages the private keys offered at login and the one chosen. The list starts from the keys
 * OpenSSHPrivateKeyConfigurator lists. It is kept in a JavaList that PrivateKeys mirrors as view
 * models, and any key that is selected or picked in the file dialog is added once, after which the
 * mirror resets. Choosing an item that has no file and is marked IsNew sets the index to 0 and
 * opens the file dialog. The picked file becomes SelectedPrivateKey and raises
 * SelectedPrivateKeyChanged.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ch.cyberduck.core;
using ch.cyberduck.core.sftp.openssh;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Services.Interfaces;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class PrivateKeySelector : NotifyBase
    {
        public event Action<Local> SelectedPrivateKeyChanged;

        public JavaList<Local> JavaPrivateKeys { get; }

        public DerivedCyberduckCollection<Local, PrivateKeyViewModel> PrivateKeys { get; }

        public Local SelectedPrivateKey
        {
            get { return selectedPrivateKey; }
            set
            {
                // The key is added before the change check, so even a repeated selection is
                // guaranteed to be in the list.
                if (value != null)
                    AddPrivateKey(value);

                if (RaiseSetIfChanged(ref selectedPrivateKey, value))
                    SelectedPrivateKeyChanged?.Invoke(value);
            }
        }

        public int SelectedPrivateKeyIndex
        {
            get { return selectedPrivateKeyIndex; }
            set { RaiseSetIfChanged(ref selectedPrivateKeyIndex, value); }
        }

        public PrivateKeyViewModel SelectedPrivateKeyItem
        {
            get { return selectedPrivateKeyItem; }
            set
            {
                if (!RaiseSetIfChanged(ref selectedPrivateKeyItem, value))
                    return;

                // The null-conditional checks also make a null item skip this branch.
                if (value?.Local == null && value?.IsNew == true)
                {
                    // Both steps are queued on the dispatcher instead of running inside the
                    // setter, so they happen after this selection finishes applying, first
                    // resetting the index to 0 and then opening the dialog.
                    App.Dispatcher.InvokeAsync(() => SelectedPrivateKeyIndex = 0);
                    App.Dispatcher.InvokeAsync(() => SelectPrivateKeyFileCommand.Execute(null));
                }
            }
        }

        public ICommand SelectPrivateKeyFileCommand
        {
            get
            {
                return selectPrivateKeyFileCommand ?? (selectPrivateKeyFileCommand = new Command(async () =>
                {
                    // The dialog starts at the current key's path, or at the user home from
                    // preferences when no key is selected.
                    var selectedKeyFile = SelectedPrivateKey?.getAbsolute() ?? Preferences.getProperty("local.user.home");

                    // The dialog is shown from a thread-pool task, and a cancelled dialog yields
                    // an empty string, which skips the selection below.
                    selectedKeyFile = await Task.Run(() =>
                    {
                        var dialog = App.GetInstance<ISelectFileService>();
                        dialog.Title = CredentialsStrings.SelectThePrivateKeyInPEMOrPuttyFormat;
                        dialog.Filter = "Private Key Files (*.pem;*.crt;*.ppk)|*.pem;*.crt;*.ppk|All Files (*.*)|*.*";
                        dialog.InitialDirectory = selectedKeyFile;

                        if (dialog.ShowDialog() == true)
                            return dialog.FileName;

                        return string.Empty;
                    });

                    if (!string.IsNullOrWhiteSpace(selectedKeyFile))
                    {
                        var local = new Local(selectedKeyFile);
                        AddPrivateKey(local);
                        SelectedPrivateKey = local;
                    }
                }));
            }
        }

        public PrivateKeySelector()
        {
            JavaPrivateKeys = new JavaList<Local>(App.GetInstance<OpenSSHPrivateKeyConfigurator>().list());
            PrivateKeys = new DerivedCyberduckCollection<Local, PrivateKeyViewModel>(JavaPrivateKeys, x => new PrivateKeyViewModel(x));
        }

        private void AddPrivateKey(Local local)
        {
            // Contains prevents duplicates, and PrivateKeys is reset only when the JavaList
            // actually grew.
            if (!JavaPrivateKeys.Contains(local))
            {
                JavaPrivateKeys.Add(local);
                PrivateKeys.Reset();
            }
        }

        private Local selectedPrivateKey;
        private int selectedPrivateKeyIndex;
        private PrivateKeyViewModel selectedPrivateKeyItem;
        private ICommand selectPrivateKeyFileCommand;
    }
}
