using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using NationalInstruments;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;
namespace NationalInstruments.Analysis.Conversion {
	/// <summary>
	/// A structure used to describe an angle in degrees or radians.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("\\{Degrees={Degrees} Radians={Radians}}")]
	public struct Angle : IComparable, IFormattable, ISerializable {
		/// <summary>
		/// Represents a function converting an angle value from one unit to another.
		/// </summary>
		private delegate double ConversionFunction(double angle);
		/// <summary>
		/// The member order fixes the values 0 and 1. These index Conversions and UnitsLabels and
		/// are what serialization writes, so reordering the members affects all three.
		/// </summary>
		private enum AngleUnits {
			Degrees2,
			Radians2
		}

		/// <summary>
		/// Returns the value given.
		/// </summary>
		private static ConversionFunction NoConvert_;
		/// <summary>
		/// Returns the conversion of the value given from degrees to radians.
		/// </summary>
		private static ConversionFunction DegreesToRadians_;
		/// <summary>
		/// Returns the conversion of the value given from radians to degrees.
		/// </summary>
		private static ConversionFunction RadiansToDegrees_;
		/// <summary>
		/// A function that is called to convert an constituent angle to the desired units.
		/// </summary>
		private static ConversionFunction[,] Conversions;
		private static readonly string[][] UnitsLabels;

		static Angle() { AnalysisLicenser createLicenseVariable = new AnalysisLicenser();
			NoConvert_ = NoConvert;
			DegreesToRadians_ = DegreesToRadians;
			RadiansToDegrees_ = RadiansToDegrees;
			// The table is indexed as [current units, desired units]. Row 0 converts from degrees
			// and row 1 from radians, following AngleUnits order.
			Conversions = new ConversionFunction[,] {
				{ NoConvert_,			DegreesToRadians_ },
				{ RadiansToDegrees_,	NoConvert_ } };
			// The row index is the AngleUnits value that Parse casts the matched group to. The
			// first label in each row is the one ToString appends, so the empty first radians
			// label makes radians print as a bare number.
			UnitsLabels = new string[][] {
				new string[] { "deg", "degrees" },
				new string[] { "",    "rad", "radians" } };
		}

		private Angle(double angle, AngleUnits units) {
			this._angle = angle;
			this._units = units;
		}
		/// <summary>
		/// This is the deserialization constructor. It reads the keys written by GetObjectData, so
		/// AngleKey and UnitsKey must stay in step with that method.
		/// </summary>
		private Angle(SerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw ExceptionBuilderBase.ArgumentNull("info");
			}
			this._angle = info.GetDouble(AngleKey);
			this._units = (AngleUnits) info.GetValue(UnitsKey, typeof(AngleUnits));
		}
		
		/// <summary>
		/// Constructs a new instance of the Angle structure from value in degrees provided.
		/// </summary>
		public static Angle FromDegrees(double degrees) { AnalysisLicenser createLicenseVariable = new AnalysisLicenser();
			return new Angle(degrees, AngleUnits.Degrees2);
		}
		/// <summary>
		/// Constructs a new instance of the Angle structure from value in radians provided.
		/// </summary>
		public static Angle FromRadians(double radians) { AnalysisLicenser createLicenseVariable = new AnalysisLicenser();
			return new Angle(radians, AngleUnits.Radians2);
		}

		/// <summary>
		/// Returns the Angle, same units.
		/// </summary>
		public Angle Plus() {
			return this;
		}

		/// <summary>
		/// Returns the value of the Angle.
		/// </summary>
		public static Angle operator +(Angle a) {
			return a.Plus();
		}

		/// <summary>
		/// Returns the additive inverse of the Angle.
		/// </summary>
		public Angle Negate() {
			return new Angle(-this._angle, this._units);
		}
		/// <summary>
		/// Returns the additive inverse of the Angle.
		/// </summary>
		public static Angle operator -(Angle a) {
			return a.Negate();
		}

		/// <summary>
		/// Returns the sum of the Angles, same units as the first.
		/// </summary>
		public Angle Add(Angle a) {
			// The other angle is converted into this angle's units, so the sum keeps the units of
			// the left operand. For example, 90 degrees plus Math.PI radians gives about 270
			// degrees.
			return new Angle(this._angle + a.ConvertTo(this._units), this._units);
		}
		/// <summary>
		/// Returns the sum of the Angles.
		/// </summary>
		public static Angle operator +(Angle a1, Angle a2) {
			return a1.Add(a2);
		}

		/// <summary>
		/// Returns the difference of the Angles, same units as the first.
		/// </summary>
		public Angle Subtract(Angle a) {
			return new Angle(this._angle - a.ConvertTo(this._units), this._units);
		}
		/// <summary>
		/// Returns the difference of the Angles.
		/// </summary>
		public static Angle operator -(Angle a1, Angle a2) {
			return a1.Subtract(a2);
		}

