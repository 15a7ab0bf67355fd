/*
 * Lets the user pick the index document of a CDN distribution from the distribution's root
 * documents. The root paths feed a derived collection of names, with folders filtered out.
 * Choosing a name stores it in the distribution and has the parent CDN view model write the
 * distribution to the server.
 */
using ch.cyberduck.core.cdn.features;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.ViewModels.Info;
using java.util;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.CDN {
    public class CDNIndexViewModel : CDNViewModel<Index> {
        private string selectedDocument;
        public DerivedCyberduckCollection<ch.cyberduck.core.Path, string> Documents { get; }
        public JavaList<ch.cyberduck.core.Path> JavaPaths { get; }

        public string SelectedDocument {
            get {
                return this.selectedDocument;
            }
            set {
                if(!this.RaiseSetIfChanged(ref this.selectedDocument, value)) {
                    return;
                }
                this.Distribution.setIndexDocument(value);
                this.CDN.WriteToServer();
            }
        }

        public CDNIndexViewModel(CDNInfoViewModel cdn)
            : base(cdn) {
            // The source starts out null and is filled each time a distribution is assigned.
            this.JavaPaths = new JavaList<ch.cyberduck.core.Path>(null);
            this.Documents = new DerivedCyberduckCollection<ch.cyberduck.core.Path, string>(this.JavaPaths, x => x.getName()) {
                Filter = x => x.isFile()
            };
        }

        protected override void OnDistributionChanged(ch.cyberduck.core.cdn.Distribution value) {
            base.OnDistributionChanged(value);
            this.JavaPaths.Source = value.getRootDocuments();
            // Reset rebuilds the derived names after the source list was swapped.
            this.Documents.Reset();
            using(this.AcquireWorkerLock()) {
                // The field is set directly, so loading a distribution does not write it back. An
                // empty or whitespace index document becomes null, meaning no selection.
                this.selectedDocument = !string.IsNullOrWhiteSpace(value.getIndexDocument()) ? value.getIndexDocument() : null;
            }
        }
    }
}
