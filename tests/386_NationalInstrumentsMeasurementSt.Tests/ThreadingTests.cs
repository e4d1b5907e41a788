/*
 * Checks that CallbackManager delivers each handler through the SynchronizationContext that was
 * current when it was added, and that MultiKeyDictionary stores values under a pair of keys.
 * RecordingContext counts Send and Post calls and runs the callback at once on the calling thread,
 * so tests stay synchronous and can assert right after raising. Register swaps in a context only
 * around AddEventHandler and restores the previous one in a finally block, so the context is
 * captured at registration while later raises run under the test thread's own context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using NationalInstruments.MeasurementStudio.Collections;
using NationalInstruments.MeasurementStudio.Threading;
using Xunit;

namespace NationalInstruments.MeasurementStudio.Tests
{
    /// <summary>
    /// A context that records what is sent or posted to it and runs it at once.
    /// </summary>
    internal sealed class RecordingContext : SynchronizationContext
    {
        /// <summary>
        /// The counts let a test tell a synchronous raise, which goes through Send, from an
        /// asynchronous one, which goes through Post.
        /// </summary>
        public int Sent;
        public int Posted;

        public override void Send(SendOrPostCallback d, object state)
        {
            Sent++;
            d(state);
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Posted++;
            d(state);
        }
    }

    public class CallbackManagerTests
    {
        /// <summary>
        /// The key object naming the event; handlers are stored and raised per key.
        /// </summary>
        private static readonly object Changed = new object();

        private static void Register(CallbackManager manager, SynchronizationContext context, Delegate handler)
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                manager.AddEventHandler(Changed, handler);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void AHandlerRunsThroughTheContextItWasAddedFrom()
        {
            var manager = new CallbackManager();
            var context = new RecordingContext();
            var senders = new List<object>();
            Register(manager, context, new EventHandler((sender, e) => senders.Add(sender)));

            manager.RaiseEvent(Changed, "raiser", EventArgs.Empty);
            manager.RaiseEventAsync(Changed, "async raiser", EventArgs.Empty);

            // Both raises reached the handler in order, one through Send and one through Post, as
            // the counts show.
            Assert.Equal(new object[] { "raiser", "async raiser" }, senders);
            Assert.Equal(1, context.Sent);
            Assert.Equal(1, context.Posted);
        }

        [Fact]
        public void WithoutSynchronizationTheHandlerRunsOnTheRaisingThread()
        {
            // With SynchronizeCallbacks off, the captured context is bypassed, so Sent stays 0 and
            // the handler adds ProgressPercentage 5 directly.
            var manager = new CallbackManager { SynchronizeCallbacks = false };
            var context = new RecordingContext();
            int calls = 0;
            Register(manager, context, new EventHandler<ProgressChangedEventArgs>((sender, e) => calls += e.ProgressPercentage));

            manager.RaiseGenericEvent(Changed, this, new ProgressChangedEventArgs(5, null));

            Assert.Equal(5, calls);
            Assert.Equal(0, context.Sent);
        }

        [Fact]
        public void AThrowingHandlerDoesNotStopTheOthers()
        {
            var manager = new CallbackManager();
            bool secondRan = false;
            // The first handler throws, but the raise must not stop or remove it, so the second
            // handler still runs and both stay registered.
            manager.AddEventHandler(Changed, new EventHandler((sender, e) => { throw new InvalidOperationException(); }));
            manager.AddEventHandler(Changed, new EventHandler((sender, e) => secondRan = true));

            manager.RaiseEvent(Changed, this, EventArgs.Empty);

            Assert.True(secondRan);
            Assert.Equal(2, manager.GetHandlerCount(Changed));
        }

        [Fact]
        public void AHandlerAddedTwiceStaysUntilRemovedTwice()
        {
            var manager = new CallbackManager();
            int calls = 0;
            EventHandler handler = (sender, e) => calls++;
            // The same delegate added twice is registered twice: after one removal the raise calls
            // it once, and after the second removal none remain, so calls ends at 1.
            manager.AddEventHandler(Changed, handler);
            manager.AddEventHandler(Changed, handler);

            manager.RemoveEventHandler(Changed, handler);
            manager.RaiseEvent(Changed, this, EventArgs.Empty);
            manager.RemoveEventHandler(Changed, handler);
            manager.RaiseEvent(Changed, this, EventArgs.Empty);

            Assert.Equal(1, calls);
            Assert.Equal(0, manager.GetHandlerCount(Changed));
        }

        [Fact]
        public void AGenericEventIsSentToTheOperationsContext()
        {
            var context = new RecordingContext();
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            AsyncOperation operation;
            try
            {
                // CreateOperation captures the current context, here the recording one; the
                // previous context is restored right after, so only the operation holds the
                // recording one.
                operation = AsyncOperationManager.CreateOperation(null);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            var received = new List<int>();

            // The static overload sends the callback to the operation's context, so Sent becomes 1
            // and the handler receives 7.
            CallbackManager.RaiseGenericEvent<ProgressChangedEventArgs>(operation, e => received.Add(e.ProgressPercentage), new ProgressChangedEventArgs(7, null));

            Assert.Equal(new[] { 7 }, received);
            Assert.Equal(1, context.Sent);
            operation.OperationCompleted();
        }
    }

    public class MultiKeyDictionaryTests
    {
        [Fact]
        public void PairsAreFoundByBothKeysAndRemovedOneByOne()
        {
            var map = new MultiKeyDictionary<string, int, string>();
            map.Add("a", 1, "a1");
            // Setting through the indexer adds a new pair or replaces an existing one, whereas Add
            // throws ArgumentException for a pair already present.
            map["a", 2] = "a2";
            map["a", 2] = "a2 again";

            string value;
            Assert.True(map.TryGetValue("a", 2, out value));
            Assert.Equal("a2 again", value);
            // A failed lookup sets the out value to the default, which is null for string.
            Assert.False(map.TryGetValue("b", 1, out value));
            Assert.Null(value);
            Assert.Throws<ArgumentException>(() => map.Add("a", 1, "duplicate"));

            // Removing one pair leaves the other pair that shares its first key.
            map.Remove("a", 1);
            Assert.False(map.ContainsKey("a", 1));
            Assert.True(map.ContainsKey("a", 2));
            map.Remove("a", 2);
            // Reading a removed pair through the indexer throws KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => map["a", 2]);
        }
    }
}
