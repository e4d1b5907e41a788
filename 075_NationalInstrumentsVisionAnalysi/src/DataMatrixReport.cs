using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Data matrix search results: each report corresponds to a decoded data matrix.
	/// </summary>
	[Serializable]
	public sealed class DataMatrixReport
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DataMatrixReport() : base()
		{
			// Corners is get-only, so this collection is the one instance callers fill; it starts
			// empty rather than null, which keeps Equals and GetHashCode from meeting a null here.
			_corners = new Collection<PointContour>();
		}

		#region CLS Compliant Methods

		/// <summary>
		/// [NOT Cls Compliant] Gets or sets the number of iterations used to find this data matrix.
		/// </summary>
		[CLSCompliant(false)]
		public uint Iterations
		{
			get
			{
				return _iterations;
			}
			set
			{
				_iterations = value;
			}
		}

		#endregion
		/// <summary>
		/// Gets or sets the cell filter mode.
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
		/// Gets or sets the cell sample size.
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
		/// Gets or sets the type of demodulation the library should use to interpret the reflectance of the individual
		/// data matrix cells and the value of the entire data matrix. This also controls the interpolation method the
		/// library uses when processing the image.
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
		/// [NOT Cls Compliant] Gets or sets the minimum acceptable contrast that will be used to locate strings of cells.
		/// Use this value to control the contrast of the strings used to locate the entire data matrix.
		/// </summary>
		[CLSCompliant(false)]
		public uint MinimumEdgeStrength
		{
			get
			{
				return _minimumEdgeStrength;
			}
			set
			{
				_minimumEdgeStrength = value;
			}
		}
		/// <summary>
		/// Gets or sets whether the ECC 200 data matrix low level logic should interpret the data matrix as mirrored.
		/// </summary>
		public bool Mirrored
		{
			get
			{
				return _mirrored;
			}
			set
			{
				_mirrored = value;
			}
		}
		/// <summary>
		/// Gets or sets the percentage of unwritten cells found on border edges of the data matrix between zero and 1.
		/// </summary>
		public double BorderIntegrity
		{
			get
			{
				return _borderIntegrity;
			}
			set
			{
				_borderIntegrity = value;
			}
		}
		/// <summary>
		/// Gets or sets how the cell fill is interpreted.
		/// Use AutoDetect unless you have specific knowledge about the usage of the cell fill behavior
		/// and you want to control it.  For best performance use Full when possible.
		/// Previous software versions used this option to control the cell fill.
		/// </summary>
		public DataMatrixCellFillMode CellFill
		{
			get
			{
				return _cellFill;
			}
			set
			{
				_cellFill = value;
			}
		}
		/// <summary>
		/// Gets or sets whether the polarity of a data matrix symbol. The polarity will be positive if the data matrix is encoded with
		/// dark cells on a light background. If the data matrix has a dark background with light cells, the polarity will be negative.
		/// </summary>
		public DataMatrixPolarity Polarity
		{
			get
			{
				return _polarity;
			}
			set
			{
				_polarity = value;
			}
		}
		/// <summary>
		/// Gets or sets the ECC type of a data matrix symbol, whether ECC000, ECC050, ECC080, ECC100, ECC140, or ECC200.
		/// </summary>
		public DataMatrixEcc Ecc
		{
			get
			{
				return _ecc;
			}
			set
			{
				_ecc = value;
			}
		}
		/// <summary>
		/// [NOT Cls Compliant] Gets or sets the size in columns of the data matrix symbol in data cells.
		/// </summary>
		[CLSCompliant(false)]
		public uint Columns
		{
			get
			{
				return _columns;
			}
			set
			{
				_columns = value;
			}
		}
		/// <summary>
		/// [NOT Cls Compliant] Gets or sets the size in rows of the data matrix symbol in data cells.
		/// </summary>
		[CLSCompliant(false)]
		public uint Rows
		{
			get
			{
				return _rows;
			}
			set
			{
				_rows = value;
			}
		}
		/// <summary>
		/// Gets or sets the ratio of symbol width to symbol height in the image, where the width or height with the fewest number of pixels is divided by the
		/// width or height with the most number of pixels.
		/// </summary>
		public double AspectRatio
		{
			get
			{
				return _aspectRatio;
			}
			set
			{
				_aspectRatio = value;
			}
		}
		/// <summary>
		/// [NOT Cls Compliant] Gets or sets the number of erasures corrected, whether the erasure correction was completed successfully or not.
		/// </summary>
		[CLSCompliant(false)]
		public uint ErasuresCorrected
		{
			get
			{
				return _erasuresCorrected;
			}
			set
			{
				_erasuresCorrected = value;
			}
		}
		/// <summary>
		/// [NOT Cls Compliant] Gets or sets the number of errors corrected, whether the error correction was completed successfully or not.
		/// </summary>
		[CLSCompliant(false)]
		public uint ErrorsCorrected
		{
			get
			{
				return _errorsCorrected;
			}
			set
			{
				_errorsCorrected = value;
			}
		}
		/// <summary>
		/// Gets the boundaries of the data matrix symbol in the order of top-left, top-right, bottom-left, and then bottom-right corners.
		/// </summary>
		public Collection<PointContour> Corners
		{
			get
			{
				return _corners;
			}
		}
		/// <summary>
		/// Gets or sets the text data encoded as characters in the symbol.
		/// </summary>
		public string StringData
		{
			get
			{
				return _stringData;
			}
			set
			{
				_stringData = value;
			}
		}
		/// <summary>
		/// Returns the data encoded as bits in the symbol. The bit pattern is used to represent data efficiently within the symbol and the words of the
		/// pattern adhere to the ECC 200 standard. A 12 x 12 ECC200 data matrix might represent the integer value 240344 using only 18 bits.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public byte[] GetBinaryData()
		{
			// The stored array itself is returned, not a copy, so a caller that changes its bytes
			// changes this report and what Equals sees.
			return _binaryData;
		}
		/// <summary>
		/// Sets the binary data.
		/// </summary>
		/// <param name="binaryData">The new binary data.</param>
		public void SetBinaryData(byte[] binaryData)
		{
			// The caller's array is kept by reference, and null is accepted; it is not copied.
			_binaryData = binaryData;
		}
		/// <summary>
		/// Gets or sets whether the data matrix is encoded as data or character bits.
		/// </summary>
		public bool Binary
		{
			get
			{
				return _binary;
			}
			set
			{
				_binary = value;
			}
		}
		/// <summary>
		/// Gets or sets whether the group as a whole was found.
		/// </summary>
		public bool Found
		{
			get
			{
				return _found;
			}
			set
			{
				_found = value;
			}
		}
		/// <summary>
		/// Determines whether the specified <see cref="DataMatrixReport"/> instance will always return the same result as this instance when passed the same parameters.
		/// </summary>
		/// <param name="other">
		/// The <c>DataMatrixReport</c> to compare with this instance.</param>
		/// <returns>
		/// <b>true</b> if the <paramref name="other"/> is equal to this instance; otherwise <b>false</b>.
		/// </returns>
		public bool Equals(DataMatrixReport other)
		{
			if (other == null)
				return false;

			if (_found != other._found)
				return false;
			if (_binary != other._binary)
				return false;
			// Binary data is compared by content through the shared helper, not by reference, so
			// two separately decoded reports with equal bytes count as equal.
			if (!Utilities.ArraysEqual(_binaryData, other._binaryData))
				return false;
			if (_stringData != other._stringData)
				return false;
			// Corners are compared as collections; corner order is given as top-left, top-right,
			// bottom-left, bottom-right, so keep that order when filling them.
			if (!Utilities.CollectionsEqual(_corners, other._corners))
				return false;
			if (_errorsCorrected != other._errorsCorrected)
				return false;
			if (_erasuresCorrected != other._erasuresCorrected)
				return false;
			if (_aspectRatio != other._aspectRatio)
				return false;
			if (_rows != other._rows)
				return false;
			if (_columns != other._columns)
				return false;
			if (_ecc != other._ecc)
				return false;
			if (_polarity != other._polarity)
				return false;
			if (_cellFill != other._cellFill)
				return false;
			if (_borderIntegrity != other._borderIntegrity)
				return false;
			if (_mirrored != other._mirrored)
				return false;
			if (_minimumEdgeStrength != other._minimumEdgeStrength)
				return false;
			if (_demodulationMode != other._demodulationMode)
				return false;
			if (_cellSampleSize != other._cellSampleSize)
				return false;
			if (_cellFilterMode != other._cellFilterMode)
				return false;
			if (_iterations != other._iterations)
				return false;
			return true;
		}
		/// <summary>
		/// Indicates whether the current instance is equal to another object of the same type.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>
		/// <b>true</b> if the current instance is equal to the other; otherwise <b>false</b>.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (obj.GetType() != GetType())
				return false;
			DataMatrixReport result = (DataMatrixReport)obj;
			return Equals(result);
		}
		/// <summary>
		/// Calculates the hash code for this instance.
		/// </summary>
		/// <returns>
		/// An XOR combination of this report's hash codes.
		/// </returns>
		public override int GetHashCode()
		{
			// Only the binary data length is hashed, not its bytes, so equal arrays always hash
			// alike; for example, two 18-byte payloads that differ in content still share this
			// term. Corners are left out for the same reason, since Equals compares their
			// contents.
			return _found.GetHashCode() ^
				_binary.GetHashCode() ^
				(_binaryData != null ? _binaryData.Length : 0).GetHashCode() ^
				(_stringData != null ? _stringData.GetHashCode() : 0) ^
				_errorsCorrected.GetHashCode() ^
				_erasuresCorrected.GetHashCode() ^
				_aspectRatio.GetHashCode() ^
				_rows.GetHashCode() ^
				_columns.GetHashCode() ^
				_ecc.GetHashCode() ^
				_polarity.GetHashCode() ^
				_cellFill.GetHashCode() ^
				_borderIntegrity.GetHashCode() ^
				_mirrored.GetHashCode() ^
				_minimumEdgeStrength.GetHashCode() ^
				_demodulationMode.GetHashCode() ^
				_cellSampleSize.GetHashCode() ^
				_cellFilterMode.GetHashCode() ^
				_iterations.GetHashCode();
		}
		/// <summary>
		/// Returns a string describing this data matrix report.
		/// </summary>
		/// <returns>
		/// A <c>String</c> identifying whether this symbol was found and what data it contains.
		/// </returns>
		public override string ToString()
		{
			// A null StringData prints as empty, so a missing string and an empty one look
			// identical here.
			return "DataMatrixReport: Found=" + Found.ToString() + ", StringData=" + (StringData != null ? StringData : String.Empty);
		}

		#region Private Fields

		private bool _found;
		private bool _binary;
		private byte[] _binaryData;
		private string _stringData;
		private Collection<PointContour> _corners;
		private uint _errorsCorrected;
		private uint _erasuresCorrected;
		private double _aspectRatio;
		private uint _rows;
		private uint _columns;
		private DataMatrixEcc _ecc;
		private DataMatrixPolarity _polarity;
		private DataMatrixCellFillMode _cellFill;
		private double _borderIntegrity;
		private bool _mirrored;
		private uint _minimumEdgeStrength;
		private DataMatrixDemodulationMode _demodulationMode;
		private DataMatrixCellSampleSize _cellSampleSize;
		private DataMatrixCellFilterMode _cellFilterMode;
		private uint _iterations;

		#endregion
	}
}
