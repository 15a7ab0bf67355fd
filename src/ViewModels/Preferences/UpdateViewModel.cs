/*
 * Backs the update section of the preferences page. Enable and UpdateFeed write the update.check
 * and update.feed preferences only when their value actually changes. The constructor loads the
 * current values straight into the backing fields, so opening the page writes nothing.
 * LastUpdateCheck shows update.check.last as local time, and the command asks the
 * PeriodicUpdateChecker instance to check now.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ch.cyberduck.core.updater;
using ch.iterate.mountainduck.windows.i18n;

namespace ch.iterate.mountainduck.windows.ViewModels.Preferences
{
    public class UpdateViewModel : NotifyBase
    {
        private Command checkForUpdateCommand;

        private bool enable;

        private string lastUpdateCheck;

        private string updateFeed;

        public Command CheckForUpdateCommand
        {
            get
            {
                return checkForUpdateCommand ?? (checkForUpdateCommand = new Command(() =>
                {
                    App.GetInstance<PeriodicUpdateChecker>().check(false);
                }));
            }
        }

        public bool Enable
        {
            get { return enable; }
            set
            {
                if (this.RaiseSetIfChanged(ref this.enable, value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>()
                         .setProperty("update.check", value);
                }
            }
        }

        public string LastUpdateCheck
        {
            get { return this.lastUpdateCheck; }
            set
            {
                this.RaiseSetIfChanged(ref lastUpdateCheck, value);
            }
        }

        public string UpdateFeed
        {
            get { return updateFeed; }
            set
            {
                if (this.RaiseSetIfChanged(ref updateFeed, value))
                {
                    App.GetInstance<ch.cyberduck.core.preferences.Preferences>().setProperty("update.feed", value);
                }
            }
        }

        public ICollection<UpdateItem> UpdateFeedCollection { get; }

        public UpdateViewModel()
        {
            // Feed holds the values stored in update.feed, and Display holds the localized label
            // shown for each one.
            this.UpdateFeedCollection = new Collection<UpdateItem>
            {
                new UpdateItem("release", LocalizableStrings.Release),
                new UpdateItem("beta", LocalizableStrings.Beta),
                new UpdateItem("nightly", LocalizableStrings.SnapshotBuilds),
            };

            this.enable = App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getBoolean("update.check");
            this.updateFeed = App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getProperty("update.feed");

            var when = App.GetInstance<ch.cyberduck.core.preferences.Preferences>().getLong("update.check.last");
            // update.check.last holds milliseconds since the Unix epoch; 0 shows an empty string,
            // and any other value shows the local date and time in the current culture's full "F"
            // pattern.
            this.LastUpdateCheck = when == 0 ? string.Empty : DateTimeOffset.FromUnixTimeMilliseconds(when).LocalDateTime.ToString("F");
        }

        /// <summary>
        /// Pairs a feed value with its display label for the feed choice list.
        /// </summary>
        public class UpdateItem
        {
            public string Display { get; }
            public string Feed { get; }
            public UpdateItem(string feed, string display)
            {
                this.Feed = feed;
                this.Display = display;
            }
        }
    }
}
