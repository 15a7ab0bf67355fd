/*
 * Edits the options for a download share link on an SDS path and then creates the share. Each
 * bound property reads and writes straight through to CreateSDSDownloadShareModel, raises its own
 * change notification and revalidates the whole view model, so rules that span fields are
 * re-evaluated after any edit. CreateCommand takes the base-class lock, builds a
 * CreateDownloadShareRequest from the model and runs a DownloadShareWorker on the Cyberduck
 * background controller. It waits for the result on a pool thread, then offers to copy the URL and
 * closes the window.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.exception;
using ch.cyberduck.core.sds;
using ch.cyberduck.core.sds.io.swagger.client.model;
using ch.cyberduck.core.threading;
using ch.iterate.mountainduck.fs;
using ch.iterate.mountainduck.service;
using ch.iterate.mountainduck.windows.Interop;
using ch.iterate.mountainduck.windows.Model.Shares.SDS;
using ch.iterate.mountainduck.windows.Services.Dialogs;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using ch.iterate.mountainduck.windows.Validation;
using ch.iterate.mountainduck.windows.Validation.SDS;
using org.apache.log4j;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using DialogResult = ch.iterate.mountainduck.windows.Services.Dialogs.DialogResult;
using Exception = System.Exception;

namespace ch.iterate.mountainduck.windows.ViewModels.SDS
{
    public class CreateSDSDownloadShareViewModel : CreateSDSShareViewModel<CreateSDSDownloadShareViewModel>
    {
        #region Fields

        private Command<Window> cancelCommand;

        private Command<Window> createCommand;

        /// <summary>
        /// Static logger named after this type's assembly-qualified name; CreateShareLink uses it
        /// at debug level.
        /// </summary>
        public static Logger Logger { get; } = Logger.getLogger(typeof(CreateSDSDownloadShareViewModel).AssemblyQualifiedName);

        #endregion

        #region Properties

        public string Annotations
        {
            get => Model.Annotations;
            set
            {
                // Only when WouldChange reports a difference does the setter write the model,
                // notify and revalidate. The remaining simple setters follow the same pattern.
                if (WouldChange(Model.Annotations, value))
                {
                    Model.Annotations = value;
                    NotifyAuto(nameof(Annotations));
                    ValidateAllProperties();
                }
            }
        }

        /// <summary>
        /// Created lazily on first access and reused afterwards; it closes the window passed as the
        /// command parameter.
        /// </summary>
        public Command<Window> CancelCommand => cancelCommand ??= new Command<Window>(
            window =>
            {
                window.Close();
            });

        public Command<Window> CreateCommand => createCommand ??= new Command<Window>(
            async window =>
            {
                // The lock is held across both awaits, so Enabled stays false and a second click
                // cannot start a parallel creation until the dialog and close have run.
                using (Lock())
                {
                    var url = await CreateShareLink(window);
                    // A null result skips the dialog and leaves the window open.
                    if (url != null)
                    {
                        var dialogs = App.GetInstance<IDialogService>();
                        var parent = new WindowInteropHelper(window).Handle;
                        var result = dialogs.Show(
                            parent,
                            content: string.Format(ch.iterate.mountainduck.windows.i18n.DiskStrings.YouHaveSuccessfullyCreatedAShareLinkForP1,
                                        Model.Path.getName()),
                            title: ch.iterate.mountainduck.windows.i18n.ShareStrings.CreateShareLink,
                            mainIcon: DialogIcon.None,
                            commonButtons: DialogCommonButtons.None,
                            customButtons: new[] { ch.iterate.mountainduck.windows.i18n.PromptStrings.Continue, ch.iterate.mountainduck.windows.i18n.MainStrings.Copy });
                        // Index 1 of customButtons is Copy, so only that choice puts the share URL
                        // on the clipboard; Continue just closes.
                        if (result.CustomButtonResult == 1)
                        {
                            PasteboardServiceFactory.get()
                                .add(PasteboardService.Type.url, url.getUrl());
                        }

                        // The close is marshalled onto the UI dispatcher.
                        await App.Dispatcher.InvokeAsync(window.Close);
                    }
                }
            });

        public int DownloadLimit
        {
            get => Model.DownloadLimit;
            set
            {
                if (WouldChange(Model.DownloadLimit, value))
                {
                    Model.DownloadLimit = value;
                    NotifyAuto(nameof(DownloadLimit));
                    ValidateAllProperties();
                }
            }
        }

        public bool DownloadLimited
        {
            get => Model.DownloadLimited;
            set
            {
                if (WouldChange(Model.DownloadLimited, value))
                {
                    Model.DownloadLimited = value;
                    NotifyAuto(nameof(DownloadLimited));
                    ValidateAllProperties();
                }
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
                    NotifyAuto(nameof(Expires));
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
                    NotifyAuto(nameof(ExpiryDate));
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
                    NotifyAuto(nameof(MailBody));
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
                    NotifyAuto(nameof(MailRecipients));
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
                    // Turning mail off clears subject, recipients and body, and also
                    // SMSRecipients. NotifyAll then refreshes every binding because several values
                    // changed at once.
                    if (!value)
                    {
                        Model.MailSubject = string.Empty;
                        Model.MailRecipients = string.Empty;
                        Model.MailBody = string.Empty;
                        Model.SMSRecipients = string.Empty;
                    }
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
                    NotifyAuto(nameof(MailSubject));
                    ValidateAllProperties();
                }
            }
        }

        public CreateSDSDownloadShareModel Model { get; }

        public bool NotifyDownload
        {
            get => Model.NotifyDownload;
            set
            {
                if (WouldChange(Model.NotifyDownload, value))
                {
                    Model.NotifyDownload = value;
                    NotifyAuto(nameof(NotifyDownload));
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
                    NotifyAuto(nameof(Passphrase));
                    ValidateAllProperties();
                }
            }
        }

        public string PassphraseConfirmation
        {
            get => Model.PassphraseConfirm;
            set
            {
                if (WouldChange(Model.PassphraseConfirm, value))
                {
                    Model.PassphraseConfirm = value;
                    NotifyAuto(nameof(PassphraseConfirmation));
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
                    // Turning the password off clears both passphrase fields and SMSRecipients;
                    // CreateShareLink only sends SMS when a password is set.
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

        /// <summary>
        /// Inverse of PasswordRequired: when the model requires a password, the toggle is disabled.
        /// </summary>
        public bool PasswordEnabled => !PasswordRequired;

        public bool ShowAuthorRealName
        {
            get => Model.ShowAuthorRealName;
            set
            {
                if (WouldChange(Model.ShowAuthorRealName, value))
                {
                    Model.ShowAuthorRealName = value;
                    NotifyAuto(nameof(ShowAuthorRealName));
                    ValidateAllProperties();
                }
            }
        }

        public bool ShowAuthorUsername
        {
            get => Model.ShowAuthorUsername;
            set
            {
                if (WouldChange(Model.ShowAuthorUsername, value))
                {
                    Model.ShowAuthorUsername = value;
                    NotifyAuto(nameof(ShowAuthorUsername));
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
                    NotifyAuto(nameof(SMSRecipients));
                    ValidateAllProperties();
                }
            }
        }

        #endregion

        #region Model Properties

        public bool PasswordRequired => Model.PasswordRequired;

        public bool SMSEnabled => Model.SMSEnabled;

        /// <summary>
        /// A property initializer, so it is assigned before the base constructor runs; the base
        /// constructor subscribes to Validator.ErrorsChanged and would otherwise read null.
        /// </summary>
        public override FluentValidator<CreateSDSDownloadShareViewModel> Validator { get; } = new CreateSDSDownloadShareViewModelValidator();

        #endregion

        public CreateSDSDownloadShareViewModel(CreateSDSDownloadShareModel model)
        {
            Model = model;
            // Validating at construction makes errors visible before the first edit.
            ValidateAllProperties();
        }

        public override void ValidateAllProperties()
        {
            Validator.Validate(this);
            // HasErrors is read from the validator and has no setter, so it is announced
            // explicitly after each validation.
            Notify(nameof(HasErrors));
        }

        private async Task<DescriptiveUrl> CreateShareLink(Window window)
        {
            try
            {
                var options = new CreateDownloadShareRequest();
                // The expiry is converted to Unix milliseconds: UTC time minus the epoch, in
                // ticks, divided by TicksPerMillisecond. For example, 1970-01-02 00:00 UTC gives
                // 864,000,000,000 ticks, which is 86,400,000 ms. The timestamp is set even when
                // Expires is false; only enableExpiration carries that flag.
                options.setExpiration(new ObjectExpiration()
                                      .enableExpiration(java.lang.Boolean.valueOf(Model.Expires))
                                      .expireAt(new org.joda.time.DateTime(Model.ExpiryDate.ToUniversalTime().Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks /
                                                                                    TimeSpan.TicksPerMillisecond)));
                options.setNotifyCreator(java.lang.Boolean.valueOf(Model.NotifyDownload));
                // A null password means the share is created without one when Password is off.
                options.setPassword(Model.Password ? Model.Passphrase : null);
                options.setSendMail(java.lang.Boolean.valueOf(Model.MailSend));
                if (Model.MailSend)
                {
                    options.setMailRecipients(
                        string.Join(";", Model.MailRecipients.Split(new[] { ' ', ';', ',' }, StringSplitOptions.RemoveEmptyEntries)));
                    options.setMailSubject(Model.MailSubject);
                    options.setMailBody(Model.MailBody);
                }

                // SMS is sent only for password-protected shares with non-blank recipients. The
                // split uses only ';' and ',', so "+41 1,+41 2" becomes "+41 1;+41 2" with inner
                // spaces kept.
                if (Model.Password && !string.IsNullOrWhiteSpace(Model.SMSRecipients))
                {
                    options.setSendSms(java.lang.Boolean.TRUE);
                    options.setSmsRecipients(
                        string.Join(";", Model.SMSRecipients.Split(new[] { ';', ',' })));
                }

                options.setShowCreatorName(java.lang.Boolean.valueOf(Model.ShowAuthorRealName));
                options.setShowCreatorUsername(java.lang.Boolean.valueOf(Model.ShowAuthorUsername));
                options.setNotes(Model.Annotations);
                // Null leaves the download count unlimited when DownloadLimited is off.
                options.setMaxDownloads(Model.DownloadLimited ? java.lang.Integer.valueOf(Model.DownloadLimit) : null);

                // The worker reports its result only through the done callback, so a pool thread
                // blocks on the reset event until done sets innerResult. This keeps the UI thread
                // free while the await waits.
                return await Task.Run(() =>
                                      {
                                          DescriptiveUrl innerResult = null;
                                          var reset = new System.Threading.ManualResetEventSlim();
                                          var controller = App.GetInstance<ch.cyberduck.core.Controller>();
                                          var action = new NativeWorkerBackgroundAction<DescriptiveUrl>(
                                              controller,
                                              Model.Filesystem,
                                              new DownloadShareWorker(
                                                  Model.Path,
                                                  options,
                                                  PasswordCallbackFactory.get(controller)),
                                              alert: new WindowReferenceAlertCallback(window),
                                              done: x =>
                                                    {
                                                        innerResult = x;
                                                        reset.Set();
                                                    });
                                          // Hands the action to the controller's background queue.
                                          // reset.Wait returns only after done has run.
                                          controller.background(action);
                                          reset.Wait();
                                          return innerResult;
                                      });
            }
            catch (BackgroundException e)
            {
                // Logged at debug level and rethrown unchanged to the caller.
                Logger.debug(e.Message, e);
                throw;
            }
        }
    }
}
