/*
 * Adapts a Java collection to ICollection<T> by forwarding each call to Source. With a null
 * Source, reads report 0, false or nothing, and writes are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using Sys = global::System;

namespace ch.iterate.mountainduck.windows.Interop
{
    public class JavaCollection<T> : SourceBridge<global::java.util.Collection>, ICollection<T> 
    {
        public int Count => Source?.size() ?? 0;

        public bool IsReadOnly => false;

        public JavaCollection(global::java.util.Collection source) : base(source)
        {
            
        }

        public void Add(T item)
        {
            Source?.add(item);
        }

        public void Clear()
        {
            Source?.clear();
        }

        public bool Contains(T item)
        {
            return Source?.contains(item) ?? false;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            // Throws if the array has fewer slots after arrayIndex than Count.
            foreach (var item in this)
                array[arrayIndex++] = item;
        }

        /// <summary>
        /// Walks the Java iterator and casts each element to T. A null element becomes default(T),
        /// and an element of another type throws InvalidCastException.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            var iterator = Source?.iterator();
            while (iterator?.hasNext() ?? false)
                yield return (T) (iterator?.next() ?? default(T));
        }

        public bool Remove(T item)
        {
            return Source?.remove(item) ?? false;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
