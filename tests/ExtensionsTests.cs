/*
 * Tests small extension methods on sequences, objects and ManualResetEventSlim. An endless
 * generator shows that HasMoreThan stops early instead of reading the whole sequence.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.iterate.mountainduck.windows.Extensions;
using Xunit;

namespace Tests
{
    public class ExtensionsTests
    {
        /// <summary>
        /// Never finishes, so any method that enumerated it fully would hang the test.
        /// </summary>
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
            // Two items are not more than two, so the limit itself does not count.
            Assert.False(new[] { 1, 2 }.HasMoreThan(2));
        }

        [Fact]
        public void SingleOrDefaultNoThrowGivesDefaultUnlessThereIsExactlyOne()
        {
            Assert.Equal("one", new[] { "one" }.SingleOrDefaultNoThrow());
            // Two items give null here, where Enumerable.SingleOrDefault would throw.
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

        [Fact]
        public void ASlimEventLockLetsOneCallerInAtATime()
        {
            // Starts signalled. Four threads each enter Lock 200000 times; inside counts the
            // callers currently in the block, and overlapped turns true if any increment finds
            // another caller already there.
            var gate = new ManualResetEventSlim(true);
            var inside = 0;
            var overlapped = false;
            var callers = Enumerable.Range(0, 4).Select(_ => new Thread(() =>
            {
                for (var i = 0; i < 200000; i++)
                {
                    using (gate.Lock())
                    {
                        overlapped |= Interlocked.Increment(ref inside) > 1;
                        Interlocked.Decrement(ref inside);
                    }
                }
            })).ToList();
            callers.ForEach(t => t.Start());
            callers.ForEach(t => t.Join());

            Assert.False(overlapped);
        }
    }
}
