using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary> The JoinNumbers NodeViewModel. </summary>
    public sealed class JoinNumbersViewModel : NodeViewModel
    {
        /// <summary> Initializes a new instance of the JoinNumbersViewModel class. </summary>
        ///
        /// <param name="element"> The element. </param>
        public JoinNumbersViewModel(JoinNumbers element)
            : base(element)
        {
        }

        #region Overridden Methods

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            // The icon is loaded from the shared MocCommon resources, not from this assembly.
            get { return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/JoinNumbers"); }
        }
        #endregion
    }
}
