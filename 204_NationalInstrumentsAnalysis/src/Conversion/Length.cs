/*
 * Represents a length as a magnitude plus the unit it was created in (feet, meters, kilometers or
 * miles), and converts it only when a value is read. Every step that crosses units goes through
 * GetValue, which looks up a conversion delegate in a 4×4 table indexed by source and target unit.
 * Comparison, equality and arithmetic all convert the right operand into the left operand's unit.
 * Parsing splits text into a number and a unit label through UnitParser, whose returned index is
 * cast straight to the unit enum, and ToString writes the short label of the stored unit. Values
 * are serialized as the magnitude and unit under two key constants.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Conversion
{
	#region Public Types

	/// <summary>
	/// Holds one double and one unit tag; the debugger view shows the same value read in all four
	/// units through the conversion properties.
	/// </summary>
	[DebuggerDisplay(@"\{Feet={Feet} Kilometers={Kilometers} Meters={Meters} Miles={Miles}}")]
	[Serializable]
	public struct Length: IComparable, ISerializable, IFormattable
	{
		#region Local Types

		/// <summary>
		/// The numeric values double as row and column indexes into Conversions and UnitsLabels, so
		/// all three must keep the same order: feet, meters, kilometers, miles.
		/// </summary>
		private enum LengthUnit
		{
			Feet2		= 0,
			Meters2		= 1,
			Kilometers2	= 2,
			Miles2		= 3
		}

		/// <summary>
		/// Maps a magnitude in one unit to the same length expressed in another unit.
		/// </summary>
		private delegate double LengthConversion(double length);

		#endregion
    
        #region Length Conversion Definitions

        private static LengthConversion NoConvert_            = new LengthConversion(Length.NoConvert);
        private static LengthConversion FeetToMeters_         = new LengthConversion(Length.FeetToMeters);
        private static LengthConversion FeetToKilometers_     = new LengthConversion(Length.FeetToKilometers);
        private static LengthConversion FeetToMiles_          = new LengthConversion(Length.FeetToMiles);
        private static LengthConversion MetersToFeet_          = new LengthConversion(Length.MetersToFeet);
        private static LengthConversion MetersToKilometers_    = new LengthConversion(Length.MetersToKilometers);
        private static LengthConversion MetersToMiles_         = new LengthConversion(Length.MetersToMiles);
        private static LengthConversion KilometersToFeet_      = new LengthConversion(Length.KilometersToFeet);
        private static LengthConversion KilometersToMeters_    = new LengthConversion(Length.KilometersToMeters);
        private static LengthConversion KilometersToMiles_     = new LengthConversion(Length.KilometersToMiles);
        private static LengthConversion MilesToFeet_           = new LengthConversion(Length.MilesToFeet);
        private static LengthConversion MilesToMeters_         = new LengthConversion(Length.MilesToMeters);
        private static LengthConversion MilesToKilometers_     = new LengthConversion(Length.MilesToKilometers);

        /// <summary>
        /// The row is the stored unit and the column the requested unit. For example,
        /// Conversions[3, 0] is MilesToFeet, so 2 miles read as feet gives 2 * 5280 = 10560. The
        /// diagonal holds NoConvert, so reading a value in its own unit returns it unchanged.
        /// </summary>
        private static LengthConversion[,] Conversions = new LengthConversion[,]
        {
        	{ NoConvert_,		FeetToMeters_,     FeetToKilometers_,        FeetToMiles_         },
        	{ MetersToFeet_,    NoConvert_,        MetersToKilometers_,      MetersToMiles_       },
        	{ KilometersToFeet_,KilometersToMeters_, NoConvert_,            KilometersToMiles_   },
        	{ MilesToFeet_,     MilesToMeters_,     MilesToKilometers_,     NoConvert_           },
        };

        /// <summary>
        /// Each row holds the short and long label for the unit with the same enum value. ToString
        /// writes element 0, and the row index UnitParser finds becomes the parsed unit.
        /// </summary>
        private static string[][] UnitsLabels = new string [][]
        {
        	new string[] { "ft", "feet"},
        	new string[] { "m", "meters"},
        	new string[] { "km", "kilometers"},
        	new string[] { "mi", "miles"}
        };

        #endregion
    
        #region Local Fields

        #region Serialization

        /// <summary>
        /// GetObjectData and the serialization constructor both use these key names, so renaming
        /// one breaks reading streams written under the old name.
        /// </summary>
        private const string LengthKey = "Length";
        private const string UnitsKey = "Units";

		#endregion

		/// <summary>
		/// The magnitude in the unit held in _units; it is never normalized, so a value made by
		/// FromMiles stays in miles until it is converted on read.
		/// </summary>
		private double _length;
		private LengthUnit _units;

		#endregion

		#region Constructors

        /// <summary>
        /// Runs once, before the type is first used, and constructs an AnalysisLicenser; the
        /// factory methods and Parse construct another on every call.
        /// </summary>
        static Length()
        {
            AnalysisLicenser license = new AnalysisLicenser();
        }

		private Length(double length, LengthUnit units)
		{
			_length = length;
			_units  = units;
		}

		/// <summary>
		/// Restores the magnitude and unit that GetObjectData wrote under the same keys; the unit
		/// comes back as the boxed enum stored there.
		/// </summary>
		private Length(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }
			this._length = info.GetDouble(LengthKey);
			this._units =  (LengthUnit)info.GetValue(UnitsKey, typeof(LengthUnit));
		}

		#endregion

		#region Operators

		public static Length operator+(Length l)
		{
			return l.Plus();
		}

		public static Length operator-(Length l)
		{
			return l.Negate();
		}

		public static Length operator+(Length l1, Length l2)
		{
			return l1.Add(l2);
		}

		public static Length operator-(Length l1, Length l2)
		{
			return l1.Subtract(l2);
		}

		/// <summary>
		/// All six comparison operators go through Compare, so equality and ordering convert the
		/// right operand into the left operand's unit.
		/// </summary>
		public static bool operator==(Length l1, Length l2)
		{
			return Compare(l1, l2)==0;
		}

		public static bool operator!=(Length l1, Length l2)
		{
			return Compare(l1, l2)!=0;
		}

		public static bool operator<(Length l1, Length l2)
		{
			return Compare(l1, l2)<0;
		}

		public static bool operator>(Length l1, Length l2)
		{
			return Compare(l1, l2)>0;
		}

		public static bool operator<=(Length l1, Length l2)
		{
			return Compare(l1, l2)<=0;
		}

		public static bool operator>=(Length l1, Length l2)
		{
			return Compare(l1, l2)>=0;
		}

		#endregion

		#region Public Static Methods

		public static Length FromMeters(double meters)
		{
            AnalysisLicenser license = new AnalysisLicenser();
			return new Length(meters, LengthUnit.Meters2);
		}

		public static Length FromFeet(double feet)
		{
            AnalysisLicenser license = new AnalysisLicenser();
			return new Length(feet, LengthUnit.Feet2);
		}

		public static Length FromMiles(double miles)
		{
            AnalysisLicenser license = new AnalysisLicenser();
			return new Length(miles, LengthUnit.Miles2);
		}

		public static Length FromKilometers(double kilometers)
		{
            AnalysisLicenser license = new AnalysisLicenser();
			return new Length(kilometers, LengthUnit.Kilometers2);
		}

		/// <summary>
		/// Converts l2 into l1's unit and compares the magnitudes. For example, FromFeet(5280)
		/// against FromMiles(1) reads the mile as 5280 feet and returns 0. If l1's magnitude is
		/// NaN, both tests are false and the result is 1.
		/// </summary>
		public static int Compare(Length l1, Length l2)
		{
			if (l1._length<l2.GetValue(l1._units))
			{
				return -1;
			}
			if (l1._length==l2.GetValue(l1._units))
			{
				return 0;
			}
			return 1;
		}

		public static bool Equals(Length l1, Length l2)
		{
			return l1.Equals(l2);
		}

		/// <summary>
		/// Zero meters; every conversion maps 0 to 0, so this compares equal to a zero length in
		/// any unit.
		/// </summary>
		public static Length Zero
		{
			get { return new Length(0.0, LengthUnit.Meters2); }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns a copy of this value, since a struct is returned by value.
		/// </summary>
		public Length Plus()
		{
			return this;
		}

		public Length Negate()
		{
			return new Length(-1.0*this._length, this._units);
		}

		/// <summary>
		/// The sum keeps the left operand's unit: FromMeters(1).Add(FromKilometers(2)) converts 2
		/// km to 2000 m and returns 2001 meters.
		/// </summary>
		public Length Add(Length l)
		{
			return new Length(this._length+l.GetValue(this._units), this._units);
		}

		/// <summary>
		/// Follows the same unit rule as Add: the right operand is converted into this value's unit
		/// before subtracting.
		/// </summary>
		public Length Subtract(Length l)
		{
			return new Length(this._length-l.GetValue(this._units), this._units);
		}

		/// <summary>
		/// Hashes the value read in feet, so lengths entered in different units that convert to the
		/// same feet value hash alike. IEEERemainder by Int32.MaxValue brings finite magnitudes
		/// within about ±Int32.MaxValue/2 before the cast, which then drops the fraction.
		/// </summary>
		public override int GetHashCode()
		{
			return (int)System.Math.IEEERemainder(this.GetValue(LengthUnit.Feet2), Int32.MaxValue);
		}

		/// <summary>
		/// A null argument sorts before this value; any object other than a Length throws the
		/// comparison error from ExceptionBuilder.
		/// </summary>
		public int CompareTo(Object obj)
		{
			if (obj==null)
			{
				return 1;
			}
			if (!(obj is Length))
			{
				throw ExceptionBuilder.InvalidCompare(this.GetType(), obj.GetType());
			}
			return Compare(this, (Length)obj);
		}

		/// <summary>
		/// Null and non-Length objects are unequal; a boxed Length is unboxed and compared after
		/// converting it into this value's unit.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is Length))
			{
				return false;
			}
			return this.Equals((Length)obj);
		}

		public bool Equals(Length l)
		{
			return this._length == l.GetValue(this._units);
		}

		/// <summary>
		/// The default style accepts surrounding white space, a leading sign, a decimal point,
		/// thousands separators and an exponent; a null provider leaves Double.Parse to use the
		/// current culture.
		/// </summary>
		public static Length Parse(string s) 
		{
			return Parse(s, NumberStyles.AllowLeadingWhite | 
				NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | 
				NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | 
				NumberStyles.AllowExponent, null);
		}

		public static Length Parse(string s, IFormatProvider provider) 
		{
			return Parse(s, NumberStyles.AllowLeadingWhite | 
				NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | 
				NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | 
				NumberStyles.AllowExponent, provider);
		}

		public static Length Parse(string s, NumberStyles style)
		{
			return Parse(s, style, null);
		}
    
		/// <summary>
		/// Finds the unit label first, then parses only the remaining number text. A missing unit
		/// throws the format error, while bad number text throws from Double.Parse itself. The unit
		/// index is cast straight to LengthUnit, which relies on the UnitsLabels order.
		/// </summary>
		public static Length Parse(string s, NumberStyles style, IFormatProvider provider)
		{
            AnalysisLicenser license = new AnalysisLicenser();
			if (s == null)
			{
                throw ExceptionBuilderBase.ArgumentNull("s");
			}

			string numberString;
			int unitValue = UnitParser.IndexOfUnitGroup(s, UnitsLabels, out numberString);
			if (unitValue < 0)
			{
                throw ExceptionBuilderBase.Format("Input string was not in a correct format.");
			}
			double value = Double.Parse(numberString, style, provider);
			return new Length(value,(LengthUnit)unitValue);
		}

		/// <summary>
		/// Works like Parse but returns false instead of throwing. result is preset to zero feet,
		/// so it holds a defined value on every false return, including for a null string.
		/// </summary>
		public static bool TryParse(string s, NumberStyles style, IFormatProvider provider, out Length result)
		{
			//set to a default
			result = Length.FromFeet(0);

			if (s == null)
			{
				return false;
			}

			//get the number and the unit label
			string numberString;
			int unitValue = UnitParser.IndexOfUnitGroup(s, UnitsLabels, out numberString);

			if (unitValue < 0) //no unit found
			{
				return false;
			}

			double value;
			if (Double.TryParse(numberString, style, provider, out value)) //value is found
			{
				result = new Length(value,(LengthUnit)unitValue);
			}
			else //value not found
			{
				return false;
			}

			return true;
		}

		public override string ToString()
		{
			return this.ToString(null, null);
		}

		public string ToString(string format)
		{
			return this.ToString(format, null);
		}

		public string ToString(IFormatProvider formatProvider)
		{
			return this.ToString(null, formatProvider);
		}

		/// <summary>
		/// Formats only the magnitude with format and formatProvider, then appends a space and the
		/// stored unit's short label, so FromMiles(3) prints as "3 mi". Nothing is converted here,
		/// so the printed unit is always the one the value was created or parsed in.
		/// </summary>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			string result = string.Format(formatProvider, "{0} {1}", this._length.ToString(format, formatProvider), UnitsLabels[(int)_units][0]);
			return result;
		}

		#endregion

		#region Public Properties

		public double Feet
		{
			get { return this.GetValue(LengthUnit.Feet2); }
		}

		public double Meters
		{
			get { return this.GetValue(LengthUnit.Meters2); }
		}

		public double Miles
		{
			get { return this.GetValue(LengthUnit.Miles2); }
		}

		public double Kilometers
		{
			get { return this.GetValue(LengthUnit.Kilometers2); }
		}

		#endregion

		#region Private Methods
    
		/// <summary>
		/// Picks the delegate for stored unit to requested unit and applies it; every property,
		/// comparison and arithmetic step reaches another unit through this method.
		/// </summary>
		private double GetValue (LengthUnit to)
		{
			return Conversions[(int)this._units, (int)to](this._length);
		}

        private static double NoConvert(double length)
        {
            return length;
        }

        /// <summary>
        /// The factors are exact: one foot is 0.3048 m, and one mile is 1609.344 m or 5280 ft.
        /// Converting to a larger unit divides by the smaller unit's size in it, so 1000 m /
        /// 1609.344 gives about 0.6214 mi.
        /// </summary>
        private static double MetersToFeet (double length) { return (length/0.3048); }
        private static double MetersToKilometers(double length) { return (length/1000.0); }
        private static double MetersToMiles (double length) { return (length/1609.344); }

        private static double KilometersToMeters(double length) { return (length*1000.0); }
        /// <summary>
        /// Divides by the size of a foot in kilometers, so 1 km gives about 3280.84 ft.
        /// </summary>
        private static double KilometersToFeet (double length) { return (length/0.0003048); }
        private static double KilometersToMiles (double length) { return (length/1.609344); }

        private static double FeetToKilometers(double length) { return (length*0.0003048); }
        private static double FeetToMeters (double length) { return (length*0.3048); }
        private static double FeetToMiles (double length) { return (length/5280.0); }
    
        private static double MilesToMeters (double length) { return (length*1609.344); }
        private static double MilesToFeet (double length) { return (length*5280.0); }
        private static double MilesToKilometers(double length) { return (length*1.609344); }

		#endregion

		#region Interface ISerializable

		/// <summary>
		/// Writes the magnitude and unit under the keys the private constructor reads; the
		/// LinkDemand limits direct callers to code that holds serialization formatter permission.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter=true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }
			info.AddValue(LengthKey, this._length);
			info.AddValue(UnitsKey, this._units);
		}

		#endregion
	}

	#endregion
}
