/*
 * Validation rules for creating a download share, where CascadeMode.Continue lets every check in a
 * rule run. The expiry date may not lie before today when Expires is set, and Password must be on
 * when PasswordRequired. The confirmation is compared only once a non-blank passphrase exists.
 */
using ch.iterate.mountainduck.windows.ViewModels.SDS;
using FluentValidation;
using System;

namespace ch.iterate.mountainduck.windows.Validation.SDS
{
    public class CreateSDSDownloadShareViewModelValidator : FluentValidator<CreateSDSDownloadShareViewModel>
    {
        public CreateSDSDownloadShareViewModelValidator()
        {
            CascadeMode = CascadeMode.Continue;

            RuleFor(x => x.ExpiryDate).GreaterThanOrEqualTo(x => DateTime.Today).When(x => x.Expires);
            RuleFor(x => x.Password).Equal(true).When(x => x.PasswordRequired);
            RuleFor(x => x.Passphrase).NotEmpty().When(x => x.Password);
            RuleFor(x => x.PassphraseConfirmation).Equal(x => x.Passphrase).Unless(x => string.IsNullOrWhiteSpace(x.Passphrase));
            RuleFor(x => x.MailRecipients).NotEmpty().When(x => x.MailSend);
        }
    }
}
