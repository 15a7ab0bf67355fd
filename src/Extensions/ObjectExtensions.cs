/*
 * Fluent casts that throw InvalidCastException on a mismatched type; the two-type form allows only
 * casts to a subtype and boxes through object so the generic cast compiles.
 */
using ch.iterate.mountainduck.windows.Services.Interfaces;
namespace ch.iterate.mountainduck.windows.Extensions
{
    public static class ObjectExtensions
    {
        public static TResult As<TResult>(this object source)
        {
            return (TResult) source;
        }

        public static TResult As<TSource, TResult>(this TSource source) where TResult : TSource
        {
            return (TResult) (object) source;
        }
    }
}
