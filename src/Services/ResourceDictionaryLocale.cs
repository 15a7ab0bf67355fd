/*
 * Looks up localized strings in a XAML resource dictionary loaded from
 * i18nResources.generated.xaml, nested as language, then table, then key. localize normalizes the
 * key with title casing and Filter, then reads from a per-table cache. CacheTable fills that cache
 * on first use of a table, using the language set in the preferences at that moment. When
 * localization is disabled, the key is empty, or no entry matches, the key itself is returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using ch.cyberduck.core.i18n;
using ch.cyberduck.core.preferences;

namespace ch.iterate.mountainduck.windows.Services
{
    public class ResourceDictionaryLocale : Locale
    {
        public ResourceDictionaryLocale()
        {
            var resource = Application.GetResourceStream(new Uri("i18nResources.generated.xaml", UriKind.Relative));
            var reader = new XamlReader();
            i18nDictionary = (ResourceDictionary)reader.LoadAsync(resource.Stream);
        }

        protected ResourceDictionary i18nDictionary { get; }

        protected Dictionary<string, Dictionary<string, string>> Cache { get; } = new Dictionary<string, Dictionary<string, string>>();

        public string localize(string key, string table)
        {
            // _enabled is read once when the instance is built, so changing the preference later
            // has no effect on this instance.
            if (string.IsNullOrEmpty(key) || !_enabled) return key;
            if (!Cache.TryGetValue(table, out var cache))
            {
                cache = CacheTable(table);
            }
            // Example: "Open {0} files" title-cases to "Open {0} Files", and Filter turns it into
            // "OpenP1Files", the form the dictionary keys must take.
            if (!cache.TryGetValue(Filter(CultureInfo.InvariantCulture.TextInfo.ToTitleCase(key)), out var value)) return key;
            return value;
        }

        public void setDefault(string language)
        {
            // Only tables not yet cached see the new language, since CacheTable reads it once per
            // table and Cache is not cleared here.
            PreferencesFactory.get().setProperty("application.language", language);
        }

        /// <summary>
        /// Skip keyboard mnemonics which are encoded as ampersand (&).
        /// Nested parameters are filled
        /// </summary>
        private static string Filter(string input)
        {
            StringBuilder builder = new StringBuilder();
            StringReader reader = new StringReader(input);
            while (reader.Peek() != -1)
            {
                var c = (char)reader.Read();
                if (char.IsLetterOrDigit(c))
                {
                    builder.Append(c);
                }
                else if (c == '{')
                {
                    // FilterParameter consumes everything up to the closing brace, so the
                    // placeholder's contents never reach the letter and digit check above.
                    builder.Append(FilterParameter(reader));
                }
            }
            return builder.ToString();
        }

        private static string FilterParameter(StringReader reader)
        {
            var index = 0;
            while (reader.Peek() != -1)
            {
                var c = (char)reader.Read();
                if (char.IsDigit(c))
                {
                    index *= 10;
                    index += c - '0';
                }
                else if (c == '}') break;
            }
            // Digits inside the braces form a zero-based index that becomes one-based: "{0}" gives
            // "P1" and "{12}" gives "P13". Other characters are skipped, and an empty or
            // unterminated brace gives "P1".
            return string.Format("P{0}", index + 1);
        }

        private Dictionary<string, string> CacheTable(string table)
        {
            var lang = PreferencesFactory.get().getProperty("application.language");
            var lproj = ((ResourceDictionary)i18nDictionary[lang]);

            // A missing language or table is cached as an empty table, so later lookups return
            // their keys without searching again.
            if (lproj == null)
            {
                return Cache[table] = new Dictionary<string, string>();
            }

            var dict = ((ResourceDictionary)lproj[table]);

            if (dict == null)
            {
                return Cache[table] = new Dictionary<string, string>();
            }

            var entries = new Dictionary<string, string>();

            foreach (var key in dict.Keys)
            {
                entries[(string)key] = (string)dict[key];
            }

            return Cache[table] = entries;
        }

        private readonly bool _enabled = PreferencesFactory.get().getBoolean("application.localization.enable");
    }
}
