using System.Collections.Generic;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    /// <summary>
    /// Encapsulation of SCT values with physical units.
    /// </summary>
    public class PhysicalValue
    {
        #region Private Fields

        /// <summary>
        /// Ranges are kept per unit, so changing Units selects a different stored range rather than
        /// converting one.
        /// </summary>
        private readonly IDictionary<Units, Range<double>> valueRanges = new Dictionary<Units, Range<double>>();
    
        #endregion
    
        #region Constructors
        /// <summary>
        /// Create a PhysicalValue that has a certain current value and a valid unit.
        /// </summary>
        /// <param name="currentValue">A double value reprenting the current value(initial value)</param>
        /// <param name="units"> The units of the value</param>
        public PhysicalValue(double currentValue, Units units)
        {
            Value = currentValue;
            Units = units;
            HasValue = true;
        }

        /// <summary>
        /// Create a PhysicalValue that has a certain current value, a valid unit and a valid range in that unit.
        /// </summary>
        /// <param name="initialValue">A double value reprenting the current value(initial value)</param>
        /// <param name="range"> The float value range corresponding to selected value units</param>
        /// <param name="units"> The units of the value</param>
        public PhysicalValue(double initialValue, Range<double> range, Units units) : this(initialValue, units)
        {
            // Only the given unit gets a range here; other units stay unset until they are read or
            // set.
            valueRanges[units] = range;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Current Value
        /// </summary>
        public double Value
        {
            get;
            set;
        }

        /// <summary>
        /// Units
        /// </summary>
        public Units Units
        {
            get;
            set;
        }

        /// <summary>
        /// Specify if the PhysicalValue has value or not
        /// </summary>
        public bool HasValue
        {
            get;
            set;
        }
        #endregion

        #region operations
        /// <summary>
        /// Do a deep copy from another PhysicalValue to this one
        /// </summary>
        /// <param name="physicalValue">The PhysicalValue to copy</param>
        public void DeepCopy(PhysicalValue physicalValue)
        {
            // Clearing first means ranges for units that the source lacks are dropped. This object
            // keeps its own dictionary and only the entries are taken from the source.
            valueRanges.Clear();
            physicalValue.valueRanges.ForEach(valueRanges.Add);

            Value = physicalValue.Value;
            HasValue = physicalValue.HasValue;
            Units = physicalValue.Units;
        }

        /// <summary>
        /// Get current Range of a value
        /// </summary>
        public Range<double> GetRange(Units units)
        {
            if (!valueRanges.ContainsKey(units))
            {
                // A unit with no range gets negative to positive infinity. That range is stored,
                // so later reads return the same instance until SetRange replaces it.
                valueRanges[units] = new Range<double>(double.NegativeInfinity, double.PositiveInfinity);
            }
            return valueRanges[units];
        }

        /// <summary>
        /// Get current Range of a value
        /// </summary>
        public Range<double> GetRange()
        {
            // Uses whatever Units holds at call time, so changing Units first changes which range
            // comes back.
            return GetRange(Units);
        }

        /// <summary>
        /// Set range of a value
        /// </summary>
        /// <param name="range">The range double type</param>
        public void SetRange(Range<double> range, Units units)
        {
            valueRanges[units] = range;
        }

        /// <summary>
        /// Set range of a value
        /// </summary>
        /// <param name="range">The range double type</param>
        public void SetRange(Range<double> range)
        {
            SetRange(range, Units);
        }
        #endregion
    }


}
