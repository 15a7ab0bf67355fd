/*
 * Small enumeration helpers: running an action for each item, counting only as far as needed, and
 * picking a lone element without the exceptions that Single throws.
 */
using System;
using System.Collections;
using System.Linq;

namespace ch.iterate.mountainduck.windows.Extensions
{
    public static class LinqExtensions
    {
        public static void ForAll<T>(this System.Collections.Generic.IEnumerable<T> source, Action<T> action)
        {
            foreach (var t in source)
            {
                action?.Invoke(t);
            }
        }

        /// <summary>
        /// Stops at the first element past max. For example, max 1 on a list of five returns true
        /// after two steps. The enumerator is disposed either way.
        /// </summary>
        public static bool HasMoreThan(this IEnumerable source, int max)
        {
            int count = 0;
            IEnumerator enumerator = source.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    if (++count > max)
                    {
                        return true;
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Returns default for an empty source or a source with more than one element; a lazy
        /// source may be enumerated up to three times.
        /// </summary>
        public static T SingleOrDefaultNoThrow<T>(this System.Collections.Generic.IEnumerable<T> source)
        {
            if (source.Any())
            {
                if (source.HasMoreThan(1))
                {
                    return default(T);
                }
                return source.SingleOrDefault();
            }
            return default(T);
        }
    }
}