		/// <summary>
		/// Returns a standard hash index for the structure.
		/// It is not guaranteed to be unique.
		/// </summary>
		public override int GetHashCode() {
			// The hash is taken from the radian value, so the unit the angle was built in does not
			// enter it. IEEERemainder brings the value within about plus or minus Int32.MaxValue/2
			// before the cast.
			return (int) System.Math.IEEERemainder(this.ConvertTo(AngleUnits.Radians2), Int32.MaxValue); 
		}

		/// <summary>
		/// Compares two instances of Angle or a derived type. Returns less than 0 if a1 is less, equal to 0 if a1 is equal, and greater than 0 if a1 is greater than a2.
		/// </summary>
		public static int Compare(Angle a1, Angle a2) {
			// a2 is converted into a1's units and the two doubles are compared exactly. If either
			// value is NaN, both tests fail and the result is 1.
			if (a1._angle < a2.ConvertTo(a1._units)) {
				return -1;
			} else if (a1._angle == a2.ConvertTo(a1._units)) {
				return 0;
			} else {
				return 1;
			}
		}

		/// <summary>
		/// Returns a value indicating whether the first Angle is exactly the same as another instance.
		/// </summary>
		public static bool operator ==(Angle a1, Angle a2) {
			return Angle.Compare(a1, a2) == 0;
		}

		/// <summary>
		/// Returns a value indicating whether the first Angle is not exactly the same as another instance.
		/// </summary>
		public static bool operator !=(Angle a1, Angle a2) {
			return Angle.Compare(a1, a2) != 0;
		}

		/// <summary>
		/// Compares the value to another object. Throws exceptions if obj is non-null and not a valid derived class.
		/// </summary>
		public int CompareTo(object obj) {
			// A null object sorts before any Angle. Any other non-Angle type throws.
			if (obj == null) {
				return 1;
			} else if (!(obj is Angle)) {
				throw ExceptionBuilder.InvalidCompare(this.GetType(), obj.GetType());
			}
			return Angle.Compare(this, (Angle) obj);
		}

		/// <summary>
		/// Returns a value indicating whether two Angles are exactly the same.
		/// </summary>
		public static bool Equals(Angle a1, Angle a2) {
			return a1.Equals(a2);
		}

		/// <summary>
		/// Returns a value indicating whether this value is exactly the same as the other Angle.
		/// </summary>
		public bool Equals(Angle a) {
			// This is exact equality after converting a into this angle's units; no tolerance is
			// applied.
			return this._angle == a.ConvertTo(this._units);
		}

		/// <summary>
		/// Returns a value indicating whether this value is exactly the same as the other Angle.
		/// Returns false if the object is not an Angle..
		/// </summary>
		public override bool Equals(object obj) {
			if (!(obj is Angle)) {
				return false;
			}
			return this.Equals((Angle)obj);
		}

		/// <summary>
		/// Returns a value indicating whether the first Angle is smaller than another instance.
		/// </summary>
		public static bool operator <(Angle a1, Angle a2) {
			return Angle.Compare(a1, a2) < 0;
		}
		/// <summary>
		/// Returns a value indicating whether the first Angle is larger than another instance.
		/// </summary>
		public static bool operator >(Angle a1, Angle a2) {
			return Angle.Compare(a1, a2) > 0;
		}
		/// <summary>
		/// Returns a value indicating whether the first Angle is smaller than or equal to another instance.
		/// </summary>
		public static bool operator <=(Angle a1, Angle a2) {
			return Angle.Compare(a1, a2) <= 0;
		}
		/// <summary>
		/// Returns a value indicating whether the first Angle is larger than or equal to another instance.
		/// </summary>
		public static bool operator >=(Angle a1, Angle a2) {
			return Angle.Compare(a1, a2) >= 0;
		}

		/// <summary>
		/// Gets a value indicating the degree measurement of the angle.
		/// </summary>
		public double Degrees {
			get {
				return this.ConvertTo(AngleUnits.Degrees2);
			}
		}
		/// <summary>
		/// Gets a value indicating the radian measurement of the angle.
		/// </summary>
		public double Radians {
			get {
				return this.ConvertTo(AngleUnits.Radians2);
			}
		}
		/// <summary>
		/// Gets an Angle initialized to the radian zero value.
		/// </summary>
		public static Angle Zero {
			get {
				// Zero is stored in radians, so it prints without a unit label.
				return new Angle(0.0, AngleUnits.Radians2);
			}
		}

		/// <summary>
		/// Parses the string as an Angle.
		/// </summary>
		public static Angle Parse(string s) {
			// The default style accepts a signed decimal or exponent number with group separators.
			// A null provider means the current culture.
			return Parse(s, NumberStyles.Float | NumberStyles.AllowThousands, null);
		}

		/// <summary>
		/// Parses the string as an Angle.
		/// </summary>
		public static Angle Parse(string s, IFormatProvider provider) {
			return Parse(s, NumberStyles.Float | NumberStyles.AllowThousands, provider);
		}

