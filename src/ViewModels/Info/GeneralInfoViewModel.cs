/*
 * Fills the general-info pane for the controller's current path: name, absolute path, kind,
 * checksum, dates, permissions, owner, group, icon, alias badge, web URL and size. When Path is
 * null, each text field shows the controller's MultipleFiles text instead. Selected calls
 * UpdateFiles, which fills the fields on a thread-pool thread inside the controller's Lock()
 * scope. It then asks SizeReader for the size outside that scope and raises a single NotifyAll. A
 * change on the controller's Permissions object reloads only the permission-related fields.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using ch.cyberduck.core;
using ch.cyberduck.core.date;
using ch.cyberduck.core.formatter;
using ch.cyberduck.core.local;
using ch.iterate.mountainduck.windows.Controller;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Services;

namespace ch.iterate.mountainduck.windows.ViewModels.Info
{
    public class GeneralInfoViewModel : NotifyBase
    {
        public string AbsolutePath { get; protected set; }

        public string AliasBadge { get; private set; }

        public string Checksum { get; protected set; }

        public long CreationDate { get; protected set; }

        public string FileCreated { get; protected set; }

        public string FileOwner { get; protected set; }

        protected mountainduck.fs.SessionFilesystem Filesystem => InfoController.Filesystem;

        public string Group { get; protected set; }

        public string Kind { get; protected set; }

        public long ModificationDate { get; protected set; }

        public string Modified { get; protected set; }

        public string Name { get; protected set; }

        public Path Path => InfoController.Path;

        public ImageSource PathIcon { get; private set; }

        public string Permissions { get; protected set; }

        public string PermissionsBadge { get; private set; }

        /// <summary>
        /// Created on first access and cached, so bindings always get the same command instance.
        /// </summary>
        public ICommand Selected { get { return selected ?? (selected = new Command(this.UpdateFiles)); } }

        public string Size { get; protected set; }

        public SizeReader<GeneralInfoViewModel> SizeReader { get; private set; }

        public string WebURL { get; protected set; }

        public bool WebURLEnabled { get; protected set; }

        public string WebURLTooltip { get; protected set; }

        protected InfoController InfoController { get; }

        /// <summary>
        /// SizeReader writes this property, given to it by the x =&gt; x.SizeRead expression; the
        /// setter formats the number into Size and raises a change only for Size.
        /// </summary>
        protected long SizeRead
        {
            get { return this.sizeRead; }
            set
            {
                this.sizeRead = value;
                this.Size = SizeFormatterFactory.get().format(this.SizeRead, true);
                this.Notify(nameof(this.Size));
            }
        }

        public UserDateFormatter UserDateFormatter { get; } = UserDateFormatterFactory.get();

        protected FileDescriptor Descriptor { get; } = FileDescriptorFactory.get();

        public GeneralInfoViewModel(InfoController infoController)
        {
            this.InfoController = infoController;

            // Permission edits made elsewhere trigger a reload only when the controller has a
            // Permissions object to subscribe to.
            if (this.InfoController.Permissions != null) {
                this.InfoController.Permissions.PropertyChanged += Permissions_PropertyChanged;
            }
            this.SizeReader = new SizeReader<GeneralInfoViewModel>(this.InfoController, this, x => x.SizeRead);
        }

        public void LoadPermissions()
        {
            var permission = this.Path?.attributes().getPermission();
            // A null Path shows MultipleFiles, and a Permission equal to Permission.EMPTY shows
            // Unknown.
            this.Permissions = this.Path != null ? (permission != Permission.EMPTY ? permission.ToString() : LocalizableStrings.Unknown) : InfoController.MultipleFiles;
            
            // A blank or whitespace owner or group shows Unknown.
            this.FileOwner = this.Path != null ? (String.IsNullOrWhiteSpace(this.Path.attributes().getOwner()) ? LocalizableStrings.Unknown : this.Path.attributes().getOwner()) : InfoController.MultipleFiles;
            this.Group = this.Path != null ? (String.IsNullOrWhiteSpace(this.Path.attributes().getGroup()) ? LocalizableStrings.Unknown : this.Path.attributes().getGroup()) : InfoController.MultipleFiles;

            // Checked in order: a file with no extension and an executable permission gets the
            // executable icon, so "run" does but "run.sh" falls through to the extension-based
            // icon. A directory gets the folder icon, and anything else, including a null Path,
            // gets the multiple-files icon.
            if (this.Path?.isFile() == true && String.IsNullOrWhiteSpace(this.Path.getExtension()) && (this.Path.attributes().getPermission()?.isExecutable() ?? false))
            {
                this.PathIcon = PathInterop.GetExecutableImageSource();
            }
            else if (this.Path?.isFile() == true)
            {
                this.PathIcon = PathInterop.GetImageSourceFromExtension(this.Path.getName(), false);
            }
            else if (this.Path?.isDirectory() == true)
            {
                this.PathIcon = PathInterop.GetFolderImageSource();
            }
            else
            {
                this.PathIcon = PathInterop.GetMultipleImageSource();
            }

            // Any lookup above that yields null falls back to the not-found icon.
            if (this.PathIcon == null)
            {
                this.PathIcon = PathInterop.GetNotFoundImageSource();
            }

            // Only symbolic links get the badge image path; other paths get an empty string.
            this.AliasBadge = this.Path?.isSymbolicLink() == true ? "Resources/images/aliasbadge.tiff" : String.Empty;
        }

        public void UpdateFiles()
        {
            this.Evaluate();
        }

        protected override void Dispose(bool disposing)
        {
            // SizeReader is set to null after disposal, so a second Dispose call is harmless.
            this.SizeReader?.Dispose();
            this.SizeReader = null;
        }

        private void Evaluate()
        {
            // Returns immediately; the fields fill in later on a thread-pool thread.
            Task.Run(() =>
                          {
                              // Path and its attributes are all read within one Lock() scope, so
                              // every field describes the same selection.
                              using (this.InfoController.Lock())
                              {
                                  this.Name = this.Path?.getName() ?? InfoController.MultipleFiles;
                                  this.AbsolutePath = this.Path?.getAbsolute() ?? InfoController.MultipleFiles;
                                  this.Kind = this.Path != null ? Descriptor.getKind(this.Path) : InfoController.MultipleFiles;
                                  this.Checksum = this.Path != null ? this.Path.attributes()?.getChecksum()?.hash ?? LocalizableStrings.Unknown : InfoController.MultipleFiles;
                                  // -1 marks a missing date: a null Path yields -1, and the
                                  // formatting below shows Unknown for any -1 coming from a real
                                  // path.
                                  this.CreationDate = this.Path?.attributes().getCreationDate() ?? -1;
                                  this.FileCreated = this.Path != null ? (this.CreationDate != -1 ? this.UserDateFormatter.getLongFormat(this.CreationDate, true) : LocalizableStrings.Unknown) : InfoController.MultipleFiles;
                                  this.ModificationDate = this.Path?.attributes().getModificationDate() ?? -1;
                                  this.Modified = this.Path != null ? (this.ModificationDate != -1 ? this.UserDateFormatter.getLongFormat(this.ModificationDate, true) : LocalizableStrings.Unknown) : InfoController.MultipleFiles;
                                  this.LoadPermissions();

                                  // A null url means there is no Path and gives the MultipleFiles
                                  // branch; DescriptiveUrl.EMPTY gives Unknown with the link
                                  // disabled.
                                  var url = this.Path != null ? this.InfoController.UrlProvider.toUrl(this.Path).find(DescriptiveUrl.Type.http) : null;

                                  if (url != null)
                                  {
                                      if (url != DescriptiveUrl.EMPTY)
                                      {
                                          this.WebURL = url.getUrl();
                                          this.WebURLEnabled = true;
                                          this.WebURLTooltip = LocalizableStrings.OpenInWebBrowser;
                                      }
                                      else
                                      {
                                          this.WebURL = LocalizableStrings.Unknown;
                                          this.WebURLEnabled = false;
                                          this.WebURLTooltip = string.Empty;
                                      }
                                  }
                                  else
                                  {
                                      this.WebURL = InfoController.MultipleFiles;
                                      this.WebURLEnabled = false;
                                      this.WebURLTooltip = string.Empty;
                                  }
                              }

                              // Runs after the lock is released; the size arrives through
                              // SizeRead.
                              this.SizeReader.Update(this.InfoController.Files);

                              // The auto-properties above raise no change events themselves, so
                              // one NotifyAll publishes them all.
                              this.NotifyAll();
                          });
        }

        /// <summary>
        /// Refreshes only the permission, owner, group, icon and badge fields, then notifies all
        /// bindings.
        /// </summary>
        private void Permissions_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.LoadPermissions();
            this.NotifyAll();
        }

        private long sizeRead;

        private System.Windows.Input.ICommand selected;
    }
}
