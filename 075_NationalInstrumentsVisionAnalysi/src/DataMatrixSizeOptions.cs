using System;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Specifies the size with which to constrain the search.
	/// </summary>
	[Serializable]
	public sealed class DataMatrixSizeOptions
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DataMatrixSizeOptions()
			: this(0, 0)
		{}

		#region CLS Compliant Constructors

		/// <summary>
		/// [NOT Cls Compliant] Creates a new instance of the <see cref="DataMatrixSizeOptions"/> structure with
		/// the specified <paramref name="minimumSize"/> and <paramref name="maximumSize"/>.
		/// </summary>
		[CLSCompliant(false)]
		public DataMatrixSizeOptions(uint minimumSize, uint maximumSize)
			: this(minimumSize, maximumSize, 10)
		{}

		/// <summary>
		/// [NOT Cls Compliant] Creates a new instance of the <see cref="DataMatrixSizeOptions"/> structure
		/// with the specified <paramref name="minimumSize"/> and <paramref name="maximumSize"/> and
		/// <paramref name="quietZoneWidth"/>.
		/// </summary>
		[CLSCompliant(false)]
		public DataMatrixSizeOptions(uint minimumSize, uint maximumSize, uint quietZoneWidth)
		{
			// No check that minimumSize is at most maximumSize; the pair is stored exactly as
			// given, including the default of 0 for both.
			_minimumSize = minimumSize;
			_maximumSize = maximumSize;
			_quietZoneWidth = quietZoneWidth;
		}

		#endregion

		/// <summary>
		/// [NOT Cls Compliant] Specifies the width in pixels of the quiet zone surrounding the data matrix.
		/// </summary>
		[CLSCompliant(false)]
		public uint QuietZoneWidth
		{
			get
			{
				return _quietZoneWidth;
			}
			set
			{
				_quietZoneWidth = value;
			}
		}
		/// <summary>
		/// [NOT Cls Compliant] Specifies the maximum number of pixels in the box bounding the data matrix.
		/// </summary>
		[CLSCompliant(false)]
		public uint MaximumSize
		{
			get
			{
				return _maximumSize;
			}
			set
			{
				_maximumSize = value;
			}
		}
		/// <summary>
		/// [NOT Cls Compliant] Specifies the minimum number of pixels in the box bounding the data matrix.
		/// </summary>
		[CLSCompliant(false)]
		public uint MinimumSize
		{
			get
			{
				return _minimumSize;
			}
			set
			{
				_minimumSize = value;
			}
		}
		/// <summary>
		/// Specifies whether this instance is equivalent to the specified <see cref="DataMatrixSizeOptions"/>.
		/// </summary>
		/// <param name="other">
		/// The <c>DataMatrixSizeOptions</c> to compare with this instance.</param>
		/// <returns><b>true</b> if <paramref retval="other"/> is a equivalent to this instance; otherwise,
		/// <b>false</b>.</returns>
		public bool Equals(DataMatrixSizeOptions other)
		{
			if (other == null)
				return false;

			if (_minimumSize != other._minimumSize)
				return false;
			if (_maximumSize != other._maximumSize)
				return false;
			if (_quietZoneWidth != other._quietZoneWidth)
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

			DataMatrixSizeOptions result = (DataMatrixSizeOptions)obj;

			return Equals(result);
		}

		/// <summary>
		/// Calculates the hash code for this instance.
		/// </summary>
		/// <returns>An XOR combination of the instance's fields.</returns>
		public override int GetHashCode()
		{
			// XOR hash stays consistent with Equals, which compares exactly these three fields;
			// equal minimum and maximum sizes cancel each other out in the XOR.
			return _minimumSize.GetHashCode()
				^ _maximumSize.GetHashCode()
				^ _quietZoneWidth.GetHashCode();
		}

		/// <summary>
		/// Returns the option state as a string.
		/// </summary>
		public override string ToString()
		{
			// Numbers are formatted with the current culture, so the output can differ between
			// machines and should not be parsed back.
			return "DataMatrixSizeOptions: MinimumSize=" + _minimumSize.ToString(System.Globalization.CultureInfo.CurrentCulture) + ", MaximumSize=" + _maximumSize.ToString(System.Globalization.CultureInfo.CurrentCulture) + ", QuietZoneWidth=" + _quietZoneWidth.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		#region Private Fields

		private uint _minimumSize;
		private uint _maximumSize;
		private uint _quietZoneWidth;

		#endregion
	}
}
