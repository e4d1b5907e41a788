using System;
using NationalInstruments.Design;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Represents a coordinate transform between two coordinate systems.
	/// </summary>
	[Serializable]
	public sealed class CoordinateTransform : IEquatable<CoordinateTransform>
	{
		/// <summary>
		/// Neither system is ever null. The constructors and setters reject null, and Equals,
		/// GetHashCode and ToString rely on that.
		/// </summary>
		private CoordinateSystem _referenceSystem;
		private CoordinateSystem _measurementSystem;


		/// <summary>
		/// Creates a new instance of <see cref='CoordinateTransform'/>.
		/// </summary>
		public CoordinateTransform() : this(new CoordinateSystem(), new CoordinateSystem())
		{
		}


		/// <summary>
		/// Creates a new instance of <see cref='CoordinateTransform'/> with the specified <paramref name='measurementSystem'/>.
		/// </summary>
        /// <param name='measurementSystem'>The measurement region defined by a coordinate system.</param>
        public CoordinateTransform(CoordinateSystem measurementSystem) : this(new CoordinateSystem(), measurementSystem)
		{
		}


		/// <summary>
		/// Creates a new instance of <see cref='CoordinateTransform'/> with the specified <paramref name='referenceSystem'/>
        /// and <paramref name='measurementSystem'/>.
		/// </summary>
        /// <param name='referenceSystem'>The reference system against which the measurement system should be calibrated.</param>
        /// <param name='measurementSystem'>The system to be calibrated.</param>
		/// <exception cref='ArgumentNullException'>referenceSystem is null.</exception>
		/// <exception cref='ArgumentNullException'>measurementSystem is null.</exception>
		public CoordinateTransform(CoordinateSystem referenceSystem, CoordinateSystem measurementSystem) : base()
		{
			// The reference system is checked first, so when both arguments are null the exception
			// names referenceSystem.
			if (referenceSystem == null)
			{
				throw new ArgumentNullException("referenceSystem");
			}
			if (measurementSystem == null)
			{
				throw new ArgumentNullException("measurementSystem");
			}

			_referenceSystem = referenceSystem;
			_measurementSystem = measurementSystem;
		}
		

		/// <summary>
		/// Gets/Sets the measurement region defined by a coordinate system.
		/// </summary>
		/// <exception cref='ArgumentNullException'>value is null.</exception>
		public CoordinateSystem MeasurementSystem
		{
			get 
			{
				return _measurementSystem;
			}
			set 
			{
				if (value == null) 
                {
					throw new ArgumentNullException("value");
				}

				_measurementSystem = value;
			}
		}


		/// <summary>
		/// Gets/Sets the reference system against which the measurement system should be calibrated.
		/// </summary>
		/// <exception cref='ArgumentNullException'>value is null.</exception>
		public CoordinateSystem ReferenceSystem
		{
			get
			{
			    return _referenceSystem;
			}
			set
			{
				if (value == null) 
                {
					throw new ArgumentNullException("value");
				}

				_referenceSystem = value;
			}
        }


		/// <summary>
		/// Determines whether two objects are equal.
		/// </summary>
		public bool Equals(CoordinateTransform other)
		{
			if (other == null)
				return false;

			// Order matters: a transform with the two systems swapped is unequal. It still hashes
			// the same, because XOR is symmetric.
			return _referenceSystem.Equals(other._referenceSystem) &&
				_measurementSystem.Equals(other._measurementSystem);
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

			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((CoordinateTransform)obj);
		}


		/// <summary>
		/// Gets a hash code for the object
		/// </summary>
		public override int GetHashCode()
		{
			return _referenceSystem.GetHashCode() ^ _measurementSystem.GetHashCode();
		}


		/// <summary>
		/// Returns the string representation of a <see cref='CoordinateTransform'/> object.
		/// </summary>
		public override string ToString()
		{
			return "CoordinateTransform: " +
				"ReferenceSystem=" + _referenceSystem +
				", MeasurementSystem=" + _measurementSystem;
		}
	}
}
