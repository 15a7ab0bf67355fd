/*
 * Tests the wrappers that present Java collections as .NET collections. List edits must write
 * through to the wrapped java.util list, the map and set must handle removal and duplicates as
 * shown, and the derived collection must project, filter and sort its source.
 */
using System.Linq;
using ch.iterate.mountainduck.windows.Interop;
using Xunit;

namespace Tests
{
    public class InteropTests
    {
        [Fact]
        public void JavaListTellsRemovingAnItemFromRemovingAtAnIndex()
        {
            var list = new JavaList<int> { 7, 0, 5 };

            // With int items, Remove(0) removes the value 0 and not the item at index 0; RemoveAt
            // is the call by index. 7,0,5 becomes 7,5 and then 5.
            Assert.True(list.Remove(0));
            Assert.Equal(new[] { 7, 5 }, list.ToArray());

            list.RemoveAt(0);
            Assert.Equal(new[] { 5 }, list.ToArray());
        }

        [Fact]
        public void JavaListWritesThroughToItsSource()
        {
            var source = new java.util.ArrayList();
            // The initializer adds go straight into source, so after the insert and the indexer
            // set source holds a, b, d.
            var list = new JavaList<string>(source) { "a", "c" };

            list.Insert(1, "b");
            list[2] = "d";

            Assert.Equal(3, source.size());
            Assert.Equal("b", source.get(1));
            Assert.Equal("d", source.get(2));
            Assert.Equal(1, list.IndexOf("b"));
        }

        [Fact]
        public void JavaMapRemovesAPairOnlyWhenTheValueMatches()
        {
            var map = new JavaMap<string, string>(new java.util.HashMap()) { { "Content-Type", "text/plain" } };

            // This Remove deletes the key only when the stored value equals the given one; a
            // different value leaves the pair in place.
            Assert.False(map.Remove("Content-Type", "text/html"));
            Assert.True(map.TryGetValue("Content-Type", out var value));
            Assert.Equal("text/plain", value);
            Assert.True(map.Remove("Content-Type", "text/plain"));
            Assert.False(map.ContainsKey("Content-Type"));
            Assert.Empty(map.Keys);
        }

        [Fact]
        public void JavaSetAddsEachItemOnce()
        {
            var set = new JavaSet<string> { "eu-west-1", "eu-west-1", "us-east-1" };

            Assert.Equal(2, set.Count);
            Assert.Contains("us-east-1", set);
        }

        [Fact]
        public void DerivedCollectionFiltersSortsAndKeepsTheDerivedItems()
        {
            var source = new JavaList<string> { "gamma", "alpha", "beta" };
            // The arguments are the source, a projection to upper case and a sort key taken from
            // the source item. The filter drops beta, the rest sort as alpha, gamma, giving ALPHA,
            // GAMMA.
            var derived = new DerivedCyberduckCollection<string, string>(source, x => x.ToUpperInvariant(), x => x)
            {
                Filter = x => x != "beta"
            };

            Assert.Equal(new[] { "ALPHA", "GAMMA" }, derived.ToArray());
            Assert.Equal(2, derived.Count);
            // Find tests source items and returns the derived item, the same instance the
            // collection enumerates, or null for an item the filter drops.
            Assert.Same(derived.Find(x => x == "gamma"), derived.Last());
            Assert.Null(derived.Find(x => x == "beta"));
        }
    }
}
