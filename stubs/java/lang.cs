// Stand-in for the Java runtime's java.lang types that the program calls (boxed primitives,
// StringBuilder, exceptions), written over .NET types.
namespace java.lang
{
    public sealed class Boolean
    {
        public static readonly Boolean TRUE = new Boolean(true);
        public static readonly Boolean FALSE = new Boolean(false);

        private readonly bool value;

        private Boolean(bool value)
        {
            this.value = value;
        }

        public static Boolean valueOf(bool b) => b ? TRUE : FALSE;

        public bool booleanValue() => value;

        public override bool Equals(object obj) => obj is Boolean other && other.value == value;

        public override int GetHashCode() => value.GetHashCode();

        public override string ToString() => value ? "true" : "false";
    }

    public sealed class Integer
    {
        private readonly int value;

        private Integer(int value)
        {
            this.value = value;
        }

        /// <summary>
        /// Each call makes a new object, where Java returns cached instances for -128 to 127, so
        /// equal small values never share a reference here.
        /// </summary>
        public static Integer valueOf(int i) => new Integer(i);

        public int intValue() => value;

        public override bool Equals(object obj) => obj is Integer other && other.value == value;

        public override int GetHashCode() => value;

        public override string ToString() => value.ToString();
    }

    public sealed class Long
    {
        private readonly long value;

        private Long(long value)
        {
            this.value = value;
        }

        public static Long valueOf(long l) => new Long(l);

        public long longValue() => value;

        public override bool Equals(object obj) => obj is Long other && other.value == value;

        public override int GetHashCode() => value.GetHashCode();

        public override string ToString() => value.ToString();
    }

    public sealed class StringBuilder
    {
        private readonly System.Text.StringBuilder builder = new System.Text.StringBuilder();

        public StringBuilder append(object o)
        {
            // A null argument appends nothing and a boxed bool appends True or False, where Java
            // appends null, true and false.
            builder.Append(o);
            return this;
        }

        public int length() => builder.Length;

        public override string ToString() => builder.ToString();
    }

    public class InterruptedException : System.Exception
    {
    }

    public abstract class Enum<T> where T : Enum<T>
    {
        private static readonly System.Collections.Generic.List<T> All = new System.Collections.Generic.List<T>();

        private readonly string identifier;

        protected Enum(string identifier)
        {
            this.identifier = identifier;
            All.Add((T) this);
        }

        public string name() => identifier;

        public static T[] values()
        {
            // A static method of this base does not make the constants of T: make them first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
            return All.ToArray();
        }

        public override string ToString() => identifier;
    }
}
