/*
 * Represents a mass as a magnitude plus the unit it was entered in, kilograms or pounds, and
 * converts it only when a value is read. GetValue picks a delegate from a 2×2 table indexed by
 * stored and requested unit. Comparison, equality and arithmetic convert the right operand into
 * the left operand's unit. Parse and TryParse split text into a number and a unit label through
 * UnitParser, whose index is cast to the unit enum, and ToString writes the stored unit's short
 * label. Serialization writes and reads the magnitude and unit under two fixed keys.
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

	[DebuggerDisplay(@"\{Kilograms={Kilograms} Pounds={Pounds}}")]
	[Serializable]
	public struct Mass: IComparable, ISerializable, IFormattable
	{
		#region Local Types

		/// <summary>
		/// The enum values index Conversions and UnitsLabels, so the enum, the table rows and the
		/// label rows must stay in kilograms, pounds order.
		/// </summary>
		private enum MassUnit
		{
			Kilograms2	= 0,
			Pounds2		= 1
		}

		private delegate double MassConversion(double length);

		#endregion
    
        #region Mass Conversion Definitions

        private static MassConversion NoConvert_            = new MassConversion(Mass.NoConvert);
        private static MassConversion KilogramsToPounds_     = new MassConversion(Mass.KilogramsToPounds);
        private static MassConversion PoundsToKilograms_     = new MassConversion(Mass.PoundsToKilograms);

        /// <summary>
        /// The row is the stored unit and the column the requested one. Conversions[1, 0] turns 10
        /// lb into 10 * 0.45359237 = 4.5359237 kg, and the diagonal returns a value unchanged.
        /// </summary>
        private static MassConversion[,] Conversions = new MassConversion[,]
        {
        	{ NoConvert_,		KilogramsToPounds_},
        	{ PoundsToKilograms_,NoConvert_}
        };

        /// <summary>
        /// The row index equals the enum value; ToString writes element 0, and the matched row
        /// becomes the unit in Parse.
        /// </summary>
        private static string[][] UnitsLabels = new string [][]
        {
        	new string[] { "kg", "kilograms"},
        	new string[] { "lb", "pounds"},
        };

        #endregion
    
        #region Local Fields

        #region Serialization

        private const string MassKey = "Mass";
        private const string UnitsKey = "Units";

		#endregion

		/// <summary>
		/// The magnitude in the unit held in _units; it is never normalized to kilograms.
		/// </summary>
		private double _mass;
		private MassUnit _units;

		#endregion

		#region Constructors

        /// <summary>
        /// Runs once, before the type is first used, and constructs an AnalysisLicenser; the
        /// factory methods and Parse construct another on each call.
        /// </summary>
        static Mass()
        {
            AnalysisLicenser license = new AnalysisLicenser();
        }

		private Mass(double mass, MassUnit units)
		{
			_mass = mass;
			_units  = units;
		}

		/// <summary>
		/// Reads back what GetObjectData wrote under MassKey and UnitsKey, so both must keep using
		/// the same key names.
		/// </summary>
		private Mass(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }
			this._mass = info.GetDouble(MassKey);
			this._units =  (MassUnit)info.GetValue(UnitsKey, typeof(MassUnit));
		}

		#endregion

		#region Operators

		public static Mass operator+(Mass m)
		{
			return m.Plus();
		}

		public static Mass operator-(Mass m)
		{
			return m.Negate();
		}

		public static Mass operator+(Mass m1, Mass m2)
		{
			return m1.Add(m2);
		}

		public static Mass operator-(Mass m1, Mass m2)
		{
			return m1.Subtract(m2);
		}

		/// <summary>
		/// Every comparison operator goes through Compare, so the right operand is converted into
		/// the left operand's unit.
		/// </summary>
		public static bool operator==(Mass m1, Mass m2)
		{
			return Compare(m1, m2)==0;
		}

		public static bool operator!=(Mass m1, Mass m2)
		{
			return Compare(m1, m2)!=0;
		}

		public static bool operator<(Mass m1, Mass m2)
		{
			return Compare(m1, m2)<0;
		}

		public static bool operator>(Mass m1, Mass m2)
		{
			return Compare(m1, m2)>0;
		}

		public static bool operator<=(Mass m1, Mass m2)
		{
			return Compare(m1, m2)<=0;
		}

		public static bool operator>=(Mass m1, Mass m2)
		{
			return Compare(m1, m2)>=0;
		}

		#endregion

		#region Public Static Methods

		public static Mass FromKilograms(double kilograms)
		{
            AnalysisLicenser license = new AnalysisLicenser();
			return new Mass(kilograms, MassUnit.Kilograms2);
		}

		public static Mass FromPounds(double pounds)
		{
            AnalysisLicenser license = new AnalysisLicenser();
			return new Mass(pounds, MassUnit.Pounds2);
		}

		/// <summary>
		/// Converts m2 into m1's unit before comparing. For example, FromKilograms(0.45359237)
		/// against FromPounds(1) reads the pound as 0.45359237 kg and returns 0. A NaN magnitude in
		/// m1 fails both tests and gives 1.
		/// </summary>
		public static int Compare(Mass m1, Mass m2)
		{
			if (m1._mass<m2.GetValue(m1._units))
			{
				return -1;
			}
			if (m1._mass==m2.GetValue(m1._units))
			{
				return 0;
			}
			return 1;
		}

		public static bool Equals(Mass m1, Mass m2)
		{
			return m1.Equals(m2);
		}

		/// <summary>
		/// Zero kilograms; zero converts to zero, so this equals a zero mass in pounds.
		/// </summary>
		public static Mass Zero
		{
			get { return new Mass(0.0, MassUnit.Kilograms2); }
		}

		#endregion

		#region Public Methods

		public Mass Plus()
		{
			return this;
		}

		public Mass Negate()
		{
			return new Mass(-1.0*this._mass, this._units);
		}

		/// <summary>
		/// The sum keeps this value's unit: 1 kg plus 1 lb gives 1 + 0.45359237 = 1.45359237 kg.
		/// </summary>
		public Mass Add(Mass m)
		{
			return new Mass(this._mass+m.GetValue(this._units), this._units);
		}

		public Mass Subtract(Mass m)
		{
			return new Mass(this._mass-m.GetValue(this._units), this._units);
		}

		/// <summary>
		/// Hashes the value read in kilograms, so a mass entered in pounds can share a hash with
		/// its kilogram equivalent. IEEERemainder keeps finite values within int range before the
		/// cast truncates the fraction.
		/// </summary>
		public override int GetHashCode()
		{
			return (int)System.Math.IEEERemainder(this.GetValue(MassUnit.Kilograms2), Int32.MaxValue);
		}

		/// <summary>
		/// A null argument sorts before this value; a non-Mass argument throws the comparison
		/// error.
		/// </summary>
		public int CompareTo(Object obj)
		{
			if (obj==null)
			{
				return 1;
			}
			if (!(obj is Mass))
			{
				throw ExceptionBuilder.InvalidCompare(this.GetType(), obj.GetType());
			}
			return Compare(this, (Mass)obj);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is Mass))
			{
				return false;
			}
			return this.Equals((Mass)obj);
		}

		public bool Equals(Mass m)
		{
			return this._mass == m.GetValue(this._units);
		}

		public static Mass Parse(string s) 
		{
			return Parse(s, NumberStyles.AllowLeadingWhite | 
				NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | 
				NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | 
				NumberStyles.AllowExponent, null);
		}

		public static Mass Parse(string s, IFormatProvider provider) 
		{
			return Parse(s, NumberStyles.AllowLeadingWhite | 
				NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | 
				NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | 
				NumberStyles.AllowExponent, provider);
		}

		public static Mass Parse(string s, NumberStyles style)
		{
			return Parse(s, style, null);
		}
    
		/// <summary>
		/// Locates the unit label, then parses only the number text with the given style and
		/// provider. A missing unit throws the format error, and bad number text throws from
		/// Double.Parse.
		/// </summary>
		public static Mass Parse(string s, NumberStyles style, IFormatProvider provider)
		{
            AnalysisLicenser license = new AnalysisLicenser();
			if (s==null)
			{
                throw ExceptionBuilderBase.ArgumentNull("s");
			}
			string numberString;
			int unitValue = UnitParser.IndexOfUnitGroup(s, UnitsLabels, out numberString);
			if (unitValue<0)
			{
                throw ExceptionBuilderBase.Format("Input string was not in a correct format.");
			}
			double value = Double.Parse(numberString, style, provider);
			return new Mass(value,(MassUnit)unitValue);
		}

		/// <summary>
		/// Returns false instead of throwing for a null string, a missing unit or an unparsable
		/// number; result is preset to zero kilograms for those cases.
		/// </summary>
		public static bool TryParse(string s, NumberStyles style, IFormatProvider provider, out Mass result)
		{
			//set to a default
			result = Mass.FromKilograms(0);
			if (s==null)
			{
				return false;
			}

			//get the number and the unit label
			string numberString;
			int unitValue = UnitParser.IndexOfUnitGroup(s, UnitsLabels, out numberString);
			if (unitValue<0) //no unit found
			{
				return false;
			}

			double value;
			if (Double.TryParse(numberString, style, provider, out value)) //value is found
			{
				result = new Mass(value,(MassUnit)unitValue);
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
		/// Formats the magnitude alone and appends the stored unit's short label, for example "2.5
		/// kg", without converting.
		/// </summary>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			string result = string.Format(formatProvider, "{0} {1}", this._mass.ToString(format, formatProvider), UnitsLabels[(int)_units][0]);
			return result;
		}

		#endregion

		#region Public Properties

		public double Kilograms
		{
			get { return this.GetValue(MassUnit.Kilograms2); }
		}

		public double Pounds
		{
			get { return this.GetValue(MassUnit.Pounds2); }
		}

		#endregion

		#region Private Methods
    
		private double GetValue (MassUnit to)
		{
			return Conversions[(int)this._units, (int)to](this._mass);
		}

        private static double NoConvert (double mass) { return mass; }
        /// <summary>
        /// One pound is 0.45359237 kg, so 1 kg divided by that gives about 2.2046 lb.
        /// </summary>
        private static double KilogramsToPounds (double mass) { return mass / 0.45359237; }
        private static double PoundsToKilograms (double mass) { return mass * 0.45359237; } 

		#endregion

		#region Interface ISerializable

		/// <summary>
		/// Writes the magnitude and unit under the keys the private constructor reads; the
		/// LinkDemand limits direct callers to code with serialization formatter permission.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter=true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }
			info.AddValue(MassKey, this._mass);
			info.AddValue(UnitsKey, this._units);
		}

		#endregion
	}

	#endregion
}
