// Stand-in for the storage library's licence classes (ch.cyberduck.core.aquaticprime) and the product
// core's registration, trial and default preferences (ch.iterate.mountainduck.registration/.preferences).
// The licence check stays in force: no key is ever made and every licence and verifier refuses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.cyberduck.core;
using ch.cyberduck.core.aquaticprime;
using ch.cyberduck.core.threading;
using org.apache.log4j;

namespace ch.cyberduck.core.aquaticprime
{
    public interface LicenseVerifierCallback
    {
        void failure(string reason);
    }

    public interface LicenseVerifier
    {
        /// <summary>
        /// True when the licence passes; otherwise the callback is told why not.
        /// </summary>
        bool verify(LicenseVerifierCallback callback);
    }

    public interface License : LicenseVerifier
    {
        bool isValid();
    }

    public class DisabledLicenseVerifierCallback : LicenseVerifierCallback
    {
        private static readonly Logger Log = Logger.getLogger(typeof(DisabledLicenseVerifierCallback).FullName);

        public void failure(string reason) => Log.debug($"License refused: {reason}");
    }

    public class LicenseVerifierChain : LicenseVerifier
    {
        private readonly LicenseVerifier[] verifiers;

        public LicenseVerifierChain(params LicenseVerifier[] verifiers)
        {
            this.verifiers = verifiers ?? new LicenseVerifier[0];
        }

        public bool verify(LicenseVerifierCallback callback)
        {
            foreach (var verifier in verifiers)
            {
                if (verifier == null || !verifier.verify(callback))
                {
                    return false;
                }
            }
            return true;
        }
    }

    public sealed class NoLicense : License
    {
        public bool verify(LicenseVerifierCallback callback)
        {
            callback?.failure(LocaleFactory.localizedString("No valid license found", "License"));
            return false;
        }

        public bool isValid() => false;

        public override string ToString() => LocaleFactory.localizedString("Not registered", "License");
    }

    /// <summary>
    /// A licence key file. The stand-in holds no public key of the vendor, so no signature can be
    /// confirmed and the key is refused.
    /// </summary>
    public class LicenseFile : License
    {
        private readonly Local file;

        public LicenseFile(Local file)
        {
            this.file = file;
        }

        public bool verify(LicenseVerifierCallback callback)
        {
            callback?.failure(LocaleFactory.localizedString("License key signature cannot be verified", "License"));
            return false;
        }

        public bool isValid() => false;

        public override string ToString() => $"{LocaleFactory.localizedString("Invalid license key", "License")} ({file.getName()})";
    }

    public abstract class LicenseFactory
    {
        protected abstract IEnumerable<Local> list();

        protected virtual License open(Local file) => new LicenseFile(file);

        public static License find() => find(new DisabledLicenseVerifierCallback());

        public static License find(LicenseVerifierCallback callback)
        {
            var factory = Factory();
            foreach (var file in factory.list())
            {
                var license = factory.open(file);
                if (license.verify(callback))
                {
                    return license;
                }
            }
            return new NoLicense();
        }

        public static License get(Local file) => Factory().open(file);

        private static LicenseFactory Factory() => FactoryClass.create<LicenseFactory>("licensefactory");
    }
}

