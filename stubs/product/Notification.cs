// Stand-in for the storage library's notifications (ch.cyberduck.core.notification): the service
// the program plugs in, its factory, and an alert callback that posts failures as notifications.
using ch.cyberduck.core.exception;
using ch.cyberduck.core.threading;

namespace ch.cyberduck.core.notification
{
    public interface NotificationService
    {
        void setup();

        void unregister();

        void notify(string title, string description);

        void notifyWithImage(string title, string description, string image);
    }

    public static class NotificationServiceFactory
    {
        private static readonly object Sync = new object();
        private static NotificationService service;

        public static NotificationService get()
        {
            lock (Sync)
            {
                if (service == null)
                {
                    var created = FactoryClass.create<NotificationService>("notification");
                    created.setup();
                    service = created;
                }
                return service;
            }
        }
    }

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
