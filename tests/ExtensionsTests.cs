using System.Collections.Generic;
using ch.iterate.mountainduck.windows.Extensions;
using Xunit;

namespace Tests
{
    public class ExtensionsTests
    {
        private static IEnumerable<int> Endless()
        {
            for (var i = 0; ; i++)
            {
                yield return i;
            }
        }

        [Fact]
        public void HasMoreThanStopsAfterTheLimit()
        {
            Assert.True(Endless().HasMoreThan(3));
            Assert.False(new[] { 1, 2 }.HasMoreThan(2));
        }

        [Fact]
        public void SingleOrDefaultNoThrowGivesDefaultUnlessThereIsExactlyOne()
        {
            Assert.Equal("one", new[] { "one" }.SingleOrDefaultNoThrow());
            Assert.Null(new[] { "one", "two" }.SingleOrDefaultNoThrow());
            Assert.Null(new string[0].SingleOrDefaultNoThrow());
        }

        [Fact]
        public void AsCastsOrThrows()
        {
            object text = "text";

            Assert.Equal("text", text.As<string>());
            Assert.Throws<System.InvalidCastException>(() => text.As<System.Uri>());
        }
    }
}
