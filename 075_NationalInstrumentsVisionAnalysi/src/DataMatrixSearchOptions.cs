using System;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Specifies options to use when finding and processing a data matrix.
	/// </summary>
	[Serializable]
	public sealed class DataMatrixSearchOptions
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DataMatrixSearchOptions()
			: this(DataMatrixRotationMode.Unlimited)
		{}
		/// <summary>
		/// Creates an instance of the <see cref="DataMatrixSearchOptions"/> structure with the
		/// specified <paramref name="rotationMode"/>.
		/// </summary>
		public DataMatrixSearchOptions(DataMatrixRotationMode rotationMode)
			: this(rotationMode, DataMatrixDemodulationMode.AutoDetect)
		{}
		/// <summary>
		/// Creates an instance of the <see cref="DataMatrixSearchOptions"/>
		/// structure with the specified <paramref name="rotationMode"/>
		/// and the specified <paramref name="demodulationMode"/>.
		/// </summary>
		public DataMatrixSearchOptions(DataMatrixRotationMode rotationMode, DataMatrixDemodulationMode demodulationMode)
			: this(rotationMode, demodulationMode, DataMatrixCellSampleSize.AutoDetect)
		{}
		/// <summary>
		/// Creates an instance of the <see cref="DataMatrixSearchOptions"/>
		/// structure with the specified <paramref name="rotationMode"/>,
		/// the specified <paramref name="demodulationMode"/>
		/// and the specified <paramref name="cellSampleSize"/>.
		/// </summary>
		public DataMatrixSearchOptions(DataMatrixRotationMode rotationMode, DataMatrixDemodulationMode demodulationMode, DataMatrixCellSampleSize cellSampleSize)
			: this(rotationMode, demodulationMode, cellSampleSize, DataMatrixCellFilterMode.AutoDetect)
		{}
		/// <summary>
		/// Creates an instance of the <see cref="DataMatrixSearchOptions"/>
		/// structure with the specified <paramref name="rotationMode"/>,
		/// the specified <paramref name="demodulationMode"/>,
		/// the specified <paramref name="cellSampleSize"/>
		/// and the specified <paramref name="cellFilterMode"/>.
		/// </summary>
		public DataMatrixSearchOptions(DataMatrixRotationMode rotationMode, DataMatrixDemodulationMode demodulationMode, DataMatrixCellSampleSize cellSampleSize, DataMatrixCellFilterMode cellFilterMode)
		{
			// The shorter constructors chain down to this one, adding AutoDetect for each argument
			// they omit, with Unlimited as the default rotation.
			_rotationMode = rotationMode;
			_demodulationMode = demodulationMode;
			_cellSampleSize = cellSampleSize;
			_cellFilterMode = cellFilterMode;
			// The remaining options take fixed defaults that no constructor accepts; change them
			// through the properties after construction.
			_skipLocation = false;
			// An edge with contrast below this threshold is ignored, per the EdgeThreshold
			// property.
			_edgeThreshold = 30;
			// Skew is measured in degrees, and 0 disallows rotational skew entirely.
			_skewDegreesAllowed = 5;
			// Search attempts are capped at this count; raising it trades search time for a better
			// chance of decoding.
			_maximumIterations = 500;
			// Offset in pixels of the initial search vector; the InitialSearchVectorWidth property
			// describes five pixels as enough in most cases.
			_initialSearchVectorWidth = 5;
		}

		/// <summary>
		/// [NOT Cls Compliant] Specifies the number of pixels to offset the initial search vector used to calculate the orientation
		/// of the data matrix. This is useful for removing objects within a data matrix which would prevent the code from being located. This value must
		/// be chosen so you can guarantee that when the initial search vector is cast it will not pass through any of these objects. Please see example
		/// diagram for more details. The default value of five pixels should be sufficient in most cases.
		/// </summary>
		[CLSCompliant(false)]
		public uint InitialSearchVectorWidth
		{
			get
			{
				return _initialSearchVectorWidth;
			}
			set
			{
				_initialSearchVectorWidth = value;
			}
		}

		/// <summary>
		/// [NOT Cls Compliant] Specifies the maximum number of searches that will be performed to find a data matrix before returning. Using a higher value means that there is more chance of getting
		/// a decode at the expense of overall search time.
		/// </summary>
		[CLSCompliant(false)]
		public uint MaximumIterations
		{
			get
			{
				return _maximumIterations;
			}
			set
			{
				_maximumIterations = value;
			}
		}

		/// <summary>
		/// [NOT Cls Compliant] Specifies the maximum number of degrees of rotational skew that will be considered by the library during a search.
		/// A value of 0 will disallow rotational skew. A higher value will allow more rotation but the search will take longer to execute.
		/// </summary>
		[CLSCompliant(false)]
		public uint SkewDegreesAllowed
		{
			get
			{
				return _skewDegreesAllowed;
			}
			set
			{
				_skewDegreesAllowed = value;
			}
		}

		/// <summary>
		/// Specifies whether to process the image (image fixing, distortion removal, ...) before analysis.
		/// This should only be disabled if the image has already had the necessary preprocessing done successfully.
		/// </summary>
		public DataMatrixCellFilterMode CellFilterMode
		{
			get
			{
				return _cellFilterMode;
			}
			set
			{
				_cellFilterMode = value;
			}
		}
		/// <summary>
		/// Specifies at what size to sample the data matrix cells themselves. You can chose to either use the
		/// original image to sample the cell (which is most accurate but requires more processing time) or use a
		/// constant value by which to subsample the original image (faster than the original image but risk decreased
		/// accuracy).
		/// </summary>
		public DataMatrixCellSampleSize CellSampleSize
		{
			get
			{
				return _cellSampleSize;
			}
			set
			{
				_cellSampleSize = value;
			}
		}
		/// <summary>
		/// Specifies the method that the library should use to measure reflectance of the data matrix cells. This also controls
		/// the interpolation method the library should use when processing the image.
		/// </summary>
		public DataMatrixDemodulationMode DemodulationMode
		{
			get
			{
				return _demodulationMode;
			}
			set
			{
				_demodulationMode = value;
			}
		}
		/// <summary>
		/// [NOT Cls Compliant] Specifies a threshold level to use in detecting the edges of the data matrix. If an edge shows less contrast than the
		/// specified amount it will be ignored.
		/// </summary>
		[CLSCompliant(false)]
		public uint EdgeThreshold
		{
			get
			{
				return _edgeThreshold;
			}
			set
			{
				_edgeThreshold = value;
			}
		}
		/// <summary>
		/// Specifies whether to skip the location step in the search process.
		/// If <b>true</b> then only the image corners and outline are found by the search routine. The search region or ROI
		/// contains the image and you should use <see cref="VisionImage.GetTransformedData"/> to get a deskewed image
		/// (no perspective distortion) including only the data matrix outline and corners.
		/// If <b>false</b> then find and process the symbol's data matrix cells and data. This is useful if you want to adjust the the image yourself
		/// before processing the data matrix.
		/// </summary>
		public bool SkipLocation
		{
			get
			{
				return _skipLocation;
			}
			set
			{
				_skipLocation = value;
			}
		}
		/// <summary>
		/// Specifies how to account for rotation of the symbol in the image. Symbols differ as to how and
		/// at what angle they are placed in an image, some may be immediately usable, others may require
		/// adjustments to obtain a good image of the symbol.
		/// </summary>
		public DataMatrixRotationMode RotationMode
		{
			get
			{
				return _rotationMode;
			}
			set
			{
				_rotationMode = value;
			}
		}
		/// <summary>
		/// Specifies whether this instance is equivalent to the specified <see cref="DataMatrixSearchOptions"/>.
		/// </summary>
		/// <param name="other">
		/// The <c>DataMatrixSearchOptions</c> to compare with this instance.</param>
		/// <returns>
		/// <b>true</b> if <paramref retval="other"/> is a equivalent to this instance; otherwise, <b>false</b>.
		/// </returns>
		public bool Equals(DataMatrixSearchOptions other)
		{
			if (other == null)
				return false;

			// The comparison covers all nine fields, including the five that no constructor sets,
			// so two instances built from the same arguments stop being equal once one property
			// changes.
			if (_rotationMode != other._rotationMode)
				return false;
			if (_skipLocation != other._skipLocation)
				return false;
			if (_edgeThreshold != other._edgeThreshold)
				return false;
			if (_demodulationMode != other._demodulationMode)
				return false;
			if (_cellSampleSize != other._cellSampleSize)
				return false;
			if (_cellFilterMode != other._cellFilterMode)
				return false;
			if (_skewDegreesAllowed != other._skewDegreesAllowed)
				return false;
			if (_maximumIterations != other._maximumIterations)
				return false;
			if (_initialSearchVectorWidth != other._initialSearchVectorWidth)
				return false;

			return true;
		}

		/// <summary>
		/// Specifies whether this instance is equivalent to the specified object.
		/// </summary>
		/// <param name="obj">The object to compare to this instance.</param>
		/// <returns><b>true</b> if <paramref name="obj"/> is a equivalent to this instance; otherwise, <b>false</b>.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (obj.GetType() != GetType())
				return false;

			DataMatrixSearchOptions result = (DataMatrixSearchOptions)obj;

			return Equals(result);
		}

		/// <summary>
		/// Calculates the hash code for this instance.
		/// </summary>
		/// <returns>An XOR combination of the instance's fields.</returns>
		public override int GetHashCode()
		{
			// Every field compared in Equals is folded in here, which keeps equal instances
			// hashing alike; a field added to one method must be added to the other.
			return _rotationMode.GetHashCode()
				^ _skipLocation.GetHashCode()
				^ _edgeThreshold.GetHashCode()
				^ _demodulationMode.GetHashCode()
				^ _cellSampleSize.GetHashCode()
				^ _cellFilterMode.GetHashCode()
				^ _skewDegreesAllowed.GetHashCode()
				^ _maximumIterations.GetHashCode()
				^ _initialSearchVectorWidth.GetHashCode();
		}

		/// <summary>
		/// Returns the option state as a string.
		/// </summary>
		public override string ToString()
		{
			// Only the three leading constructor arguments are printed; the filter mode and the
			// five property-only options do not appear.
			return "DataMatrixSearchOptions: RotationMode=" + _rotationMode.ToString() + ", DemodulationMode=" + _demodulationMode.ToString() + ", CellSampleSize=" + _cellSampleSize.ToString();
		}

		#region Data members

		private DataMatrixRotationMode _rotationMode;
		private bool _skipLocation;
		private uint _edgeThreshold;
		private DataMatrixDemodulationMode _demodulationMode;
		private DataMatrixCellSampleSize _cellSampleSize;
		private DataMatrixCellFilterMode _cellFilterMode;
		private uint _skewDegreesAllowed;
		private uint _maximumIterations;
		private uint _initialSearchVectorWidth;

		#endregion
	}
}
