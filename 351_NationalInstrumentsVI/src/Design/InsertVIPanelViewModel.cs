using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary> Design specifications for InsertVIPanel. </summary>
    public class InsertVIPanelViewModel : NodeViewModel
    {
        /// <summary> Initializes a new instance of the NationalInstruments.VI.Design.InsertVIPanelViewModel
        ///           class with the specified node. </summary>
        public InsertVIPanelViewModel(InsertVIPanel node)
            : base(node)
        {
        }

        #region Properties

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri => new ResourceUri(this, "Design/Resources/InsertVIPanel");
        #endregion
    }
}
