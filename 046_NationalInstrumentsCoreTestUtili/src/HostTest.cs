using Microsoft.VisualStudio.TestTools.UnitTesting;
using NationalInstruments.Composition;
using System.ComponentModel.Composition;
using System.Windows.Threading;

namespace NationalInstruments.Core.TestUtilities
{
    /// <summary>
    /// Unit test base that tests requiring an active ICompositionHost (eg Dispatchers, preferencing) extend.
    /// </summary>
    public abstract class HostTest : TestBase
    {
        /// <summary>
        /// Gets the composition host for the test
        /// </summary>
        public ICompositionHost Host { get; private set; }

        /// <summary>
        /// Gets the dispatcher for the test
        /// </summary>
        public Dispatcher Dispatcher
        {
            // Needs Host: throws if CreateCompositionHost returned null or the host was cleaned
            // up.
            get { return Host.Dispatcher; }
        }

        protected override void OnTestInitialize()
        {
            base.OnTestInitialize();

            // May be null; then no imports are satisfied and members that use Host cannot be used.
            Host = CreateCompositionHost();
            // Fills the test's own [Import] members from the host's container.
            if (Host != null)
                Host.CompositionContainer.SatisfyImportsOnce(this);
        }

        protected override void OnTestCleanup()
        {
            base.OnTestCleanup();
            CleanupHost();
        }

        /// <summary>
        /// Can be called more than once; Host is cleared after the first dispose.
        /// </summary>
        protected void CleanupHost()
        {
            if (Host != null)
            {
                Host.Dispose();
                Host = null;
            }
        }

        /// <summary>
        /// Creates the ICompositionHost to use for the test
        /// </summary>
        /// <returns>Instance of the ICompositionHost to use</returns>
        protected abstract ICompositionHost CreateCompositionHost();
    }
}
