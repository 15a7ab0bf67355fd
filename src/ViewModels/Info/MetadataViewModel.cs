/*
 * Edits the metadata headers of the controller's selected files. Metadata, the list shown to the
 * user, mirrors JavaMetadata, the map sent to the server. OnUpdateFiles reads the metadata with
 * ReadMetadataWorker and rebuilds both while holding the updater spin lock, so the collection
 * handler ignores the rebuild. User adds and removes change the collection; the handler applies
 * them to the map and calls Write. Write runs WriteMetadataWorker and then re-reads through
 * UpdateFiles. Entry edits call Write directly, and menu items offer preset headers.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows.Input;
using ch.cyberduck.core.features;
using ch.cyberduck.core.worker;
using ch.iterate.mountainduck.features;
using ch.iterate.mountainduck.windows.Controller;
using ch.iterate.mountainduck.windows.Extensions;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Interop.Callbacks;
using Microsoft.Win32;
using MenuItem = System.Windows.Controls.MenuItem;

namespace ch.iterate.mountainduck.windows.ViewModels.Info
{
    public class MetadataViewModel : FeatureViewModel
    {
        private Command addCustomHeader;

        private Command<MetadataTemplate> addMetadataCommand;

        private Command removeMetadataCommand;

        private ICommand selected;

        private MetadataEntry selectedMetadataEntry;
        /// <summary>
        /// Used as a flag: IsHeld tells the collection handler that a rebuild is under way. It must
        /// remain a non-readonly field, because SpinLock is a struct and Enter on a readonly field
        /// would act on a copy.
        /// </summary>
        private System.Threading.SpinLock updater;

        public Command AddCustomHeader
        {
            get
            {
                return this.addCustomHeader ?? (this.addCustomHeader = new Command(() =>
                {
                    // Adds a placeholder "Meta"/"Data" header; the collection handler then writes
                    // it at once.
                    this.Metadata.Add(new MetadataEntry(this, "Meta", "Data"));
                }));
            }
        }

        public Command<MetadataTemplate> AddMetadata
        {
            // x is the MetadataTemplate set as the CommandParameter of the menu item.
            get { return this.addMetadataCommand ?? (this.addMetadataCommand = new Command<MetadataTemplate>(x => { this.Metadata.Add(new MetadataEntry(this, x.Name, x.Value)); })); }
        }

        public Headers Feature { get; }

        public JavaMap<string, string> JavaMetadata { get; }

        public ObservableCollection<MetadataEntry> Metadata { get; }

        public ObservableCollection<MenuItem> MetadataMenuItems { get; }

        public Command RemoveMetadata
        {
            // With nothing selected, Remove finds no item and raises no event, so nothing is
            // written.
            get { return this.removeMetadataCommand ?? (this.removeMetadataCommand = new Command(() => { this.Metadata.Remove(this.SelectedMetadataEntry); })); }
        }

        public ICommand Selected { get { return selected ?? (selected = new Command(this.UpdateFiles)); } }

        public MetadataEntry SelectedMetadataEntry
        {
            get { return this.selectedMetadataEntry; }
            set
            {
                this.RaiseSetIfChanged(ref this.selectedMetadataEntry, value);
            }
        }

        public MetadataViewModel(InfoController controller, Headers feature) : base(controller)
        {
            this.Feature = feature;
            // Starts with a null source; the first metadata read replaces it with the server's
            // map.
            this.JavaMetadata = new JavaMap<string, string>(null);
            this.Metadata = new ObservableCollection<MetadataEntry>();
            this.Metadata.CollectionChanged += this.Metadata_CollectionChanged;

            this.MetadataMenuItems = new ObservableCollection<MenuItem>();

            this.MetadataMenuItems.Add(new MenuItem
            {
                Header = "Content-Disposition",
                Command = this.AddMetadata,
                CommandParameter = new MetadataTemplate("Content-Disposition", "attachment"),
            });

            // With s3.cache.seconds at 3600, the preset value is "public,max-age=3600".
            this.MetadataMenuItems.Add(new MenuItem
            {
                Header = "Cache-Control",
                Command = this.AddMetadata,
                CommandParameter = new MetadataTemplate("Cache-Control", String.Format("public,max-age={0}", Preferences.getInteger("s3.cache.seconds"))),
            });

            // Computed once, when the view model is built, as the current UTC time plus
            // s3.cache.seconds in RFC 1123 form; a later menu click reuses that same time.
            this.MetadataMenuItems.Add(new MenuItem
            {
                Header = "Expires",
                Command = this.AddMetadata,
                CommandParameter = new MetadataTemplate("Expires", DateTime.UtcNow.AddSeconds(Preferences.getInteger("s3.cache.seconds")).ToString("r", CultureInfo.GetCultureInfo("en-US")))
            });

            this.MetadataMenuItems.Add(new MenuItem
            {
                Header = "Pragma",
                Command = this.AddMetadata,
                CommandParameter = new MetadataTemplate("Pragma", String.Empty)
            });

            this.MetadataMenuItems.Add(new MenuItem
            {
                Header = "x-amz-website-redirect-location",
                Command = this.AddMetadata,
                CommandParameter = new MetadataTemplate("x-amz-website-redirect-location", String.Empty),
            });
        }

        public void Write()
        {
            var callback = new DialogRecursiveCallback(this.Controller.Window);
            var listener = new ch.cyberduck.core.DisabledProgressListener();

            // Writes the whole map to every file in the selection.
            var worker = new WriteMetadataWorker(Controller.Files.Source, JavaMetadata.Source, callback, listener);
            // UpdateFiles runs as the cleanup, so the list is re-read after each write.
            RunWorkerAsync(worker, this.UpdateFiles).FireAndForget(logger: App.Logger);
        }

        protected override void OnUpdateFiles()
        {
            RunWorkerAsync<java.util.Map>(new ch.cyberduck.core.worker.ReadMetadataWorker(Controller.Files.Source), result =>
            {
                var lockTaken = false;
                // Clear and the Add calls below raise CollectionChanged; holding the lock makes
                // the handler return early, so the rebuild triggers no write.
                this.updater.Enter(ref lockTaken);
                this.Metadata.Clear();
                this.JavaMetadata.Source = result;

                foreach (var item in this.JavaMetadata)
                {
                    this.Metadata.Add(new MetadataEntry(this, item.Key, item.Value));
                }

                this.updater.Exit(true); 
            }).FireAndForget(logger: App.Logger);
        }

        private void Metadata_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Skips changes made by the rebuild in OnUpdateFiles.
            if (this.updater.IsHeld)
                return;
            
            // Only Add and Remove are mirrored into the map; Replace, Move and Reset are ignored.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                {
                    foreach (MetadataEntry item in e.NewItems)
                    {
                        // The indexer sets or overwrites the key, so adding a duplicate name
                        // replaces the value already in the map.
                        this.JavaMetadata[item.Name] = item.Value;
                    }

                    this.Write();

                    break;
                }

                case NotifyCollectionChangedAction.Remove:
                {
                    foreach (MetadataEntry item in e.OldItems)
                    {
                        this.JavaMetadata.Remove(item.Name);
                    }

                    this.Write();

                    break;
                }
            }
        }
    }
}
