using System.Collections.Generic;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.Design
{
    /// <summary>
    /// Handles setting and getting the array rank dimension on an array viewer model
    /// </summary>
    public class ArrayRankDataModel : UIModelPropertySymbolDataModel
    {
        /// <summary>
        /// Constructs an ArrayRankDataModel
        /// </summary>
        /// <param name="models">models that the data model governs</param>
        public ArrayRankDataModel(IEnumerable<ArrayViewerModel> models)
            : base(models, ArrayViewerModel.DimensionsSymbol)
        {
        }

        /// <inheritdoc/>
        protected override void SetValueOnOneElement(Element model, object value)
        {
            var viewerModel = model as ArrayViewerModel;
            if (viewerModel != null)
            {
               // Only the rank is set here; rows, columns and orientation are not adjusted.
               viewerModel.Dimensions = (int)value;
            }
        }
    }
}
