using System;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Specifies the data matrix description to pass to the <see cref="B:ProcessDataMatrix"/> methods.
	/// </summary>
	[Serializable]
	public sealed class DataMatrixDescriptionOptions
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DataMatrixDescriptionOptions()
			: this(0, 0)
		{}

		#region CLS Compliant Constructors

		/// <summary>
		/// [NOT Cls Compliant] Creates an instance of the <see cref="DataMatrixDescriptionOptions"/> structure with the
		/// specified <paramref name="rows"/> and <paramref name="columns"/>.
		/// </summary>
		[CLSCompliant(false)]
		public DataMatrixDescriptionOptions(uint rows, uint columns)
		{
			// Zero rows and columns is what the default constructor passes; the constructor does
			// not validate either count, so any uint value is stored as given.
			_rows = rows;
			_columns = columns;
			// An aspect ratio of 0 leaves the ratio to be found automatically, per the AspectRatio
			// property; a negative value instead gives a lower bound to search from.
			_aspectRatio = 0;
			_rectangle = false;
			_ecc = DataMatrixEcc.AutoDetect;
			_polarity = DataMatrixPolarity.AutoDetect;
			_cellFill = DataMatrixCellFillMode.AutoDetect;
			// Border integrity defaults to 80 here, on a 0 to 100 percentage scale, while the
			// report's BorderIntegrity is documented as a fraction between zero and 1, so the two
			// values are not directly comparable.
			_minimumBorderIntegrity = 80;
			_mirrorMode = DataMatrixMirrorMode.AutoDetect;
		}

		#endregion

		/// <summary>
		/// Specifies whether to use a mirrored symbol. Use AutoDetect if you do not know
		/// whether or not to use a mirrored symbol.
		/// </summary>
		public DataMatrixMirrorMode MirrorMode
		{
			get
			{
				return _mirrorMode;
			}
			set
			{
				_mirrorMode = value;
			}
		}
		/// <summary>
		/// Specifies the minimum percentage of cells with light or dark values that are expected
		/// along the symbol border. If you specify 0% the border integrity check will always
		/// pass even if this number is completely erroneous.
		/// </summary>
		public double MinimumBorderIntegrity
		{
			get
			{
				return _minimumBorderIntegrity;
			}
			set
			{
				_minimumBorderIntegrity = value;
			}
		}
		/// <summary>
		/// Specifies whether to use the full cell boundaries to analyze the cell like in older versions of the software, or to use tighter
		/// boundaries that ignore some spurious data in newer versions of  the software. You should always use AutoDetect unless you are certain
		/// you fully understand the effect this will have on your data.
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
		/// Specifies whether the bar codes contain light bar codes on dark backgrounds, or dark bar codes on light backgrounds. Use AutoDetect if
		/// you do not know the polarity of the bar codes.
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
		/// Specifies whether the design of the data matrix supports error checking and correction. You may specify the type of error correction the symbol uses or specify
		/// that the symbol does not use any error correction. Use AutoDetect if you do not know how the symbols are encoded.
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
		/// Specifies whether the description is a square data matrix or a rectangular data matrix.
		/// </summary>
		public bool Rectangle
		{
			get
			{
				return _rectangle;
			}
			set
			{
				_rectangle = value;
			}
		}
		/// <summary>
		/// [NOT Cls Compliant] Specifies the number of columns in this data matrix description.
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
		/// [NOT Cls Compliant] Specifies the number of rows in this data matrix description.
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
		/// Specifies the aspect ratio of the data matrix. If this is 0, the actual aspect ratio is
		/// determined automatically but the search is slower. If you are not sure of the aspect ratio, use a negative
		/// number to indicate the minimum, above 0 but below the actual aspect ratio, that you want to search for. The image shorter
		/// dimension should be divided by the longer dimension to calculate the aspect ratio.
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
		/// Specifies whether this instance is equivalent to the specified <see cref="DataMatrixDescriptionOptions"/>.
		/// </summary>
		/// <param name="other">
		/// The <c>DataMatrixDescriptionOptions</c> to compare with this instance.</param>
		/// <returns>
		/// <b>true</b> if <paramref retval="other"/> is a equivalent to this instance; otherwise, <b>false</b>.
		/// </returns>
		public bool Equals(DataMatrixDescriptionOptions other)
		{
			if (other == null)
				return false;

			// Doubles are compared with !=, so a NaN aspect ratio makes an instance unequal even
			// to itself, and 0.0 and -0.0 compare equal.
			if (_aspectRatio != other._aspectRatio)
				return false;
			if (_rows != other._rows)
				return false;
			if (_columns != other._columns)
				return false;
			if (_rectangle != other._rectangle)
				return false;
			if (_ecc != other._ecc)
				return false;
			if (_polarity != other._polarity)
				return false;
			if (_cellFill != other._cellFill)
				return false;
			if (_minimumBorderIntegrity != other._minimumBorderIntegrity)
				return false;
			if (_mirrorMode != other._mirrorMode)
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

			DataMatrixDescriptionOptions result = (DataMatrixDescriptionOptions)obj;

			return Equals(result);
		}

		/// <summary>
		/// Calculates the hash code for this instance.
		/// </summary>
		/// <returns>An XOR combination of the instance's fields.</returns>
		public override int GetHashCode()
		{
			// XOR of all fields, so two instances that Equals treats as equal always get the same
			// hash; swapping the Rows and Columns values gives the same hash, which only costs
			// collisions.
			return _aspectRatio.GetHashCode() ^
				_rows.GetHashCode() ^
				_columns.GetHashCode() ^
				_rectangle.GetHashCode() ^
				_ecc.GetHashCode() ^
				_polarity.GetHashCode() ^
				_cellFill.GetHashCode() ^
				_minimumBorderIntegrity.GetHashCode() ^
				_mirrorMode.GetHashCode();
		}

		/// <summary>
		/// Returns the option state as a string.
		/// </summary>
		public override string ToString()
		{
			// Only aspect ratio, columns and rows are printed, so two instances with different
			// strings are unequal, but equal strings do not imply Equals.
			return "DataMatrixDescriptionOptions: AspectRatio=" + _aspectRatio.ToString(System.Globalization.CultureInfo.CurrentCulture) + ", Columns=" + _columns.ToString(System.Globalization.CultureInfo.CurrentCulture) + ", Rows=" + _rows.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		#region Data members

		private double _aspectRatio;
		private uint _rows;
		private uint _columns;
		private bool _rectangle;
		private DataMatrixEcc _ecc;
		private DataMatrixPolarity _polarity;
		private DataMatrixCellFillMode _cellFill;
		private double _minimumBorderIntegrity;
		private DataMatrixMirrorMode _mirrorMode;

		#endregion
	}
}
