using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    #region WaitOnOccurrenceViewModel
    /// <summary>
    /// WaitOnOccurrenceViewModel is for creating the Wait On Occurrence, and handling UI related to it.
    /// </summary>
    public sealed class WaitOnOccurrenceViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="WaitOnOccurrenceViewModel"/> class.
        /// </summary>
        /// <param name="element">The model to be wrapped by the view model.</param>
        public WaitOnOccurrenceViewModel(WaitOnOccurrence element)
            : base(element)
        {
        }

        /// <summary>
        /// Returns a URI that points to an internal VIModel node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The path is resolved in the VIModelResources assembly, not in the assembly holding
            // this view model.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/WaitOnOccurrence"); }
        }
    }
    #endregion
}
