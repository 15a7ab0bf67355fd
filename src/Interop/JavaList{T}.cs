/*
 * Exposes a java.util.List as a .NET IList<T>. Each call is forwarded to the wrapped source, and
 * elements are cast to T on the way out. The parameterless constructor wraps a new
 * java.util.ArrayList. Where Source is null, reads give 0, false, -1 or default(T), and writes do
 * nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sys = global::System;

namespace ch.iterate.mountainduck.windows.Interop
{
    public class JavaList<T> : SourceBridge<global::java.util.List>, IList<T> 
    {
        public T this[int index]
        {
            // A null element also gives default(T), so for a value type it reads as zero instead
            // of failing the cast.
            get => (T) (Source?.get(index) ?? default(T));
            set => Source?.set(index, value);
        }

        public int Count => Source?.size() ?? 0;

        public bool IsReadOnly => false;

        public JavaList() : this(new global::java.util.ArrayList())
        {
        }

        public JavaList(global::java.util.List source) : base(source)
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
            // There is no length check. An array too short throws IndexOutOfRangeException
            // partway, after the earlier slots are written.
            foreach (var item in this)
                array[arrayIndex++] = item;
        }

        public void ForEach(Sys.Action<T> action)
        {
            // Count is read again on each pass, so the walk follows the list's current size.
            for (var index = 0; index < Count; index++)
            {
                action(this[index]);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            var iterator = Source?.iterator();
            // Pulls items from the Java iterator one at a time, only as the caller enumerates.
            while (iterator?.hasNext() ?? false)
                yield return (T) (iterator?.next() ?? default(T));
        }

        public int IndexOf(T item)
        {
            return Source?.indexOf(item) ?? -1;
        }

        public void Insert(int index, T item)
        {
            Source?.add(index, item);
        }

        public bool Remove(T item)
        {
            // The item goes in as an object, so the Java remove(Object) overload runs even when T
            // is int.
            return Source?.remove(item) ?? false;
        }

        public void RemoveAt(int index)
        {
            // The int index selects the Java remove(int) overload, which removes by position; the
            // removed element is dropped.
            Source?.remove(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
