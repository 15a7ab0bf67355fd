/*
 * Wraps one certificate string for a list. A null Value, which the parameterless constructor
 * produces, displays as LocalizableStrings.None, so a "no certificate" entry can be listed.
 */
using ch.iterate.mountainduck.windows.i18n;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class X509CertificateViewModel : NotifyBase
    {
        public string DisplayName => Value ?? LocalizableStrings.None;
        public string Value { get; }

        public X509CertificateViewModel()
            : this(null) { }

        public X509CertificateViewModel(string value)
        {
            Value = value;
        }
    }
}
