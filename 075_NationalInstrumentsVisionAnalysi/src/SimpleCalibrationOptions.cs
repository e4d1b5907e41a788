using System;
using NationalInstruments.Design;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Contains information used to calibrate a grayscale image. 
	/// </summary>
    /// <seealso cref='NationalInstruments.Vision.Analysis.ComplexCalibrationOptions'/>
	[Serializable]
	public sealed class SimpleCalibrationOptions : IEquatable<SimpleCalibrationOptions>
	{
		/// <summary>
		/// The shorter constructors chain to the two-argument one. Their defaults are a new
		/// CoordinateSystem and ScalingMethod.None.
		/// </summary>
		private ScalingMethod _correctionScalingMethod;
		private CoordinateSystem _axisInfo;
		private bool _learnCorrectionTable;


		/// <summary>
		/// Gets/Sets a flag that indicates whether to measure the observed orientation of the grid in the correction table.
		/// </summary>
		public bool LearnCorrectionTable
		{
			get 
			{
				return _learnCorrectionTable;
			}
			set 
			{
				_learnCorrectionTable = value;
			}
		}

		
		/// <summary>
		/// Gets/Sets the axis information of the calibration.
		/// </summary>
		/// <exception cref='ArgumentNullException'>value is null.</exception>
		public CoordinateSystem AxisInfo
		{
			get 
			{
				return _axisInfo;
			}
			set 
			{
				if (value == null) 
				{
					throw new ArgumentNullException("value");
				}

				_axisInfo = value;
			}
		}
		
		
		/// <summary>
		/// Gets/Sets the scaling method to use when you correct the image using the correction table at calibration.
		/// </summary>
		public ScalingMethod CorrectionScalingMethod
		{
			get 
			{
				return _correctionScalingMethod;
			}
			set 
			{
				_correctionScalingMethod = value;
			}
        }


		/// <summary>
		/// Creates a new instance of <see cref='SimpleCalibrationOptions'/> with the default scaling method and axis system.
		/// </summary>
        public SimpleCalibrationOptions() : this(new CoordinateSystem())
		{
		}
		

        /// <summary>
        /// Creates a new instance of <see cref='SimpleCalibrationOptions'/> with the given axis information and default scaling method.
        /// </summary>
		/// <param name='axisInfo'>The axis information.</param>
		public SimpleCalibrationOptions(CoordinateSystem axisInfo) : this(axisInfo, ScalingMethod.None)
		{
		}


        /// <summary>
        /// Creates a new instance of <see cref='SimpleCalibrationOptions'/> with the correction table y-axis scaling method.
        /// </summary>
		/// <param name='axisInfo'>The axis information.</param>
		/// <param name='correctionScalingMethod'>The scaling method for the image correction.</param>
		public SimpleCalibrationOptions(CoordinateSystem axisInfo, ScalingMethod correctionScalingMethod)
		{
			_axisInfo = axisInfo;
			_correctionScalingMethod = correctionScalingMethod;
			// This always starts false, whatever the arguments. Only the property turns it on.
			_learnCorrectionTable = false;
		}


		/// <summary>
		/// Determines whether two objects are equal.
		/// </summary>
		public bool Equals(SimpleCalibrationOptions other)
		{
			if (other == null)
			{
				return false;
			}

			// All three settings take part in equality, and GetHashCode combines the same three.
			return _correctionScalingMethod.Equals(other._correctionScalingMethod) &&
				_axisInfo.Equals(other._axisInfo) &&
				_learnCorrectionTable == other._learnCorrectionTable;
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

			return Equals((SimpleCalibrationOptions)obj);
		}


		/// <summary>
		/// Gets a hash code for the object
		/// </summary>
		public override int GetHashCode()
		{
			return _correctionScalingMethod.GetHashCode() ^
				_axisInfo.GetHashCode() ^
				_learnCorrectionTable.GetHashCode();
		}


		/// <summary>
		/// Returns the string representation of a <see cref='SimpleCalibrationOptions'/> object.
		/// </summary>
		public override string ToString()
		{
			// LearnCorrectionTable is not printed, so two options with the same text can still be
			// unequal.
			return "SimpleCalibrationOptions: " +
				"CorrectionScalingMethod=" + _correctionScalingMethod.ToString() +
				", AxisInfo=" + _axisInfo.ToString();
		}
	}
}
