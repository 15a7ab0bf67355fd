/*
 * Typed lookup of a session pool feature, casting the result of getFeature to the requested type.
 */
using ch.cyberduck.core;
using ch.cyberduck.core.pool;

namespace ch.iterate.mountainduck.windows.Extensions
{
    public static class SessionExtensions
    {
        public static T Feature<T>(this SessionPool session)
        {
            return (T)session.getFeature(typeof(T));
        }

    }
}
