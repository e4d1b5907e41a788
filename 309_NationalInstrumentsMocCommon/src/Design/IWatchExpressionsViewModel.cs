using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines the members to be implemented by watch expressions view model.
    /// </summary>
    public interface IWatchExpressionsViewModel
    {
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        void Initialize(ICompositionHost host, DocumentEditSite editSite);

        /// <summary>
        /// Binds the to view.
        /// </summary>
        /// <param name="view">The view.</param>
        void BindToView(PlatformVisual view);

        /// <summary>
        /// Gets a value indicating whether this instance is initialized.
        /// </summary>
        bool Initialized { get; }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        void Cleanup();
    }
}
