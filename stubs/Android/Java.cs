// Stand-in for Java.Lang of Xamarin.Android: the base object with the tag conversions the app uses.
namespace Java.Lang
{
    /// <summary>
    /// Wraps ints and strings in Java.Lang.Object subclasses for the app's conversions; Dispose
    /// does nothing here, whereas Xamarin's releases the Java peer.
    /// </summary>
    public class Object
    {
        internal virtual object Value => this;

        public static implicit operator Object(int value) => new Boxed(value);
        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static explicit operator int(Object value) => value.Value is int i ? i : int.Parse(value.ToString());
        public static explicit operator string(Object value) => value?.ToString();

        public virtual void Dispose() { }
    }

    sealed class Boxed : Object
    {
        readonly object value;
        public Boxed(object value) { this.value = value; }
        internal override object Value => value;
        public override string ToString() => value.ToString();
        public override bool Equals(object obj) => obj is Boxed b && Equals(b.value, value);
        public override int GetHashCode() => value.GetHashCode();
    }

    public interface ICharSequence { }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value; }
        internal override object Value => value;
        public override string ToString() => value;
        public override bool Equals(object obj) => obj is String s && s.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }

    public class RuntimeException : System.Exception
    {
        public RuntimeException(string message) : base(message) { }
    }
}
