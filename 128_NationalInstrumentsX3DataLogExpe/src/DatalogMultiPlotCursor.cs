using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Represents a point or range analysis tool instance.
    /// </summary>
    public class DatalogMultiPlotCursor : DatalogGraphChild
    {
        public const string RelativePositionPropertyName = "RelativePosition";

        /// <summary>
        /// Private fields leveraged for read-only access internally to a property.
        /// Not visible publicly.
        /// </summary>
        private double _relativePosition;


        /// <summary>
        /// Initializes a new instance of the <see cref="DatalogMultiPlotCursor"/> class.
        /// </summary>
        public DatalogMultiPlotCursor() :
            base(1, 0.4)
        {
            this.GraphChildType = DatalogGraphChildType.MultiPlotCursor;
            Title = Datalogging.PointAnalysisTitleText;
            // The cursor starts at 0.5, the middle of the graph if the position runs from 0 to 1.
            _relativePosition = 0.5;
        }


        /// <summary>
        /// Gets or sets the relative position.
        /// </summary>
        /// <value>The relative position.</value>
        public double RelativePosition
        {
            get
            {
                return _relativePosition;
            }
            set
            {
                // Only real changes are enlisted, so setting the same value adds no undo entry.
                if (value != _relativePosition)
                {
                    var oldValue = _relativePosition;
                    _relativePosition = value;
                    TransactionRecruiter.EnlistPropertyItem(this, RelativePositionPropertyName, oldValue, _relativePosition, (double _conflicted, TransactionItemCallbackReason _reason) =>
                        {
                            // Undo and redo write the field directly, so no new transaction entry
                            // is enlisted.
                            _relativePosition = _conflicted;
                        });
                }
            }
        }
    }

}
