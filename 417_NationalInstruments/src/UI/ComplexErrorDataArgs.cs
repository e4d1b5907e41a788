using System;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Holds the complex double data from which the error range of a point on the waveform is calculated.
    /// </summary>
    [Serializable]
    public class ComplexErrorDataArgs
    {
        /// <summary>
        /// Both fields are readonly, so the data type and array reference stay fixed once the
        /// arguments are built.
        /// </summary>
        private readonly ComplexDataType _primaryErrorDataType;
        private readonly ComplexDouble[] _complexData;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexErrorDataArgs"/> class specifying the data to the return from get error methods.
        /// </summary>
        /// <param name="primaryErrorDataType"> Primary error data type used to get error values</param>
        /// <param name="complexData">Complex data used for error calculations</param>
        public ComplexErrorDataArgs(ComplexDataType primaryErrorDataType, ComplexDouble[] complexData)
        {
            // A cast such as (ComplexDataType)99 compiles but names no member, so it is refused
            // here before any error value is computed from it.
            if (!Enum.IsDefined(typeof(ComplexDataType), primaryErrorDataType))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException("primaryErrorDataType", (int)primaryErrorDataType, typeof(ComplexDataType));
            }
            // Null is refused but an empty array is accepted, leaving any length checks to the
            // code that computes the error range.
            if (complexData == null)
            {
                throw new ArgumentNullException("complexData");
            }
            _primaryErrorDataType = primaryErrorDataType;
            // The array is kept by reference rather than copied, so later changes to its elements
            // remain visible through GetComplexData.
            _complexData = complexData;
        }

        /// <summary>
        /// Gets the error data type based on which the minimum and maximum double error data points are calculated
        /// </summary>
        public ComplexDataType PrimaryErrorDataType
        {
            get { return _primaryErrorDataType; }
        }

        /// <summary>
        /// Returns the complex double data array from which the range of double data is being calculated
        /// </summary>
        /// <returns> complex double data array</returns>
        public ComplexDouble[] GetComplexData()
        {
            return _complexData;
        }
    }
}
