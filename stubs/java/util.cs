// Stand-in for the Java runtime's java.util collections, time zones and concurrency types that the
// program calls. The collections are written over .NET collections and keep insertion order; the
// time zone identifiers are the tz database's, served by NodaTime, as on every system.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace java.util
{
    public interface Iterator
    {
        bool hasNext();

        object next();
    }

    public interface Collection
    {
        int size();

        bool isEmpty();

        bool add(object o);

        void clear();

        bool contains(object o);

        Iterator iterator();

        bool remove(object o);
    }

    public interface List : Collection
    {
        object get(int index);

        object set(int index, object element);

        int indexOf(object o);

        void add(int index, object element);

        object remove(int index);
    }

    public interface Set : Collection
    {
    }

    public interface Map
    {
        object get(object key);

        object put(object key, object value);

        int size();

        Set keySet();

        Collection values();

        Set entrySet();

        void clear();

        bool containsKey(object key);

        bool remove(object key, object value);

        object remove(object key);

        public interface Entry
        {
            object getKey();

            object getValue();
        }
    }

    internal sealed class ListIterator : Iterator
    {
        private readonly IList<object> items;
        private int position;

        public ListIterator(IEnumerable<object> items)
        {
            this.items = items.ToList();
        }

        public bool hasNext() => position < items.Count;

        public object next()
        {
            if (!hasNext())
            {
                throw new NoSuchElementException();
            }
            return items[position++];
        }
    }

    public class NoSuchElementException : System.Exception
    {
    }

    public abstract class AbstractCollection : Collection, IEnumerable
    {
        protected readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

        public int size() => items.Count;

        public bool isEmpty() => items.Count == 0;

        public virtual bool add(object o)
        {
            items.Add(o);
            return true;
        }

        public void clear() => items.Clear();

        public bool contains(object o) => items.Contains(o);

        // The iterator works on a copy, so the collection may change while it is walked.
        public Iterator iterator() => new ListIterator(items);

        public bool remove(object o) => items.Remove(o);

        public IEnumerator GetEnumerator() => items.ToList().GetEnumerator();

        public override string ToString() => "[" + string.Join(", ", items) + "]";
    }

    public class ArrayList : AbstractCollection, List
    {
        public ArrayList()
        {
        }

        public ArrayList(IEnumerable source)
        {
            if (source != null)
            {
                items.AddRange(source.Cast<object>());
            }
        }

        public object get(int index) => items[index];

        public object set(int index, object element)
        {
            var previous = items[index];
            items[index] = element;
            return previous;
        }

        public int indexOf(object o) => items.IndexOf(o);

        public void add(int index, object element) => items.Insert(index, element);

        public object remove(int index)
        {
            var previous = items[index];
            items.RemoveAt(index);
            return previous;
        }
    }

    public class HashSet : AbstractCollection, Set
    {
        public HashSet()
        {
        }

        public HashSet(IEnumerable source)
        {
            if (source != null)
            {
                foreach (var item in source)
                {
                    add(item);
                }
            }
        }

        public override bool add(object o)
        {
            if (items.Contains(o))
            {
                return false;
            }
            items.Add(o);
            return true;
        }
    }

    public abstract class EnumSet : HashSet
    {
        public static EnumSet of(params object[] elements)
        {
            // Elements iterate in the order they are given, where Java's EnumSet iterates in the
            // order the constants are declared; a null element is kept here, where Java throws.
            var set = new RegularEnumSet();
            foreach (var element in elements)
            {
                set.add(element);
            }
            return set;
        }

        private sealed class RegularEnumSet : EnumSet
        {
        }
    }

    public class HashMap : Map, IEnumerable
    {
        private readonly System.Collections.Generic.List<object> keys = new System.Collections.Generic.List<object>();
        private readonly Dictionary<object, object> entries = new Dictionary<object, object>(new NullSafeComparer());

        public HashMap()
        {
        }

        public HashMap(Map source)
        {
            if (source != null)
            {
                var iterator = source.entrySet().iterator();
                while (iterator.hasNext())
                {
                    var entry = (Map.Entry) iterator.next();
                    put(entry.getKey(), entry.getValue());
                }
            }
        }

        public object get(object key) => entries.TryGetValue(key ?? NullKey.Instance, out var value) ? value : null;

        public object put(object key, object value)
        {
            var k = key ?? NullKey.Instance;
            entries.TryGetValue(k, out var previous);
            if (!entries.ContainsKey(k))
            {
                keys.Add(k);
            }
            entries[k] = value;
            return previous;
        }

        public int size() => entries.Count;

        public bool isEmpty() => entries.Count == 0;

        // The key set and the values are views: they follow the map and remove from it.
        public Set keySet() => new KeyView(this);

        public Collection values() => new ValueView(this);

        /// <summary>
        /// The entry set is a copy taken at the call, so removing from it does not change the map
        /// and later changes to the map do not show in it, unlike Java, whose entry set is a view
        /// backed by the map.
        /// </summary>
        public Set entrySet() => new HashSet(Keys().Select(k => new SimpleEntry(k, get(k))));

        public void clear()
        {
            keys.Clear();
            entries.Clear();
        }

        public bool containsKey(object key) => entries.ContainsKey(key ?? NullKey.Instance);

        public bool remove(object key, object value)
        {
            if (!containsKey(key) || !Equals(get(key), value))
            {
                return false;
            }
            remove(key);
            return true;
        }

        public object remove(object key)
        {
            var k = key ?? NullKey.Instance;
            if (!entries.TryGetValue(k, out var previous))
            {
                return null;
            }
            entries.Remove(k);
            keys.Remove(k);
            return previous;
        }

        public IEnumerator GetEnumerator() => ((IEnumerable) entrySet()).GetEnumerator();

        private IEnumerable<object> Keys() => keys.Select(k => k is NullKey ? null : k).ToList();

        private sealed class KeyView : Set, IEnumerable
        {
            private readonly HashMap map;

            public KeyView(HashMap map)
            {
                this.map = map;
            }

            public int size() => map.size();

            public bool isEmpty() => map.isEmpty();

            /// <summary>
            /// Throws .NET's NotSupportedException, where Java's key set and values throw
            /// UnsupportedOperationException.
            /// </summary>
            public bool add(object o) => throw new System.NotSupportedException();

            public void clear() => map.clear();

            public bool contains(object o) => map.containsKey(o);

            public Iterator iterator() => new ListIterator(map.Keys());

            public bool remove(object o)
            {
                if (!map.containsKey(o))
                {
                    return false;
                }
                map.remove(o);
                return true;
            }

            public IEnumerator GetEnumerator() => map.Keys().GetEnumerator();
        }

        private sealed class ValueView : Collection, IEnumerable
        {
            private readonly HashMap map;

            public ValueView(HashMap map)
            {
                this.map = map;
            }

            private IEnumerable<object> Values() => map.keys.Select(k => map.entries[k]).ToList();

            public int size() => map.size();

            public bool isEmpty() => map.isEmpty();

            public bool add(object o) => throw new System.NotSupportedException();

            public void clear() => map.clear();

            public bool contains(object o) => Values().Contains(o);

            public Iterator iterator() => new ListIterator(Values());

            public bool remove(object o)
            {
                var key = map.keys.FirstOrDefault(k => Equals(map.entries[k], o));
                if (key == null)
                {
                    return false;
                }
                map.remove(key is NullKey ? null : key);
                return true;
            }

            public IEnumerator GetEnumerator() => Values().GetEnumerator();
        }

        internal sealed class SimpleEntry : Map.Entry
        {
            private readonly object key;
            private readonly object value;

            public SimpleEntry(object key, object value)
            {
                this.key = key;
                this.value = value;
            }

            public object getKey() => key;

            public object getValue() => value;
        }

        private sealed class NullKey
        {
            public static readonly NullKey Instance = new NullKey();
        }

        private sealed class NullSafeComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) => object.Equals(x, y);

            public int GetHashCode(object obj) => obj?.GetHashCode() ?? 0;
        }
    }

    public static class Collections
    {
        /// <summary>
        /// Returns a new list that can be changed, where Java returns one shared empty list whose
        /// add throws UnsupportedOperationException.
        /// </summary>
        public static List emptyList() => new ArrayList();
    }

    public abstract class TimeZone
    {
        public abstract string getID();

        public static TimeZone getTimeZone(string id)
        {
            // An identifier missing from the tz database gives a zone named UTC here, where Java
            // gives GMT; custom identifiers such as GMT+05:00 are not parsed here and also fall
            // back to UTC.
            return new SystemTimeZone(id != null && NodaTime.DateTimeZoneProviders.Tzdb.Ids.Contains(id) ? id : "UTC");
        }

        public static string[] getAvailableIDs()
        {
            return NodaTime.DateTimeZoneProviders.Tzdb.Ids.Concat(new[] {"UTC"}).Distinct().ToArray();
        }

        public override bool Equals(object obj) => obj is TimeZone other && other.getID() == getID();

        public override int GetHashCode() => getID().GetHashCode();

        public override string ToString() => getID();

        private sealed class SystemTimeZone : TimeZone
        {
            private readonly string id;

            public SystemTimeZone(string id)
            {
                this.id = id;
            }

            public override string getID() => id;
        }
    }
}

namespace java.util.concurrent
{
    public interface Future
    {
        object get();
    }

    public class ExecutionException : System.Exception
    {
        public ExecutionException(System.Exception cause) : base(cause?.Message, cause)
        {
        }
    }

    namespace locks
    {
        public interface Lock
        {
        }
    }
}

namespace java.text
{
    public abstract class Format
    {
    }
}

namespace org.joda.time
{
    public sealed class DateTime
    {
        private readonly long millis;

        public DateTime(long millis)
        {
            this.millis = millis;
        }

        public long getMillis() => millis;

        /// <summary>
        /// Prints the time in UTC with seven fractional digits, where Joda-Time prints it in the
        /// default zone with milliseconds.
        /// </summary>
        public override string ToString() => System.DateTimeOffset.FromUnixTimeMilliseconds(millis).ToString("o");
    }
}
