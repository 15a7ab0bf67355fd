// Stand-in for the storage library's notifications (ch.cyberduck.core.notification): the service
// the program plugs in, its factory, and an alert callback that posts failures as notifications.
using ch.cyberduck.core.exception;
using ch.cyberduck.core.threading;
using org.apache.log4j;

namespace ch.cyberduck.core.notification
{
    public interface NotificationService
    {
        void setup();

        void unregister();

        void notify(string title, string description);

        void notifyWithImage(string title, string description, string image);
    }

    /// <summary>
    /// Writes each notification to the log; used when no service is configured.
    /// </summary>
    public class LoggingNotificationService : NotificationService
    {
        private static readonly Logger Log = Logger.getLogger(typeof(LoggingNotificationService).FullName);

        public void setup()
        {
        }

        public void unregister()
        {
        }

        public void notify(string title, string description) => Log.info($"{title}: {description}");

        public void notifyWithImage(string title, string description, string image) => notify(title, description);
    }

    public static class NotificationServiceFactory
    {
        private static readonly object Sync = new object();
        private static NotificationService service;

        /// <summary>
        /// The class named by "factory.notification.class"; one instance is kept and set up once.
        /// </summary>
        public static NotificationService get()
        {
            lock (Sync)
            {
                if (service == null)
                {
                    var created = FactoryClass.create<NotificationService>("notification") ?? new LoggingNotificationService();
                    created.setup();
                    service = created;
                }
                return service;
            }
        }
    }

    /// <summary>
    /// Posts the failure as a notification titled with the bookmark's name and never asks to
    /// try again.
    /// </summary>
    public class NotificationAlertCallback : AlertCallback
    {
        public bool alert(Host host, BackgroundException failure, java.lang.StringBuilder transcript)
        {
            if (failure is ConnectionCanceledException)
            {
                return false;
            }
            var message = failure.getMessage();
            var detail = failure.getDetail();
            var description = string.IsNullOrEmpty(detail) ? message : string.IsNullOrEmpty(message) ? detail : $"{message}. {detail}";
            NotificationServiceFactory.get().notify(BookmarkNameProvider.toString(host), description ?? string.Empty);
            return false;
        }
    }
}
