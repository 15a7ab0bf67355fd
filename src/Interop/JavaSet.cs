/*
 * Wraps a Java set as ICollection<TKey>, forwarding each call to Source. JavaMap uses it for its
 * key view.
 */
using System.Collections;
using System.Collections.Generic;

namespace ch.iterate.mountainduck.windows.Interop
{
    public class JavaSet<TKey> : SourceBridge<global::java.util.Set>, ICollection<TKey> 
    {
        public int Count => Source?.size() ?? 0;

        public bool IsReadOnly => false;

        /// <summary>
        /// Backs the wrapper with a fresh, empty java.util.HashSet.
        /// </summary>
        public JavaSet() : this(new global::java.util.HashSet())
        {
        }

        public JavaSet(global::java.util.Set source) : base(source)
        {
        }

        public void Add(TKey item)
        {
            // Java's boolean result is dropped, so adding a duplicate leaves the set unchanged and
            // gives no signal.
            Source?.add(item);
        }

        public void Clear()
        {
            Source?.clear();
        }

        public bool Contains(TKey item)
        {
            return Source?.contains(item) ?? false;
        }

        public void CopyTo(TKey[] array, int arrayIndex)
        {
            foreach (var item in this)
                array[arrayIndex++] = item;
        }

        public IEnumerator<TKey> GetEnumerator()
        {
            // Elements are cast to TKey as they are read, and a null element becomes
            // default(TKey).
            var iterator = Source?.iterator();
            while (iterator?.hasNext() ?? false)
                yield return (TKey) (iterator?.next() ?? default(TKey));
        }

        public bool Remove(TKey item)
        {
            return Source?.remove(item) ?? false;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
