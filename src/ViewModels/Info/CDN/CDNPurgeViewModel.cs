/*
 * Shows the invalidation status of a CDN distribution and offers a command that purges it. The
 * Purge command runs a DistributionPurgeWorker for the selected files and the current distribution
 * method. Each time a distribution is assigned, the status is read from it and the tooltip lists
 * the absolute paths of the selected files, one per line.
 */
using ch.cyberduck.core.cdn.features;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.ViewModels.Info;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.CDN {
    public class CDNPurgeViewModel : CDNViewModel<Purge> {
        private Command purgeCommand;
        private string status;
        private string tooltip;

        public Command Purge {
            get {
                // The command is created on first access and reused afterwards.
                return this.purgeCommand ?? (this.purgeCommand = new Command(() => {
                    // The worker is started from a thread-pool task and never awaited. Its task
                    // goes to FireAndForget with the application logger.
                    Task.Run(() => {
                        this.RunWorkerAsync(new ch.cyberduck.core.worker.DistributionPurgeWorker(this.Controller.Files.Source, App.GetInstance<ch.cyberduck.core.LoginCallback>(), this.CDN.Method.DistributionMethod)).FireAndForget(this.App.Logger); 
                    });
                }));
            }
        }

        public string Status {
            get {
                return this.status;
            }
            set {
                this.RaiseSetIfChanged(ref this.status, value);
            }
        }

        public string Tooltip {
            get {
                return this.tooltip;
            }
            set {
                this.RaiseSetIfChanged(ref this.tooltip, value);
            }
        }

        public CDNPurgeViewModel(CDNInfoViewModel cdn)
            : base(cdn) {
        }

        protected override void OnDistributionChanged(ch.cyberduck.core.cdn.Distribution value) {
            // The base call looks up the Purge feature for the current method before the status is
            // read.
            base.OnDistributionChanged(value);
            this.Status = value.getInvalidationStatus();
            this.Tooltip = String.Join(Environment.NewLine, this.Controller.Files.Select(x => x.getAbsolute()));
        }
    }
}
