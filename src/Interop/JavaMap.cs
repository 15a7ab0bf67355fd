/*
 * Exposes a Java map as IDictionary<TKey, TValue>. Calls forward to Source, and Keys and Values
 * wrap the map's live key set and value collection, so changes on either side show through.
 * OnSourceChanged repoints both wrappers when Source is replaced.
 */
using System.Collections;
using System.Collections.Generic;
using Sys = global::System;

namespace ch.iterate.mountainduck.windows.Interop
{
    public class JavaMap<TKey, TValue> : SourceBridge<global::java.util.Map>, IDictionary<TKey, TValue> 
    {
        public TValue this[TKey key]
        {
            // A missing key and a key mapped to null both read as default(TValue), which is why
            // TryGetValue checks ContainsKey first.
            get => (TValue) (Source?.get(key) ?? default(TValue));
            set => Source?.put(key, value);
        }

        public int Count => Source?.size() ?? 0;

        public bool IsReadOnly => false;

        public JavaCollection<TValue> Values { get; }
        public JavaSet<TKey> Keys { get; }

        ICollection<TKey> IDictionary<TKey, TValue>.Keys => Keys;

        ICollection<TValue> IDictionary<TKey, TValue>.Values => Values;

        public JavaMap(global::java.util.Map source) : base(source)
        {
            // The wrappers are built here because the base constructor runs no hooks. With a null
            // source, both wrappers start with a null Source.
            Keys = new JavaSet<TKey>(source?.keySet());
            Values = new JavaCollection<TValue>(source?.values());
        }

        /// <summary>
        /// Enumerates any Java map as pairs without wrapping it, using the same conversion as
        /// GetEnumerator.
        /// </summary>
        public static IEnumerable<KeyValuePair<TKey, TValue>> Select(global::java.util.Map value)
        {
            var iterator = value?.entrySet()?.iterator();
            while (iterator?.hasNext() ?? false)
                {
                    var entry = (global::java.util.Map.Entry) iterator?.next();
                    yield return new KeyValuePair<TKey, TValue>((TKey) (entry?.getKey() ?? default(TKey)), (TValue) (entry?.getValue() ?? default(TValue)));
                }
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Source?.put(item.Key, item.Value);
        }

        public void Add(TKey key, TValue value)
        {
            Source?.put(key, value);
        }

        public void Clear()
        {
            Source?.clear();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            // The && keeps Source.get from running on a null Source. Values are compared with
            // object.Equals.
            return (Source?.containsKey(item.Key) ?? false) && Equals(Source.get(item.Key), item.Value);
        }

        public bool ContainsKey(TKey key)
        {
            return Source?.containsKey(key) ?? false;
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            foreach (var item in this)
                array[arrayIndex++] = item;
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            var iterator = Source?.entrySet()?.iterator();
            while (iterator?.hasNext() ?? false)
            {
                var entry = (global::java.util.Map.Entry) iterator?.next();
                yield return new KeyValuePair<TKey, TValue>((TKey) (entry?.getKey() ?? default(TKey)), (TValue) (entry?.getValue() ?? default(TValue)));
            }
        }

        public bool Remove(TKey key, TValue value)
        {
            // The two-argument Java remove deletes the entry only while it still maps to that
            // value.
            return Source?.remove(key, value) ?? false;
        }

        public bool Remove(TKey key)
        {
            // Java's remove returns the previous value, so this reports true only when a non-null
            // value was removed.
            return Source?.remove(key) != null;
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            return Source?.remove(item.Key, item.Value) ?? false;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            value = default(TValue);
            // Example: a key mapped to null yields true, with value set to default(TValue).
            if (!ContainsKey(key))
                return false;
            value = this[key];
            return true;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected override void OnSourceChanged(global::java.util.Map value)
        {
            Keys.Source = value?.keySet();
            Values.Source = value?.values();
        }
    }
}
