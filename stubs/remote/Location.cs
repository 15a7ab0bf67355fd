// Stand-in for the storage library's region feature (ch.cyberduck.core.features.Location).
namespace ch.cyberduck.core.features
{
    /// <summary>
    /// Gives a file's region as a Name, compared and hashed by its identifier.
    /// </summary>
    public interface Location
    {
        Location.Name getLocation(Path file);

        public class Name
        {
            private readonly string identifier;

            public Name(string identifier)
            {
                this.identifier = identifier;
            }

            public string getIdentifier() => identifier;

            public override bool Equals(object obj) => obj is Name other && other.identifier == identifier;

            public override int GetHashCode() => identifier?.GetHashCode() ?? 0;

            public override string ToString() => identifier;
        }
    }
}
