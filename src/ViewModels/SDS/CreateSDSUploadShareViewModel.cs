/*
 * Drives the dialog that creates an SDS upload share for Model.Path. Every bindable property reads
 * and writes straight through to the CreateSDSUploadShareModel; a setter acts only when
 * WouldChange reports a difference, then raises change notification and reruns the whole
 * validator. The create command turns the model into a CreateUploadShareRequest and runs an
 * UploadShareWorker through the application Controller on a background thread. On success it shows
 * a confirmation that can copy the share URL, then closes the window. Turning off mail or password
 * clears the fields that depend on them.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using ch.cyberduck.core;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.local;
using ch.cyberduck.core.sds.io.swagger.client.model;
using ch.cyberduck.core.threading;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.service;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Model;
using ch.iterate.mountainduck.windows.Model.Shares.SDS;
using ch.iterate.mountainduck.windows.Services.Dialogs;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.Validation;
using ch.iterate.mountainduck.windows.Validation.SDS;
using java.lang;
using org.apache.log4j;
using Boolean = java.lang.Boolean;
using Integer = java.lang.Integer;
using Long = java.lang.Long;

namespace ch.iterate.mountainduck.windows.ViewModels.SDS {
    public class CreateSDSUploadShareViewModel: CreateSDSShareViewModel<CreateSDSUploadShareViewModel>
    {
        /// <summary>
        /// Named by the assembly-qualified type name and shared by all instances.
        /// </summary>
        public static Logger Logger { get; } = Logger.getLogger(typeof(CreateSDSUploadShareViewModel).AssemblyQualifiedName);
        
        public CreateSDSUploadShareViewModel(CreateSDSUploadShareModel model) {
            Model = model;
            // Validates once up front so the error state reflects the initial model before any
            // edit.
            ValidateAllProperties();
        }

        public string Annotations
        {
            get => Model.Annotations;
            set
            {
                if (WouldChange(Model.Annotations, value))
                {
                    Model.Annotations = value;
                    NotifyAuto();
                    // Each edit reruns validation for the whole view model, not just this
                    // property, which also raises HasErrors.
                    ValidateAllProperties();
                }
            }
        }

        private Command<Window> cancelCommand;
        public Command<Window> CancelCommand
        {
            get
            {
                // Lazily created and cached; closes the window without sending any request.
                return cancelCommand ?? (cancelCommand = new Command<Window>((window) => {
                    window.Close();
                }));
            }
        }

        private Command<Window> createCommand;
        public Command<Window> CreateCommand
        {
            get
            {
                // The handler is async, so the command returns at its first await and the rest
                // runs as a continuation.
                return createCommand ?? (createCommand = new Command<Window>(async window => {
                    // The lock is held across the request, the dialog and the close, and the using
                    // block releases it even if CreateShareLink throws.
                    using (Lock()) {
                        DescriptiveUrl share = await CreateShareLink(window);
                        // A null result shows nothing and leaves the window open.
                        if (share != null)
                        {
                            IDialogService dialog = App.GetInstance<IDialogService>();
                            // The native handle of the WPF window is passed as the dialog's
                            // parent.
                            IntPtr parent = new WindowInteropHelper(window).Handle;
                            DialogResult result = dialog.Show(parent, false, UploadStrings.CreateUploadAccount, DialogIcon.None, string.Format(DiskStrings.YouHaveSuccessfullyCreatedTheUploadAccountP1, Model.Path.getName()), null, null, false, DialogCommonButtons.None, new[] { PromptStrings.Continue, MainStrings.Copy });
                            // Index 1 is the second entry of the custom button array, Copy; any
                            // other result skips copying.
                            if (result.CustomButtonResult == 1)
                            {
                                // The share URL goes to the clipboard through the pasteboard
                                // service as a URL entry.
                                PasteboardServiceFactory.get().add(PasteboardService.Type.url, share.getUrl());
                            }
                            // Closing is posted to the application dispatcher rather than called
                            // directly.
                            await App.Dispatcher.InvokeAsync(window.Close);
                        }
                    }
                }));
            }
        }

        public bool Expires
        {
            get => Model.Expires;
            set
            {
                if (WouldChange(Model.Expires, value))
                {
                    Model.Expires = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public DateTime ExpiryDate
        {
            get => Model.ExpiryDate;
            set
            {
                if (WouldChange(Model.ExpiryDate, value))
                {
                    Model.ExpiryDate = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public int FileCountLimit
        {
            get => Model.FileCountLimit;
            set
            {
                if (WouldChange(Model.FileCountLimit, value))
                {
                    Model.FileCountLimit = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public bool FileCountLimited
        {
            get => Model.FileCountLimited;
            set
            {
                if (WouldChange(Model.FileCountLimited, value))
                {
                    Model.FileCountLimited = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public int FileSizeLimit
        {
            get => Model.FileSizeLimit;
            set
            {
                if (WouldChange(Model.FileSizeLimit, value))
                {
                    Model.FileSizeLimit = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public bool FileSizeLimited
        {
            get => Model.FileSizeLimited;
            set
            {
                if (WouldChange(Model.FileSizeLimited, value))
                {
                    Model.FileSizeLimited = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public FileSizeSuffix FileSizeLimitSuffix
        {
            get => Model.FileSizeLimitSuffix;
            set
            {
                if (WouldChange(Model.FileSizeLimitSuffix, value))
                {
                    Model.FileSizeLimitSuffix = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public string Label
        {
            get => Model.Label;
            set
            {
                if (WouldChange(Model.Label, value))
                {
                    Model.Label = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public string MailBody
        {
            get => Model.MailBody;
            set
            {
                if (WouldChange(Model.MailBody, value))
                {
                    Model.MailBody = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public string MailRecipients
        {
            get => Model.MailRecipients;
            set
            {
                if (WouldChange(Model.MailRecipients, value))
                {
                    Model.MailRecipients = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public bool MailSend
        {
            get => Model.MailSend;
            set
            {
                if (WouldChange(Model.MailSend, value))
                {
                    Model.MailSend = value;
                    // Switching mail off empties subject, recipients and body, and also
                    // SMSRecipients, so none of them reach a later request.
                    if (!value)
                    {
                        Model.MailSubject = string.Empty;
                        Model.MailRecipients = string.Empty;
                        Model.MailBody = string.Empty;
                        Model.SMSRecipients = string.Empty;
                    }
                    // NotifyAll rather than NotifyAuto because several bound values may have
                    // changed at once.
                    NotifyAll();
                    ValidateAllProperties();
                }
            }
        }

        public string MailSubject
        {
            get => Model.MailSubject;
            set
            {
                if (WouldChange(Model.MailSubject, value))
                {
                    Model.MailSubject = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        /// <summary>
        /// Fixed at construction; every property below reads and writes its fields.
        /// </summary>
        public CreateSDSUploadShareModel Model { get; }

        public bool NotifyUpload
        {
            get => Model.NotifyUpload;
            set
            {
                if (WouldChange(Model.NotifyUpload, value))
                {
                    Model.NotifyUpload = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public string Passphrase
        {
            get => Model.Passphrase;
            set
            {
                if (WouldChange(Model.Passphrase, value))
                {
                    Model.Passphrase = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        /// <summary>
        /// Bound to the model's PassphraseConfirm field.
        /// </summary>
        public string PassphraseConfirmation
        {
            get => Model.PassphraseConfirm;
            set
            {
                if (WouldChange(Model.PassphraseConfirm, value))
                {
                    Model.PassphraseConfirm = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public bool Password
        {
            get => Model.Password;
            set
            {
                if (WouldChange(Model.Password, value))
                {
                    Model.Password = value;
                    // Without a password the passphrase pair and the SMS recipients are cleared;
                    // CreateShareLink sends SMS only when a password is set.
                    if (!value)
                    {
                        Model.Passphrase = string.Empty;
                        Model.PassphraseConfirm = string.Empty;
                        Model.SMSRecipients = string.Empty;
                    }
                    NotifyAll();
                    ValidateAllProperties();
                }
            }
        }

        public bool RevealUploadedFiles
        {
            get => Model.RevealUploadedFiles;
            set
            {
                if (WouldChange(Model.RevealUploadedFiles, value))
                {
                    Model.RevealUploadedFiles = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        public string SMSRecipients
        {
            get => Model.SMSRecipients;
            set
            {
                if (WouldChange(Model.SMSRecipients, value))
                {
                    Model.SMSRecipients = value;
                    NotifyAuto();
                    ValidateAllProperties();
                }
            }
        }

        /// <summary>
        /// Read-only pass-through of the model flag, with no setter or notification here.
        /// </summary>
        public bool SMSEnabled => Model.SMSEnabled;
        
        private async Task<DescriptiveUrl> CreateShareLink(Window window)
        {
            try
            {
                // Every request field is filled from the model before the background run, so later
                // edits do not change this request.
                CreateUploadShareRequest options = new CreateUploadShareRequest();
                options.setName(Model.Label);
                // Expiration is always sent, with its enable flag taken from Expires; the date
                // becomes UTC milliseconds since the Unix epoch, e.g. one second after the epoch
                // is 10,000,000 ticks, divided by 10,000 ticks per millisecond gives 1000.
                options.setExpiration(new ObjectExpiration().enableExpiration(Boolean.valueOf(Model.Expires)).expireAt(new org.joda.time.DateTime((Model.ExpiryDate.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks/TimeSpan.TicksPerMillisecond)));
                options.setNotifyCreator(Boolean.valueOf(Model.NotifyUpload));
                // The passphrase is sent only when Password is on; otherwise null is passed.
                options.setPassword(Model.Password ? Model.Passphrase : null);
                options.setSendMail(Boolean.valueOf(Model.MailSend));
                if (Model.MailSend)
                {
                    // Recipients may be separated by spaces, commas or semicolons, and empty
                    // pieces are dropped, so "a, b;;c" becomes "a;b;c".
                    options.setMailRecipients(string.Join(";", Model.MailRecipients.Split(new[] { ' ', ';', ',' }, StringSplitOptions.RemoveEmptyEntries)));
                    options.setMailSubject(Model.MailSubject);
                    options.setMailBody(Model.MailBody);
                }
                if (Model.Password && !string.IsNullOrWhiteSpace(Model.SMSRecipients))
                {
                    options.setSendSms(Boolean.TRUE);
                    // SMS needs both a password and non-blank recipients; here only ';' and ','
                    // split, and empty pieces and spaces are kept, so "1, 2" becomes "1; 2".
                    options.setSmsRecipients(string.Join(";", Model.SMSRecipients.Split(';', ',')));
                }
                // Null is sent when the file count limit is off.
                options.setMaxSlots(Model.FileCountLimited ? Integer.valueOf(Model.FileCountLimit) : null);
                // Size is FileSizeLimit times the suffix's Modifier, e.g. 5 with a Modifier of
                // 1024 gives 5120; null when the limit is off.
                options.setMaxSize(Model.FileSizeLimited ? Long.valueOf(Model.FileSizeLimit * Model.FileSizeLimitSuffix.Modifier) : null);
                options.setNotes(Model.Annotations);
                options.setShowUploadedFiles(Boolean.valueOf(Model.RevealUploadedFiles));
                // Task.Run moves the blocking wait off the calling thread; the worker's completion
                // callback stores the result and sets the event.
                return await Task.Run(() => {
                    DescriptiveUrl innerResult = null;
                    ManualResetEventSlim reset = new ManualResetEventSlim();
                    ch.cyberduck.core.Controller c = App.GetInstance<ch.cyberduck.core.Controller>();
                    // The worker runs against Model.Filesystem with the application's password
                    // callback, and its alerts are tied to this window.
                    NativeWorkerBackgroundAction<DescriptiveUrl> background = new NativeWorkerBackgroundAction<DescriptiveUrl>(c, Model.Filesystem, new UploadShareWorker(Model.Path, options, PasswordCallbackFactory.get(c)), new WindowReferenceAlertCallback(window), x => {
                        innerResult = x;
                        reset.Set();
                    });
                    c.background(background);
                    // Wait has no timeout, so this task completes only after the callback has set
                    // the event; innerResult is whatever the callback passed.
                    reset.Wait();
                    return innerResult;
                });
            }
            catch (BackgroundException ex)
            {
                // A BackgroundException thrown while building the request or surfaced by the
                // awaited task is logged at debug level and then rethrown to the caller.
                Logger.debug(ex.Message, ex);
                throw ex;
            }
        }

        /// <summary>
        /// One validator instance per view model, created with it.
        /// </summary>
        public override FluentValidator<CreateSDSUploadShareViewModel> Validator { get; } = new CreateSDSUploadShareViewModelValidator();

        public override void ValidateAllProperties()
        {
            Validator.Validate(this);
            // HasErrors is raised explicitly after validating so bindings re-read the error state.
            Notify(nameof(HasErrors));
        }
    }
}
