/*
 * Non-generic IList over a Java list that forwards each call to Source. A null Source acts as an
 * empty list that ignores writes.
 */
using System;
using System.Collections;
using Sys = global::System;

namespace ch.iterate.mountainduck.windows.Interop
{
    public class JavaList : SourceBridge<global::java.util.List>, IList
    {
        public object this[int index]
        {
            get => Source?.get(index);
            set => Source?.set(index, value);
        }

        public int Count => Source?.size() ?? 0;

        public bool IsFixedSize => false;

        public bool IsReadOnly => false;

        public bool IsSynchronized => false;

        public object SyncRoot => null;

        public JavaList(global::java.util.List source) : base(source)
        {
        }

        public int Add(object value)
        {
            // The index is read before the append, so a list of 4 returns 4. With a null Source it
            // returns 0 even though nothing was stored.
            var index = Count;
            Source?.add(value);
            return index;
        }

        public void Clear()
        {
            Source?.clear();
        }

        public bool Contains(object value)
        {
            return Source?.contains(value) ?? false;
        }

        public void CopyTo(Sys.Array array, int index)
        {
            // The target array needs room from index onward for every element; SetValue throws
            // otherwise.
            foreach (var item in this)
                array.SetValue(item, index++);
        }

        public IEnumerator GetEnumerator()
        {
            var iterator = Source?.iterator();
            while (iterator?.hasNext() ?? false)
                yield return iterator?.next();
        }

        /// <summary>
        /// Returns -1 both for an absent value and for a null Source.
        /// </summary>
        public int IndexOf(object value)
        {
            return Source?.indexOf(value) ?? -1;
        }

        public void Insert(int index, object value)
        {
            Source?.add(index, value);
        }

        public void Remove(object value)
        {
            Source?.remove(value);
        }

        public void RemoveAt(int index)
        {
            // An int argument selects the Java remove-by-position overload, unlike Remove above,
            // which removes by equality.
            Source?.remove(index);
        }
    }
}
