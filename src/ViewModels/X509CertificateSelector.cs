/*
 * Offers certificate aliases for selection. JavaCertificates is the Java-side list, and
 * Certificates wraps each string in an X509CertificateViewModel.
 */
using ch.iterate.mountainduck.windows.Interop;
using System;

namespace ch.iterate.mountainduck.windows.ViewModels
{
    public class X509CertificateSelector : NotifyBase
    {
        public DerivedCyberduckCollection<string, X509CertificateViewModel> Certificates { get; }
        public JavaList<string> JavaCertificates { get; }

        private string selectedCertificate;

        public event Action<string> SelectedCertificateChanged;

        public string SelectedCertificate
        {
            get => selectedCertificate;
            set
            {
                // SelectedCertificateChanged fires only when RaiseSetIfChanged reports a change,
                // and it passes the new value, which may be null.
                if (RaiseSetIfChanged(ref selectedCertificate, value))
                    SelectedCertificateChanged?.Invoke(value);
            }
        }

        public X509CertificateSelector()
        {
            JavaCertificates = new JavaList<string>();
            Certificates = new DerivedCyberduckCollection<string, X509CertificateViewModel>(
                JavaCertificates,
                certificate => new X509CertificateViewModel(certificate));
        }
    }
}
