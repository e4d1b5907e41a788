using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.Design
{
    /// <summary>
    /// Data model responsible for getting and setting the array rows and columns dimensions on array viewer models
    /// </summary>
    public class ArrayDimensionDataModel : UIModelPropertySymbolDataModel
    {
        private SMOrientation _orientation;

        /// <summary>
        /// Constructs a ArrayDimensionDataModel
        /// </summary>
        /// <param name="models">models that the data model governs</param>
        /// <param name="orientation">orientation that the dimension data model cares about</param>
        public ArrayDimensionDataModel(IEnumerable<ArrayViewerModel> models, SMOrientation orientation)
            : base(models, orientation == SMOrientation.Vertical ? ArrayViewerModel.RowsSymbol : ArrayViewerModel.ColumnsSymbol)
        {
            _orientation = orientation;
        }

        /// <inheritdoc/>
        protected override void SetValueOnOneElement(Element model, object value)
        {
            var viewerModel = model as ArrayViewerModel;
            if (viewerModel != null)
            {
                // Decided before any assignment, because it reads the current Dimensions and
                // Orientation.
                bool shouldChangeOrientation = ShouldChangeOrientation(viewerModel, _orientation, (int)value);
                if (_orientation == SMOrientation.Horizontal)
                {
                    viewerModel.Columns = (int)value;
                    if (shouldChangeOrientation)
                    {
                        // When a one-dimensional array flips orientation, the other axis is reset
                        // to 1; for example, setting 5 columns on a vertical array gives 1 row by
                        // 5 columns, arranged horizontally.
                        viewerModel.Rows = 1;
                    }
                }
                else
                {
                    viewerModel.Rows = (int)value;
                    if (shouldChangeOrientation)
                    {
                        viewerModel.Columns = 1;
                    }
                }
                if (shouldChangeOrientation)
                {
                    viewerModel.Orientation = _orientation;
                }
            }
        }

        private static bool ShouldChangeOrientation(ArrayViewerModel arrayModel, SMOrientation orientation, int numRowsOrColumns)
        {
            // A count of 1 fits either orientation, so no flip is needed.
            if (numRowsOrColumns == 1)
            {
                // A single row or column keeps the current orientation
                // (i.e. a 1x5 array still has 5 columns)
                return false;
            }
            // Arrays with two or more dimensions show both rows and columns, so orientation is
            // left unchanged.
            if (arrayModel.Dimensions > 1)
            {
                //Preserve the current orientation if changing the dimensions won't change it
                return false;
            }
            return orientation != arrayModel.Orientation;
        }
       
    }
}