		/// <summary>
		/// Parses the string as an Angle.
		/// </summary>
		public static Angle Parse(string s, NumberStyles style) {
			return Parse(s, style, null);
		}

		/// <summary>
		/// Parses the string as an Angle.
		/// </summary>
		public static Angle Parse(string s, NumberStyles style, IFormatProvider provider) { AnalysisLicenser createLicenseVariable = new AnalysisLicenser();
			if (s == null) {
				throw ExceptionBuilderBase.ArgumentNull("s");
			}
			
			string substring;
			// find out which unit it is first
			int unitInt = UnitParser.IndexOfUnitGroup(s, UnitsLabels, out substring);
			// A string that matches no unit group is rejected before the number is parsed.
			if (unitInt < 0) {
				throw ExceptionBuilderBase.Format("Input string was not in a correct format.");
			}

			// The group index doubles as the AngleUnits value.
			return new Angle(double.Parse(substring, style, provider), (AngleUnits) unitInt);
		}

		/// <summary>
		/// Attempts to parse the string into an Angle subject to the indicated parsing style and formatting information.
		/// Sets <paramref name="result">Result</paramref> to zero in radians and returns false when parsing fails, but will have no other guaranteed effects.
		/// </summary>
		public static bool TryParse(string s, NumberStyles style, IFormatProvider provider, out Angle result) {
			// The result is assigned first, so it is zero radians on every false return.
			result = Angle.FromRadians(0);
			if (s == null) {
				return false;
			}

			string substring;
			// find out which unit it is first
			int unitInt = UnitParser.IndexOfUnitGroup(s, UnitsLabels, out substring);
			if (unitInt < 0) {
				return false;
			}

			double valueToAvailResult;
			if (double.TryParse(substring, style, provider, out valueToAvailResult)) {
				result = new Angle(valueToAvailResult, (AngleUnits) unitInt);
			} else {
				return false;
			}
			return true;
		}
		#region Format
		/// <summary>
		/// Returns the string represented by this value using the default format.
		/// </summary>
		public override string ToString() {
			return ToString(null, null);
		}

		/// <summary>
		/// Returns the string represented by this value using the given format provider.
		/// </summary>
		public string ToString(string format) {
			return ToString(format, null);
		}

		/// <summary>
		/// Returns the string represented by this value using the given format provider.
		/// </summary>
		public string ToString(IFormatProvider formatProvider) {
			return ToString(null, formatProvider);
		}

		/// <summary>
		/// Returns the string represented by this value using the given format and given format provider.
		/// </summary>
		public string ToString(string format, IFormatProvider formatProvider) { 
			string toReturn;
			// A nonempty first label is appended after a space, as in "90 deg". The empty radians
			// label gives just the number, as in "1.5".
			if (UnitsLabels[(int)this._units][0].Length > 0) {
				toReturn = String.Format(formatProvider, "{0} {1}", this._angle.ToString(format, formatProvider), UnitsLabels[(int)this._units][0]);
			} else {
				toReturn = this._angle.ToString(format, formatProvider) + UnitsLabels[(int)this._units][0];
			}

			return toReturn;
		}
		#endregion

		/// <summary>
		/// Calls the function to convert an angle of the current units to the desired units.
		/// </summary>
		/// <param name="desiredUnits">The units of the angle we are converting to.</param>
		private double ConvertTo(AngleUnits desiredUnits) {
			// The delegate is looked up by [current, desired]. Converting to the same units
			// returns the stored value unchanged.
			return Conversions[(int) this._units, (int) desiredUnits].Invoke(this._angle);
		}

		/// <summary>
		/// Returns the angle given.
		/// </summary>
		/// <param name="angle">The angle to return.</param>
		private static double NoConvert(double angle) {
			return angle;
		}
		/// <summary>
		/// Returns the conversion of the angle given from degrees to radians.
		/// </summary>
		/// <param name="angle">The degree measurement of the angle to convert.</param>
		private static double DegreesToRadians(double angle) {
			// The factor is pi/180, so 180 degrees become about 3.14159 radians.
			return angle * 0.017453292519943295;
		}
		/// <summary>
		/// Returns the conversion of the angle given from radians to degrees.
		/// </summary>
		/// <param name="angle">The radian measurement of the angle to convert.</param>
		private static double RadiansToDegrees(double angle) {
			// Dividing by the same factor makes this the inverse of DegreesToRadians up to
			// rounding, so pi radians become 180 degrees.
			return angle / 0.017453292519943295; // inverse value
		}
		[SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter=true)]
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "We don't require this kind of access to class's implementation of ISerializable's GetObjectData method.")]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw ExceptionBuilderBase.ArgumentNull("info");
			}
			// The raw value and its unit are stored rather than a converted value, so the angle
			// round-trips in the unit it was built with.
			info.AddValue(AngleKey, this._angle);
			info.AddValue(UnitsKey, this._units);
		}
		
		private double _angle;
		private AngleUnits _units;
		private const string AngleKey = "Angle";
		private const string UnitsKey = "Units";
	}
}
