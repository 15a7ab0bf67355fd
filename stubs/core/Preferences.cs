// Stand-in for the storage library's preferences (ch.cyberduck.core.preferences) and its factory
// mechanism: a "factory.<name>.class" preference names a type by assembly-qualified name, and the
// matching *Factory.get() creates it. This is how the program plugs its own classes into the core.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ch.cyberduck.core.preferences
{
    public abstract class Preferences
    {
        private readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        protected Dictionary<string, string> Values => values;

        public virtual string getProperty(string key)
        {
            lock (values)
            {
                if (values.TryGetValue(key, out var value))
                {
                    return value;
                }
                return getDefault(key);
            }
        }

        public string getDefault(string key)
        {
            lock (values)
            {
                return defaults.TryGetValue(key, out var value) ? value : null;
            }
        }

        public bool getBoolean(string key)
        {
            var value = getProperty(key);
            return value != null && (value.Equals("true", StringComparison.OrdinalIgnoreCase) || value.Equals("yes", StringComparison.OrdinalIgnoreCase));
        }

        public int getInteger(string key)
        {
            return int.TryParse(getProperty(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : -1;
        }

        public long getLong(string key)
        {
            return long.TryParse(getProperty(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : -1L;
        }

        public java.util.List getList(string key)
        {
            var value = getProperty(key);
            return new java.util.ArrayList(string.IsNullOrWhiteSpace(value)
                ? new string[0]
                : value.Split(new[] {' ', '\t', '\r', '\n'}, StringSplitOptions.RemoveEmptyEntries));
        }

        public virtual void setProperty(string key, string value)
        {
            lock (values)
            {
                values[key] = value;
            }
        }

        public void setProperty(string key, bool value) => setProperty(key, value ? "true" : "false");

        public void setProperty(string key, long value) => setProperty(key, value.ToString(CultureInfo.InvariantCulture));

        public virtual void deleteProperty(string key)
        {
            lock (values)
            {
                values.Remove(key);
            }
        }

        public void setDefault(string key, string value)
        {
            lock (values)
            {
                defaults[key] = value;
            }
        }

        public void setDefaults(java.util.Map map)
        {
            var iterator = map.entrySet().iterator();
            while (iterator.hasNext())
            {
                var entry = (java.util.Map.Entry) iterator.next();
                setDefault((string) entry.getKey(), (string) entry.getValue());
            }
        }

        /// <summary>
        /// Defaults of the core itself; a subclass adds its own after calling this.
        /// </summary>
        protected internal virtual void setDefaults()
        {
            var home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            setDefault("local.user.home", home);
            setDefault("application.language", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            setDefault("application.localization.enable", "true");
            setDefault("connection.protocol.default", "ftp");
            setDefault("connection.login.name", Environment.UserName);
            setDefault("connection.login.anon.name", "anonymous");
            setDefault("connection.login.keychain", "true");
            setDefault("connection.hostname.default", string.Empty);
            setDefault("browser.serialize", "true");
            setDefault("update.check", "true");
            setDefault("update.check.interval", "86400");
            setDefault("update.check.last", "0");
            setDefault("bookmark.sort", "nickname");
            setDefault("locales.enabled", string.Empty);
            setDefault("browser.charset.encoding", "UTF-8");
            setDefault("metadata.cache.control.template", "Cache-Control");
            setDefault("s3.location", "us-east-1");
            setDefault("s3.storage.class", "STANDARD");
            setDefault("s3.encryption.algorithm", string.Empty);
            setDefault("s3.lifecycle.transition.options", "1 7 10 30 60 180 360 720");
            setDefault("s3.lifecycle.delete.options", "1 7 10 30 60 180 360 720");
            setDefault("s3.cache.seconds", "604800");
            setDefault("s3.transferacceleration.enable", "false");
            setDefault("cryptomator.enable", "true");
            setDefault("cryptomator.vault.autodetect", "true");
            setDefault("terminal.command.ssh", "ssh.exe");
            setDefault("profiles.folder.name", "Profiles");
            setDefault("connection.retry", "1");
            setDefault("logging", "warn");
            setDefault("website.help", "https://help.example/");
            setDefault("website.store", "https://store.example/");
        }

        /// <summary>
        /// The "factory.*.class" defaults of the core; a subclass names its own classes after this.
        /// </summary>
        protected internal virtual void setFactories()
        {
        }

        protected internal virtual void load()
        {
        }

        public abstract void save();

        public virtual java.util.List applicationLocales()
        {
            return new java.util.ArrayList(new[] {"en", "de", "fr", "it", "es", "nl", "ja", "zh_CN"});
        }

        public string getDisplayName(string locale)
        {
            try
            {
                var culture = CultureInfo.GetCultureInfo(locale.Replace('_', '-'));
                return culture.NativeName;
            }
            catch (CultureNotFoundException)
            {
                return locale;
            }
        }
    }

    public static class PreferencesFactory
    {
        private static Preferences preferences;

        public static void set(Preferences p)
        {
            p.setFactories();
            p.setDefaults();
            p.load();
            preferences = p;
            ConfigureLogging(p);
        }

        /// <summary>
        /// The root level comes from "logging"; messages go to the log file the Connection
        /// preferences reveal, "&lt;support folder&gt;/&lt;application name without spaces&gt;.log".
        /// </summary>
        private static void ConfigureLogging(Preferences p)
        {
            var levels = new[] {org.apache.log4j.Level.ALL, org.apache.log4j.Level.DEBUG, org.apache.log4j.Level.INFO, org.apache.log4j.Level.WARN,
                org.apache.log4j.Level.ERROR, org.apache.log4j.Level.FATAL, org.apache.log4j.Level.OFF};
            org.apache.log4j.Logger.getRootLogger().setLevel(Array.Find(levels, l => string.Equals(l.ToString(), p.getProperty("logging"),
                StringComparison.OrdinalIgnoreCase)) ?? org.apache.log4j.Level.WARN);
            var folder = SupportDirectoryFinderFactory.get().find().getAbsolute();
            System.IO.Directory.CreateDirectory(folder);
            var file = System.IO.Path.Combine(folder, $"{(p.getProperty("application.name") ?? string.Empty).Replace(" ", "")}.log");
            System.Diagnostics.Trace.Listeners.Remove("log");
            var log = new System.IO.FileStream(file, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
            System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(new System.IO.StreamWriter(log), "log"));
            System.Diagnostics.Trace.AutoFlush = true;
        }

        public static Preferences get()
        {
            if (preferences == null)
            {
                throw new InvalidOperationException("No preferences set");
            }
            return preferences;
        }
    }

    public interface SupportDirectoryFinder
    {
        Local find();
    }

    public static class SupportDirectoryFinderFactory
    {
        public static SupportDirectoryFinder get() => FactoryClass.create<SupportDirectoryFinder>("supportdirectoryfinder");
    }
}

namespace ch.cyberduck.core
{
    public static class FactoryClass
    {
        public static T create<T>(string name, params object[] arguments) where T : class
        {
            var className = preferences.PreferencesFactory.get().getProperty($"factory.{name}.class");
            // When no "factory.<name>.class" value is set, this stub returns null, while the
            // library's factory throws a FactoryException. setFactories names no class here, so
            // every factory name a subclass leaves unset yields null, and LocaleFactory then
            // returns each key untranslated.
            if (string.IsNullOrEmpty(className))
            {
                return null;
            }
            var type = Type.GetType(className, true);
            var constructor = type.GetConstructors().FirstOrDefault(c =>
            {
                var parameters = c.GetParameters();
                return parameters.Length == arguments.Length
                       && parameters.Select((p, i) => arguments[i] == null || p.ParameterType.IsInstanceOfType(arguments[i])).All(x => x);
            });
            try
            {
                return (T) (constructor != null ? constructor.Invoke(arguments) : Activator.CreateInstance(type));
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
        }
    }

    public static class LocaleFactory
    {
        private static i18n.Locale locale;

        public static i18n.Locale get()
        {
            return locale ?? (locale = FactoryClass.create<i18n.Locale>("locale"));
        }

        public static string localizedString(string key, string table)
        {
            var l = get();
            return l == null ? key : l.localize(key, table);
        }
    }
}

namespace ch.cyberduck.core.i18n
{
    public interface Locale
    {
        string localize(string key, string table);

        void setDefault(string language);
    }
}

namespace Ch.Cyberduck.Core.Preferences
{
    using ch.cyberduck.core;
    using ch.cyberduck.core.preferences;

    /// <summary>
    /// Preferences kept as "key=value" lines in a file in the user's application data folder.
    /// </summary>
    public class SettingsDictionaryPreferences : ch.cyberduck.core.preferences.Preferences
    {
        protected virtual string SettingsFile => System.IO.Path.Combine(
            RoamingSupportDirectoryFinder.Folder(getProperty("application.name")), "preferences.properties");

        protected internal override void load()
        {
            var file = SettingsFile;
            if (!File.Exists(file))
            {
                return;
            }
            foreach (var pair in KeyValueFile.Read(new Local(file)))
            {
                Values[pair.Key] = pair.Value;
            }
        }

        public override void save()
        {
            lock (Values)
            {
                KeyValueFile.Write(new Local(SettingsFile), "preferences", Values.ToList());
            }
        }
    }

    public class RoamingSupportDirectoryFinder : SupportDirectoryFinder
    {
        public Local find() => new Local(Folder(PreferencesFactory.get().getProperty("application.name")));

        internal static string Folder(string applicationName)
        {
            var folder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), applicationName ?? "DataBox");
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    public class AssemblyApplicationResourcesFinder
    {
    }
}
