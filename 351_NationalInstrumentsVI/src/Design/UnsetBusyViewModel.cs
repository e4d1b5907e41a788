using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for <see cref="UnsetBusy"/> VI control.
    /// </summary>
    public class UnsetBusyViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="UnsetBusyViewModel"/> class.
        /// </summary>
        /// <param name="node">UnsetBusy <see cref="Node"/>.</param>
        public UnsetBusyViewModel(UnsetBusy node) : base(node)
        {
        }

        /// <summary>
        /// Gets a resource uri for node icon.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(this, @"Design/Resources/UnsetBusy");
    }
}
