/*
 * Exposes the login flags and placeholders of a possibly absent LoginOptions as plain properties.
 * Whenever the base class reports a new source, the owner-supplied callback is invoked so the
 * owner can re-read these properties.
 */
using System;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.Interop
{
    public class LoginOptionsWrapper : SourceBridge<LoginOptions>
    {
        /// <summary>
        /// Each property reads the current Source on every access. With no source the flags read
        /// false and the strings read empty.
        /// </summary>
        public bool Anonymous => Source?.anonymous() ?? false;
        public string Icon => Source?.icon() ?? String.Empty;
        public bool Keychain => Source?.keychain() ?? false;
        public bool Password => Source?.password() ?? false;
        public string PasswordPlaceholder => Source?.getPasswordPlaceholder() ?? String.Empty;
        public bool PublicKey => Source?.publickey() ?? false;
        public bool User => Source?.user() ?? false;
        public string UsernamePlaceholder => Source?.getUsernamePlaceholder() ?? String.Empty;

        protected Action SourceChangedCallback { get; }

        public LoginOptionsWrapper(LoginOptions source, Action sourceChangedCallback) : base(source)
        {
            SourceChangedCallback = sourceChangedCallback;
        }

        protected override void OnSourceChanged(LoginOptions value)
        {
            // The callback may be null, in which case a source change goes unreported.
            SourceChangedCallback?.Invoke();
        }
    }
}
