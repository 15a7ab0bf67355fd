/*
 * Lets the user pick the application language. The available locales come from the preferences, a
 * "default" pseudo-entry is put in front, and each key is wrapped in a LocaleItem for display.
 * Choosing a locale stores it in "application.language" with "application.language.custom" set to
 * true, while choosing "default" removes the language and sets the flag to false.
 */
using System;
using ch.cyberduck.core.preferences;
using ch.iterate.mountainduck.windows.i18n;
using ch.iterate.mountainduck.windows.Interop;
using java.util;

namespace ch.iterate.mountainduck.windows.ViewModels.Preferences {
    public class LanguageViewModel : NotifyBase
    {
        public LanguageViewModel()
        {
            var prefs = App.GetInstance<ch.cyberduck.core.preferences.Preferences>();
            LocalesSource = new JavaList<String>(prefs.applicationLocales());
            // Inserted at index 0 so the pseudo-entry always heads the list; LocaleItem maps it to
            // a localized label instead of a display name.
            LocalesSource.Insert(0, "default");
            Locales = new DerivedCyberduckCollection<String, LocaleItem>(LocalesSource, key => new LocaleItem(key) );
            // The stored language is used only when the custom flag is set; otherwise the
            // selection shows "default" whatever "application.language" holds.
            SelectedLocale = prefs.getBoolean("application.language.custom") ? prefs.getProperty("application.language") : "default";
        }

        public DerivedCyberduckCollection<String, LocaleItem> Locales { get; }
        public JavaList<String> LocalesSource { get; }

        private string selectedLocale;
        public string SelectedLocale
        {
            get{ return selectedLocale; }
            set
            {
                var prefs = App.GetInstance<ch.cyberduck.core.preferences.Preferences>();
                if (RaiseSetIfChanged(ref selectedLocale, value))
                {
                    SetSelectedLanguage(value);
                }
                else if (WouldChange(prefs.getProperty("application.language"), value))
                {
                    SetSelectedLanguage(value);
                }
            }
        }

        private void SetSelectedLanguage(string value)
        {
            var prefs = App.GetInstance<ch.cyberduck.core.preferences.Preferences>();
            if (value.Equals("default"))
            {
                prefs.deleteProperty("application.language");
                // The interpolation stores the .NET text "False", and below "True", as the
                // preference string.
                prefs.setProperty("application.language.custom", $"{false}");
                return;
            }
            prefs.setProperty("application.language", value);
            prefs.setProperty("application.language.custom", $"{true}");

        }
    }

    public class LocaleItem
    {
        /// <summary>
        /// Parameterless construction yields the "default" entry.
        /// </summary>
        public LocaleItem() : this("default")
        {
        }
        public LocaleItem(string key)
        {
            Key = key;
        }
        public string Key { get; set; }
        /// <summary>
        /// Computed on each read: the localized Default label for the "default" key, otherwise the
        /// preferences' display name for Key.
        /// </summary>
        public string Value
        {
            get
            {
                if (Key == "default")
                {
                    return LocalizableStrings.Default;
                }

                return ch.iterate.mountainduck.windows.App.GetInstance<ch.cyberduck.core.preferences.Preferences>()
                    .getDisplayName(Key);
            }
        }
    }
}
