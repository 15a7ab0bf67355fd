/*
 * Sends notifications as tray messages through the application's tray service. The image variant
 * drops the image, and setup and unregister need no work.
 */
using System;
using ch.cyberduck.core.notification;
using ch.iterate.mountainduck.windows.Services.Interfaces;

namespace ch.iterate.mountainduck.windows.Services
{
    public class TrayNotificationService : NotificationService
    {
        public void notify(string title, string description)
        {
            App.GetInstance<ITrayService>().Notify(title, description);
        }

        /// <summary>
        /// The image argument is ignored, and only the title and description are shown.
        /// </summary>
        public void notifyWithImage(String title, String description, String image) => notify(title, description);

        /// <summary>
        /// No registration is held, so setup and unregister do nothing.
        /// </summary>
        public void setup()
        {
        }

        public void unregister()
        {
        }
    }
}
