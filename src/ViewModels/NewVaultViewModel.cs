/*
 * Holds the inputs for creating a vault (a name, a passphrase with its confirmation and an
 * optional region) and reports their validation state to WPF bindings through
 * INotifyDataErrorInfo. Each text setter goes through RaiseSetIfChanged and raises ErrorsChanged
 * only when that call reports a change, so bound controls re-query GetErrors. HasErrors and
 * GetErrors both compute their answers from the current field values and store no error state.
 * Regions is a derived view over JavaRegions, so filling JavaRegions is what populates the region
 * list.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.features;
using ch.cyberduck.core.sds.io.swagger.client;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Validation.SDS;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Name = ch.cyberduck.core.features.Location.Name;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class NewVaultViewModel : NotifyBase, INotifyDataErrorInfo
    {
        private string name;
        private string passphrase;
        private string passphraseConfirm;
        private SelectedRegionBridge selectedRegion;
        private bool useRegions;

        public JavaSet<Name> JavaRegions { get; } = new JavaSet<Name>();

        /// <summary>
        /// Recomputed on every read. For example, Name "v", Passphrase "a" and PassphraseConfirm
        /// null give true, because string.Equals("a", null) is false.
        /// </summary>
        public bool HasErrors => string.IsNullOrEmpty(Name) ||
                                 string.IsNullOrEmpty(Passphrase) ||
                                 !string.Equals(Passphrase, PassphraseConfirm);

        public string Name
        {
            get => name;
            set
            {
                if (RaiseSetIfChanged(ref name, value)) OnErrorsChanged(nameof(Name));
            }
        }

        public string Passphrase
        {
            get => passphrase;
            set
            {
                // The match rule depends on both fields, so a Passphrase edit also refreshes the
                // PassphraseConfirm error; without it a stale "must match" message would remain.
                if (RaiseSetIfChanged(ref passphrase, value))
                {
                    OnErrorsChanged(nameof(Passphrase));
                    OnErrorsChanged(nameof(PassphraseConfirm));
                }
            }
        }

        public string PassphraseConfirm
        {
            get => passphraseConfirm;
            set
            {
                if (RaiseSetIfChanged(ref passphraseConfirm, value)) OnErrorsChanged(nameof(PassphraseConfirm));
            }
        }

        public bool PassphraseConfirmErrors { get; set; }

        public bool PassphraseErrors { get; set; }

        public DerivedCyberduckCollection<Name, SelectedRegionBridge> Regions { get; }

        public SelectedRegionBridge SelectedRegion
        {
            get => selectedRegion;
            set => RaiseSetIfChanged(ref selectedRegion, value);
        }

        public bool UseRegions
        {
            get => useRegions;
            set => RaiseSetIfChanged(ref useRegions, value);
        }

        public NewVaultViewModel()
        {
            // Maps each region Name in JavaRegions to a SelectedRegionBridge, the type
            // SelectedRegion holds.
            Regions = new DerivedCyberduckCollection<Name, SelectedRegionBridge>(
                JavaRegions,
                name => new SelectedRegionBridge(name));
        }

        /// <summary>
        /// Wraps a region Name so the UI can bind to Identifier, which reads getIdentifier from the
        /// wrapped source on each access.
        /// </summary>
        public class SelectedRegionBridge : SourceBridge<Name>
        {
            public string Identifier => Source.getIdentifier();

            public SelectedRegionBridge(Name source)
                : base(source)
            { }
        }

        #region INotifyDataErrorInfo

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Iterator that yields at most one message per property. Any other name, including null
        /// for entity-level errors, yields nothing.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(Name):
                    if (string.IsNullOrEmpty(Name))
                        yield return "Vault name must not be empty";
                    yield break;

                case nameof(Passphrase):
                    if (string.IsNullOrEmpty(Passphrase))
                        yield return "Passphrase must not be empty";
                    yield break;

                case nameof(PassphraseConfirm):
                    // string.Equals treats null and "" as different, so an untouched confirmation
                    // against an emptied passphrase still reports a mismatch.
                    if (!string.Equals(Passphrase, PassphraseConfirm))
                        yield return "Passphrases must match";
                    yield break;
            }
        }

        /// <summary>
        /// Every caller here passes the property name explicitly, so the CallerMemberName default
        /// is never used.
        /// </summary>
        private void OnErrorsChanged([CallerMemberName] string property = null)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(property));
        }

        #endregion
    }
}
