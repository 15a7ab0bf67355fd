/*
 * Keeps an editable working copy of a Host so that edits stay off the source Host until they are
 * explicitly written back. The copy, Store, starts as a new Host on the protocol named by the
 * connection.protocol.default preference. Whenever a Source is supplied, at construction or
 * through OnSourceChanged, its values are copied into Store. Every property reads and writes Store
 * only. ApplyValuesToSource copies Store back into Source. The implicit conversion hands out
 * Source when there is one, so callers get the edited Host only after ApplyValuesToSource has run.
 */
using System;
using ch.cyberduck.core;
using ch.cyberduck.core.preferences;

namespace ch.iterate.mountainduck.windows.Interop
{
    public class BackedHostBridge : SourceBridge<Host>
    {
        public Host BackedHost
        {
            get { return Store; }
        }

        /// <summary>
        /// Property initializers run before the base constructor, so Store already exists if the
        /// base constructor calls back into OnSourceChanged.
        /// </summary>
        protected Host Store { get; } =
            new Host(ProtocolFactory.get().forName(PreferencesFactory.get().getProperty("connection.protocol.default")))
            ;

        public BackedHostBridge(Host source) : base(source)
        {
            ApplyValuesToBackend();
        }

        public static implicit operator Host(BackedHostBridge sourceBridge)
        {
            // With no source the detached Store itself is returned, so a bridge created without a
            // Host still converts to a usable Host.
            return sourceBridge.Source ?? sourceBridge.Store;
        }

        public string Comment
        {
            get { return Store.getComment(); }
            set { Store.setComment(value); }
        }

        public Credentials Credentials
        {
            get { return Store.getCredentials(); }
            set { Store.setCredentials(value); }
        }

        public string DefaultPath
        {
            get { return Store.getDefaultPath(); }
            set { Store.setDefaultPath(value); }
        }

        public string DefaultWebUrl
        {
            // Built from Store's current values on every read, so it follows unsaved edits to
            // hostname, protocol or port.
            get { return new WebUrlProvider(Store).toUrl().getUrl(); }
        }

        public string Encoding
        {
            get { return Store.getEncoding(); }
            set { Store.setEncoding(value); }
        }

        public string Hostname
        {
            get { return Store.getHostname(); }
            set { Store.setHostname(value); }
        }

        public string Nickname
        {
            get { return Store.getNickname(); }
            set { Store.setNickname(value); }
        }

        public int Port
        {
            get { return Store.getPort(); }
            set { Store.setPort(value); }
        }

        public Protocol Protocol
        {
            get { return Store.getProtocol(); }
            set { Store.setProtocol(value); }
        }

        public bool Readonly
        {
            // A null readonly flag on the Host reads as false. The setter always stores an
            // explicit java Boolean, so the flag is never null after a set.
            get { return Store.getReadonly()?.booleanValue() ?? false; }
            set { Store.setReadonly(java.lang.Boolean.valueOf(value)); }
        }

        public string Region
        {
            get { return Store.getRegion(); }
            set { Store.setRegion(value); }
        }

        public java.util.TimeZone Timezone
        {
            get { return Store.getTimezone(); }
            set { Store.setTimezone(value); }
        }

        public Local Volume
        {
            get { return Store.getVolume(); }
            set { Store.setVolume(value); }
        }

        public void ApplyValuesToSource()
        {
            // Without a source there is nothing to write to, and Store keeps its values.
            if (Source == null)
                return;

            ApplyValues(Store, Source);
        }

        protected override void OnSourceChanged(Host value)
        {
            ApplyValuesToBackend();
        }

        /// <summary>
        /// Copies exactly these twelve fields. Any other Host state on the target keeps its value.
        /// The target gets a new Credentials object built from the source's credentials rather than
        /// the source's own instance.
        /// </summary>
        private static void ApplyValues(Host source, Host target)
        {
            target.setNickname(source.getNickname());
            target.setProtocol(source.getProtocol());
            target.setHostname(source.getHostname());
            target.setPort(source.getPort());
            target.setDefaultPath(source.getDefaultPath());
            target.setEncoding(source.getEncoding());
            target.setTimezone(source.getTimezone());
            target.setRegion(source.getRegion());
            target.setCredentials(new Credentials(source.getCredentials()));
            target.setComment(source.getComment());
            target.setVolume(source.getVolume());
            target.setReadonly(source.getReadonly());
        }

        private void ApplyValuesToBackend()
        {
            // A null source leaves Store with its default-protocol values.
            if (Source == null)
                return;

            ApplyValues(Source, Store);
        }
    }
}
