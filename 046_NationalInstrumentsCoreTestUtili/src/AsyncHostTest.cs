using System.Windows.Threading;
using NationalInstruments.Composition;

namespace NationalInstruments.Core.TestUtilities
{
    /// <summary>
    /// Provides a scaffolding class for tests that need to pause in the middle of
    /// execution.
    /// </summary>
    public abstract class AsyncHostTest : AsyncTest
    {
        /// <summary>
        /// Gets teh composition host for this test.
        /// </summary>
        public ICompositionHost Host { get; protected set;} 

        /// <summary>
        /// Gets the <see cref="Dispatcher"/> for this test host.
        /// </summary>
        public Dispatcher Dispatcher
        {
            get { return Host.Dispatcher; }
        }

        /// <summary>
        /// Override to customize the test host.
        /// </summary>
        protected abstract ICompositionHost CreateCompositionHost();

        /// <summary>
        /// Called when the test has completed.
        /// </summary>
        /// <remarks>
        /// An override must call the base's TestComplete() method.
        /// </remarks>
        public override void TestComplete()
        {
            // The base completion runs first so failure and leak checks finish before the host is
            // disposed.
            base.TestComplete();
            CleanupHost();
        }

        /// <summary>
        /// Inherited. See base's method for documentation.
        /// </summary>
        protected override void Run()
        {
            // The host is created before the base setup so the test environment can use it.
            Host = CreateCompositionHost();

            base.Run();
        }

        /// <summary>
        /// Destroys the <see cref="Host"/>.
        /// </summary>
        public void CleanupHost()
        {
            // Safe to call repeatedly; the second call finds Host null and does nothing.
            if (Host != null)
            {
                Host.Dispose();
                Host = null;
            }
        }
    }
}
