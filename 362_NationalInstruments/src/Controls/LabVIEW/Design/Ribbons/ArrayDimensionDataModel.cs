using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Ribbon group for Array specific controls
    /// </summary>
    public class ArrayDimensionDataModel : PropertyIdentifierDataModel
    {
        Orientation _orientation;

        /// <summary>
        /// Ctor
        /// </summary>
        public ArrayDimensionDataModel(IEnumerable<ArrayViewerProxy> models, Orientation orientation) : base(models.Cast<XamlElement>(), 
               //assumes orientation as a vertical array
               orientation == Orientation.Vertical ? _visibleRowsIdentifier : _visibleColumnsIdentifier)
        {
            _orientation = orientation;
        }

        /// <summary>
        /// <see cref="PropertyIdentifierDataModel.SetValueOnOneElement"/>
        /// </summary>
        protected override void SetValueOnOneElement(XamlElement model, object value)
        {
            model.SetValueProperty(Identifier, value);
            // The rank and orientation checks run after the new count is written, so they see the
            // updated model.
            if(ShouldChangeOrientation(model, _orientation, (int)value))
            {
                if(_orientation == Orientation.Vertical)
                {
                    // Turning a one-dimensional array vertical leaves a single visible column; the
                    // horizontal case leaves a single row.
                    model.SetValueProperty(_visibleColumnsIdentifier, 1);
                }
                else
                {
                    model.SetValueProperty(_visibleRowsIdentifier, 1);
                }
                // Orientation is written last, after the other dimension has been collapsed to 1.
                model.SetValueProperty(_orientationIdentifier, _orientation);
            }
        }
        
        private static bool ShouldChangeOrientation(XamlElement model, Orientation orientation, int numRowsOrColumns)
        {
            //if we re-orient from 1 to something else, then everything gets all borked until our requested value is applied...
            if(numRowsOrColumns == 1)
            {
                // A count of 1 never re-orients, because flipping while the value is 1 leaves the
                // viewer in a bad state until the requested value is applied.
                return false;
            }
            //if rank is 2 (or anything greater) the orientation is irrelevant
            var arrayRank = (int)model.GetValueProperty(_arrayRankIdentifier);
            // For rank 2 or higher, rows and columns are both live, so orientation is left alone.
            if(arrayRank > 1)
            {
                return false;
            }
            // Only a rank-1 viewer whose orientation differs from the edited dimension is flipped.
            // Setting 5 rows on a horizontal rank-1 array makes it vertical.
            var viewerOrientation = (Orientation)model.GetValueProperty(_orientationIdentifier);
            //otherwise go ahead and change if we're changing orientation
            return (!orientation.Equals(viewerOrientation));
        }

        /// <summary>
        /// Property names are matched as plain strings against the model.
        /// </summary>
        private static readonly PropertyIdentifier _visibleRowsIdentifier = new PropertyIdentifier("VisibleRows");
        private static readonly PropertyIdentifier _visibleColumnsIdentifier = new PropertyIdentifier("VisibleColumns");
        private static readonly PropertyIdentifier _orientationIdentifier = new PropertyIdentifier("Orientation");
        private static readonly PropertyIdentifier _arrayRankIdentifier = new PropertyIdentifier("ArrayRank");
    }
}
