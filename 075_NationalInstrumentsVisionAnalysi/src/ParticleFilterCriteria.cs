using System;
using System.Drawing;
using NationalInstruments.Design;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Specifies a <see cref='MeasurementType'/> and the range that the measurement value should lie within.
	/// </summary>
    /// <seealso cref='NationalInstruments.Vision.Analysis.BinaryMorphology.Filter(NationalInstruments.Vision.Image,NationalInstruments.Vision.Analysis.ParticleFilterCriteria[],NationalInstruments.Vision.Analysis.ParticleFilterOptions)'/>
    /// <seealso cref='NationalInstruments.Vision.Analysis.BinaryMorphology.Filter(NationalInstruments.Vision.Image,NationalInstruments.Vision.Analysis.ParticleFilterCriteria[],NationalInstruments.Vision.Analysis.ParticleFilterOptions)'/>
    /// <seealso cref='NationalInstruments.Vision.Analysis.BinaryMorphology.Filter(NationalInstruments.Vision.Image,NationalInstruments.Vision.Analysis.ParticleFilterCriteria[],NationalInstruments.Vision.Analysis.ParticleFilterOptions,NationalInstruments.Vision.Analysis.ParticleReport[])'/>
    /// <seealso cref='NationalInstruments.Vision.Analysis.BinaryMorphology.Filter(NationalInstruments.Vision.Image,NationalInstruments.Vision.Analysis.ParticleFilterCriteria[],NationalInstruments.Vision.Analysis.ParticleFilterOptions,NationalInstruments.Vision.Analysis.ParticleReport[])'/>
    [Serializable]    
	public sealed class ParticleFilterCriteria : IEquatable<ParticleFilterCriteria>
	{
		/// <summary>
		/// Every constructor chains to the four-argument one. The shorter overloads supply
		/// Calibrated false and RangeType.InsideRange, so new ParticleFilterCriteria(p, r) filters
		/// for values inside r, in pixel units.
		/// </summary>
		private MeasurementType _parameter;
		private Range _range;
		private bool _calibrated;
		private RangeType _rangeType;

		
		/// <summary>
		/// Gets/Sets a constant indicating whether the value must lie inside or outside of the specified range.
		/// </summary>
		public RangeType RangeType
		{
			get 
            {
                return _rangeType;
			}
			set 
            {
				_rangeType = value;
			}
		}
		

		/// <summary>
		/// Gets/Sets a flag indicating whether the measurement type given in is calibrated.
		/// </summary>
		/// <remarks>
		/// If the constant is true, the values must be in the range of [1,100].
		/// </remarks>
		public bool Calibrated
		{
			get 
			{
				return _calibrated;
			}
			set 
            {
				_calibrated = value;
			}
        }


		/// <summary>
		/// Gets/Sets the value that the measurement type must lie within. 
		/// </summary>
		public Range Range
		{
			get 
			{
				return _range;
			}
			set 
			{
				_range = value;
			}
		}

		
        /// <summary>
        /// Gets/Sets the measurement type to compare against the range.
        /// </summary>
        public MeasurementType Parameter
		{
			get 
			{
				return _parameter;
			}
			set 
			{
				_parameter = value;
			}
		}
		
		
		/// <summary>
		/// Creates a new instance of <see cref='ParticleFilterCriteria'/> with the given range.
		/// </summary>
		/// <param name='parameter'>The measurement type to compare against the range.</param>
		/// <param name='range'>The value range that the measurement type must lie within.</param>
		public ParticleFilterCriteria(MeasurementType parameter, Range range): this(parameter, range, false)
		{
		}


		/// <summary>
		/// Creates a new instance of <see cref='ParticleFilterCriteria'/> with the given range and calibration option.
		/// </summary>
		/// <param name='parameter'>The measurement type to compare against the range.</param>
		/// <param name='range'>The value range that the measurement type must lie within.</param>
		/// <param name='calibrated'>Indicating whether the measurement type given in is calibrated.</param>
		public ParticleFilterCriteria(MeasurementType parameter, Range range, bool calibrated):
		this(parameter, range, calibrated, RangeType.InsideRange)
		{

		}

		/// <summary>
		/// Creates a new instance of <see cref='ParticleFilterCriteria'/> with the given range, calibration option, and range type.
		/// </summary>
		/// <param name='parameter'>The measurement type to compare against the range.</param>
		/// <param name='range'>The value range that the measurement type must lie within.</param>
		/// <param name='calibrated'>Indicating whether the measurement type given in is calibrated.</param>
		/// <param name='rangeType'>Indicating whether the value must lie inside or outside of the range specified in range.</param>
		public ParticleFilterCriteria(MeasurementType parameter, Range range, bool calibrated, RangeType rangeType) : base()
		{
			// Values are stored as given. No argument is checked here, including the [1,100] limit
			// that the Calibrated remark describes.
			_parameter = parameter;
			_range = range;
			_calibrated = calibrated;
			_rangeType = rangeType;
		}


		/// <summary>
		/// Determines whether two objects are equal.
		/// </summary>
		public bool Equals(ParticleFilterCriteria other)
		{
			if (other == null)
			{
				return false;
			}

			// All four settings take part in equality. Criteria that differ only in RangeType or
			// Calibrated are distinct, and GetHashCode covers the same four fields.
			return _parameter.Equals(other._parameter) &&
				_range.Equals(other._range) &&
				_calibrated.Equals(other._calibrated) &&
				_rangeType.Equals(other._rangeType);
		}


		/// <summary>
		/// Determines whether two objects are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			// Exact type match. The class is sealed, so this only rejects objects of other types.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((ParticleFilterCriteria)obj);
		}


		/// <summary>
		/// Gets a hash code for the object.
		/// </summary>
		public override int GetHashCode()
		{
			return _parameter.GetHashCode() ^
				_range.GetHashCode() ^
				_calibrated.GetHashCode() ^
				_rangeType.GetHashCode();
		}


		/// <summary>
		/// Returns the string representation of a <see cref='ParticleFilterCriteria'/> object.
		/// </summary>
		public override string ToString()
		{
			// Calibrated and RangeType are not printed, so two criteria with the same text can
			// still be unequal.
			return "ParticleFilterCriteria: " +
				"Parameter=" + _parameter.ToString() +
				", Range=" + _range.ToString();
		}
	}
}
