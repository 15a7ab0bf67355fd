/*
 * Typed lookup of a distribution feature for a given method, casting the result of getFeature to
 * the requested type.
 */
using ch.cyberduck.core.cdn;

namespace ch.iterate.mountainduck.windows.Extensions
{
    public static class DistributionConfigurationExtensions
    {
        public static T Feature<T>(this DistributionConfiguration distribution, Distribution.Method method)
        {
            return (T)distribution.getFeature(typeof(T), method);
        }
    }
}