namespace ch.iterate.mountainduck.registration
{
    public class MountainduckLicenseFactory : LicenseFactory
    {
        protected override IEnumerable<Local> list()
        {
            var folder = ch.cyberduck.core.preferences.SupportDirectoryFinderFactory.get().find();
            if (folder == null || !Directory.Exists(folder.getAbsolute()))
            {
                return Enumerable.Empty<Local>();
            }
            return Directory.EnumerateFiles(folder.getAbsolute())
                .Where(f => System.IO.Path.GetExtension(f).EndsWith("license", StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                .Select(f => new Local(f))
                .ToList();
        }
    }

    /// <summary>
    /// Passes a licence that has not expired. Only a valid licence carries an expiry, and none is
    /// valid here, so it refuses.
    /// </summary>
    public class ExpiryLicenseVerifier : LicenseVerifier
    {
        private readonly License license;

        public ExpiryLicenseVerifier(License license)
        {
            this.license = license;
        }

        public bool verify(LicenseVerifierCallback callback)
        {
            callback?.failure(license != null && license.isValid()
                ? LocaleFactory.localizedString("License expiry cannot be confirmed", "License")
                : LocaleFactory.localizedString("License is not valid", "License"));
            return false;
        }
    }

    /// <summary>
    /// Passes a licence that covers this version of the program. Only a valid licence names the
    /// versions it covers, and none is valid here, so it refuses.
    /// </summary>
    public class UpgradeLicenseVerifier : LicenseVerifier
    {
        private readonly License license;

        public UpgradeLicenseVerifier(License license)
        {
            this.license = license;
        }

        public bool verify(LicenseVerifierCallback callback)
        {
            callback?.failure(license != null && license.isValid()
                ? LocaleFactory.localizedString("License upgrade cannot be confirmed", "License")
                : LocaleFactory.localizedString("License is not valid", "License"));
            return false;
        }
    }

    public interface ShutdownTimer
    {
    }

    /// <summary>
    /// Schedules a shutdown after a delay on a System.Timers.Timer; delays longer than a timer can
    /// hold are waited out in steps.
    /// </summary>
    public abstract class AbstractShutdownTimer
    {
        private static readonly Logger Log = Logger.getLogger(typeof(AbstractShutdownTimer).FullName);

        private readonly object sync = new object();
        private System.Timers.Timer timer;

        public interface Callback
        {
            void done();
        }

        public virtual void schedule(long delay, Callback callback)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(Math.Max(0, delay));
            lock (sync)
            {
                Stop();
                var current = new System.Timers.Timer(Interval(deadline)) {AutoReset = false};
                current.Elapsed += (sender, args) =>
                {
                    lock (sync)
                    {
                        if (timer != current)
                        {
                            return;
                        }
                        if (DateTime.UtcNow < deadline)
                        {
                            current.Interval = Interval(deadline);
                            current.Start();
                            return;
                        }
                        Stop();
                    }
                    Log.info("Shutdown timer expired");
                    callback.done();
                };
                timer = current;
                current.Start();
            }
            Log.info($"Shutdown scheduled at {deadline:u}");
        }

        public virtual void cancel()
        {
            lock (sync)
            {
                Stop();
            }
        }

        private void Stop()
        {
            timer?.Stop();
            timer?.Dispose();
            timer = null;
        }

        private static double Interval(DateTime deadline)
        {
            var left = (deadline - DateTime.UtcNow).TotalMilliseconds;
            return Math.Min(Math.Max(left, 1), int.MaxValue);
        }
    }

    /// <summary>
    /// The trial: its start is kept in the file "Trial" of the program's folder in the user's local
    /// application data (milliseconds since 1970, written at the first start) and it lasts 14 days.
    /// The folder is not taken from preferences, so no preference or setting moves it: a
    /// start that cannot be read or lies in the future counts as expired. No trial key is made; the
    /// callback is told on the controller's main thread how long is left or that the trial has
    /// expired.
    /// </summary>
    public class TrialKeyLicenseService
    {
        private static readonly Logger Log = Logger.getLogger(typeof(TrialKeyLicenseService).FullName);

        private const long TrialMilliseconds = 14 * 86400000L;

        private readonly ch.cyberduck.core.Controller controller;

        public interface Callback
        {
            /// <summary>
            /// The trial runs for this many milliseconds more.
            /// </summary>
            void remaining(long milliseconds);

            void expired();
        }

        public TrialKeyLicenseService(ch.cyberduck.core.Controller controller)
        {
            this.controller = controller;
        }

        public void install(Callback callback)
        {
            var file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? "zenderix DataBox", "Trial");
            var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            long start;
            if (!System.IO.File.Exists(file))
            {
                start = now;
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
                System.IO.File.WriteAllText(file, start.ToString(System.Globalization.CultureInfo.InvariantCulture));
                Log.info("Trial started");
            }
            else if (!long.TryParse(System.IO.File.ReadAllText(file).Trim(), System.Globalization.NumberStyles.None,
                         System.Globalization.CultureInfo.InvariantCulture, out start) || start > now)
            {
                start = long.MinValue / 2;
            }
            var left = start + TrialMilliseconds - now;
            Log.info(left > 0 ? $"Trial ends in {TimeSpan.FromMilliseconds(left)}" : "Trial expired");
            Action tell = () =>
            {
                if (left > 0)
                {
                    callback.remaining(left);
                }
                else
                {
                    callback.expired();
                }
            };
            if (controller == null)
            {
                tell();
            }
            else
            {
                controller.invoke(new CallbackAction(tell), false);
            }
        }

        private sealed class CallbackAction : MainAction
        {
            private readonly Action action;

            public CallbackAction(Action action)
            {
                this.action = action;
            }

            public override void run() => action();
        }
    }
}

namespace ch.iterate.mountainduck.preferences
{
    public static class FilesystemDefaults
    {
        public static java.util.Map get()
        {
            var map = new java.util.HashMap();
            // Keep written files in a local buffer before they are uploaded.
            map.put("fs.buffer.enable", "true");
            // Milliseconds between runs of the scheduler of a mounted volume.
            map.put("fs.scheduler.interval", "60000");
            return map;
        }

        public static java.util.Map getBranding()
        {
            return new java.util.HashMap();
        }
    }
}
