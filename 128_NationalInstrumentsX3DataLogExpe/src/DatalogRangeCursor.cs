using System;
using System.Collections.Generic;
using NationalInstruments.X3.Localization;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.X3.Model;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.Shared;
using VirtualMachine.TextCompiler;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// This class represents the model content for the analysis range cursor object.  
    /// </summary>
    public class DatalogRangeCursor : DatalogGraphChild
    {
        /// <summary>
        /// The name of the property <see cref="RelativeHorizontalRange"/>.
        /// </summary>
        public const string RelativeHorizontalRangePropertyName = "RelativeHorizontalRange";
        
        /// <summary>
        /// Starts as (NaN, NaN) from the constructor until a range is initialized or set; Item1 is
        /// the minimum and Item2 the maximum.
        /// </summary>
        private Tuple<double, double> _relativeHorizontalRange;

        /// <summary>
        /// Curve fits
        /// </summary>
        public Dictionary<string, DatalogCurveFit> CurveFits { get; set; }

        /// <summary>
        /// Horizontal minimum and maximum values of the range cursor, in relative time.
        /// </summary>
        public Tuple<double, double> RelativeHorizontalRange
        {
            get { return _relativeHorizontalRange; }
            set 
            {
                // Compares the two items rather than the tuple references, so assigning a new
                // tuple with equal bounds records no transaction. A NaN bound never compares
                // equal, so while the range is still (NaN, NaN) every assignment is recorded.
                if (value.Item1 != _relativeHorizontalRange.Item1 || value.Item2 != _relativeHorizontalRange.Item2)
                {
                    var oldValue = _relativeHorizontalRange;
                    _relativeHorizontalRange = value;
                    // The undo action writes the field directly, so undoing a range change does
                    // not run this setter again and does not reset IsNew.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        RelativeHorizontalRangePropertyName,
                        oldValue,
                        _relativeHorizontalRange,
                        (d, _) => _relativeHorizontalRange = d);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DatalogRangeCursor"/>.
        /// </summary>
        public DatalogRangeCursor() : base(1, 0.4)
        {
            GraphChildType = DatalogGraphChildType.RangeCursor;
            Title = Datalogging.SectionAnalysisTitleText;
            CurveFits = new Dictionary<string, DatalogCurveFit>();
            _relativeHorizontalRange = new Tuple<double, double>(double.NaN, double.NaN);
        }

        /// <summary>
        /// Initialize the range of the Analysis Range Cursor
        /// </summary>
        /// <param name="minimum"></param>
        /// <param name="maximum"></param>
        public void InitializeRelativeHorizontalRange(double minimum, double maximum)
        {
            // Writes the field directly with no transaction and no change of IsNew, so the initial
            // range cannot be undone and the cursor still counts as new.
            _relativeHorizontalRange = new Tuple<double, double>(minimum, maximum);
        }

        /// <summary>
        /// Modifies the range of the Analysis Range Cursor
        /// </summary>
        /// <param name="minimum"></param>
        /// <param name="maximum"></param>
        public void SetRelativeHorizontalRange(double minimum, double maximum)
        {
            // Goes through the property so the change is recorded as an undoable transaction, then
            // marks the cursor as no longer new.
            RelativeHorizontalRange = new Tuple<double, double>(minimum, maximum);
            IsNew = false;
        }
    }
}
