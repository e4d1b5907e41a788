using NationalInstruments.MocCommon;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel class that represents SplitNumber.
    /// </summary>
    public sealed class SplitNumberViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SplitNumberViewModel"/> class.
        /// </summary>
        /// <param name="element">Split Number Node to associate with the ViewModel.</param>
        public SplitNumberViewModel(SplitNumber element)
            : base(element)
        {

        }

        #region ElementViewModel
        /// <summary>
        /// Gets the ResourceUri for the foreground visual.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // A new ResourceUri is built on each read, with the image path resolved against the
            // MocCommonResource assembly.
            get { return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/SplitNumber"); }
        }
        #endregion
    }
}
