/*
 * Describes one entry of the private key list. DisplayName is the key file's name; for an entry
 * without a file, it shows a localized "Choose…" prompt when IsNew is set, or a localized "None"
 * otherwise.
 */
using ch.cyberduck.core;
using ch.iterate.mountainduck.windows.i18n;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class PrivateKeyViewModel
    {
        public string DisplayName
        {
            get { return Local?.getName() ?? (IsNew ? $"{LocalizableStrings.Choose}…" : LocalizableStrings.None); }
        }

        public bool IsNew { get; set; }

        public Local Local { get; }

        public PrivateKeyViewModel() : this(null)
        {
            
        }

        public PrivateKeyViewModel(Local local)
        {
            IsNew = false;
            Local = local;
        }
    }
}
