using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Drawing.Design;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web.UI;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;
namespace NationalInstruments.UI
{
	/// <summary>Implements a value range.</summary>
	[TypeConverter(typeof(RangeConverter))]
	[Editor("NationalInstruments.UI.Internal.Design.RangeEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
	[DebuggerDisplay(@"\{Minimum={Minimum} Maximum={Maximum}}")]
	[DesignerSerializer("NationalInstruments.UI.Internal.Design.RangeCodeDomSerializer, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))]
	public class Range : ICloneable
	{
		private double rangeMinimum;
		private double rangeMaximum;
		private const string format = "{0}: Minimum={1}{2}Maximum={3}";
		private const string parseRegEx = @".*Minimum\=(?<minimum>.+)\{0}Maximum\=(?<maximum>.+)";
		/// <summary>Represents a <see cref="Range"/> with a minimum and maximum of zero.</summary>
		public static readonly Range Empty =  new Range();
		/// <summary>Represents a <see cref="Range"/> that contains all values.</summary>
		public static readonly Range All = new Range(double.NegativeInfinity, double.PositiveInfinity);
		/// <summary>
		/// Builds the zero-width range behind Empty. Public callers cannot get equal bounds any
		/// other way.
		/// </summary>
		internal Range()
		{
			rangeMinimum = 0.0;
			rangeMaximum = 0.0;
		}
		/// <summary>Initializes a new instance of the <see cref="Range"/> class that contains the specified minimum and maximum values.</summary>
		/// <param name="minimum">The beginning of the range.</param>
		/// <param name="maximum">The end of the range.</param>
		public Range(double minimum, double maximum)
		{
			// Every public constructor keeps Minimum strictly below Maximum, so only the internal
			// constructor can build a range with equal bounds, which is how Empty exists.
			if(minimum == maximum)
				throw ExceptionBuilder.RangeMinimumEqualsMaximum();
			// An infinite minimum is allowed only at negative infinity and an infinite maximum
			// only at positive infinity. NaN is rejected on both sides because every comparison
			// with NaN is false.
			if( minimum > maximum|| double.IsPositiveInfinity(minimum) || double.IsNaN(minimum))
				throw ExceptionBuilderBase.ArgumentOutOfRange("minimum");
			if(double.IsNegativeInfinity(maximum) || double.IsNaN(maximum))
				throw ExceptionBuilderBase.ArgumentOutOfRange("maximum");
			this.rangeMinimum = minimum;
			this.rangeMaximum = maximum;
		}
		/// <summary>Initializes a new instance of the <see cref="Range"/> class	that contains the specified minimum and maximum values.</summary>
		/// <param name="minimum">The beginning of the range.</param>
		/// <param name="maximum">The end of the range.</param>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="minimum"/> is greater than <paramref name="maximum"/>.</exception>
		/// <exception cref="ArgumentException"><paramref name="minimum"/> is equal to <paramref name="maximum"/>.</exception>
		public Range(System.DateTime minimum, System.DateTime maximum)
		{
			if(minimum == maximum)
				throw ExceptionBuilderBase.InvalidArgument("minimum", string.Format("{0} is equal to {1}","minimum","maximum"));
			if(minimum> maximum)
				throw ExceptionBuilderBase.ArgumentOutOfRange("minimum", string.Format("{0} is greater than {1}","minimum","maximum"));
			this.rangeMinimum = (double) DataConverter.Convert(minimum, typeof(double));
			this.rangeMaximum = (double) DataConverter.Convert(maximum, typeof(double));
		}
		/// <summary>Initializes a new instance of the <see cref="Range"/> class	that contains the specified minimum and maximum values.</summary>
		/// <param name="minimum">The minimum value.</param>
		/// <param name="increment">The amount to add to <paramref name="minimum"/> to determine the maximum value.</param>
		public Range(System.DateTime minimum, System.TimeSpan increment)
		{
			// The increment must be strictly positive so the maximum ends up above the minimum, as
			// the other constructors require. A zero or negative TimeSpan throws.
			if(increment.TotalMilliseconds<= 0.0)
				throw ExceptionBuilder.TimeSpanMustBePositive("increment");
			this.rangeMinimum = (double) DataConverter.Convert(minimum, typeof(double));
			// If minimum plus increment goes past DateTime.MaxValue, the DateTime addition throws
			// before any field is set.
			this.rangeMaximum = (double) DataConverter.Convert(minimum+increment, typeof(double));
		}
		/// <summary>Determines whether the specified <see cref="Object"/> is equal to the current instance.</summary>
		/// <param name="obj">The <see cref="Object"/> to compare with the current <see cref="Range"/>.</param>
		/// <returns><B>true</B> if the specified <see cref="Object"/> is equal to the current instance; otherwise, <B>false</B>.</returns>
		public override bool Equals(object obj)
		{
			Range target = obj as Range;
			return target != null && Equals(target);
		}
		/// <summary>Determines whether the specified <see cref="Range"/> is equal to the current instance.</summary>
		/// <param name="range">The <see cref="Range"/> to compare with the current <see cref="Range"/>.</param>
		/// <returns><B>true</B> if the specified <see cref="Range"/> is equal to the current instance; otherwise, <B>false</B>.</returns>
		public bool Equals(Range range)
		{
			// The cast to object compares by reference, so the overloaded == operator is not
			// called and cannot recurse back into Equals.
			if((object)range == null) 
			{
				return false;
			}
			return this.rangeMinimum == range.rangeMinimum && this.rangeMaximum == range.rangeMaximum;
		}
		/// <summary>Serves as a hash function for a particular type, suitable for use in hashing algorithms and data structures like a hash table.</summary>
		/// <returns>Returns a <see cref="Int32"/> hash code for the current <see cref="Range"/>.</returns>
		public override int GetHashCode()
		{
			return this.rangeMinimum.GetHashCode() ^ (this.rangeMaximum.GetHashCode() * 31);
		}
		/// <summary>Returns a <see cref="String"/> that represents the current <see cref="Range"/>.</summary>
		/// <returns>Returns a <see cref="String"/> that represents the current <see cref="Range"/></returns>
		public override string ToString()
		{
			// The output has the form "Range: Minimum=1,Maximum=5" when the culture's list
			// separator is ",". This is the labelled form that Parse accepts, so the string
			// round-trips under the same culture.
			return string.Format(CultureInfo.CurrentCulture, format, this.GetType().Name, this.rangeMinimum, CultureInfo.CurrentCulture.TextInfo.ListSeparator, this.rangeMaximum);
		}
		/// <summary>Gets the minimum value of the range.</summary>
		/// <value>The minimum value of the range.</value>
		public double Minimum
		{
			get
			{
				return this.rangeMinimum;
			}
		}
		/// <summary>Gets the minimum value of the this instance as a <see cref="DateTime"/>.</summary>
		/// <value>The minimum value of this instance as a <see cref="DateTime"/> structure.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.DateTime MinimumDateTime
		{
			get
			{
				return (System.DateTime) DataConverter.Convert(this.rangeMinimum, typeof(System.DateTime));
			}
		}
		/// <summary>Gets the maximum value in the range.</summary>
		/// <value>The maximum value in the range.</value>
		public double Maximum
		{
			get
			{
				return this.rangeMaximum;
			}
		}
		/// <summary>Gets the maximum value of the this instance as a <see cref="DateTime"/>.</summary>
		/// <value>The maximum value of this instance as a <see cref="DateTime"/> structure.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.DateTime MaximumDateTime
		{
			get
			{
				return (System.DateTime) DataConverter.Convert(this.rangeMaximum, typeof(System.DateTime));
			}
		}
		/// <summary>Gets the difference between the maximum and minimum values.</summary>
		/// <value>The difference between the maximum and minimum values.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double Interval
		{
			get
			{
				return Maximum-Minimum;
			}
		}
		/// <summary>Gets the difference between the value of the <see cref="MaximumDateTime"/> and <see cref="MinimumDateTime"/> properties.</summary>
		/// <value>The difference between the value of the <see cref="MaximumDateTime"/> and <see cref="MinimumDateTime"/> properties as a <see cref="TimeSpan"/> structure.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.TimeSpan IntervalDateTime
		{
			get
			{
				return MaximumDateTime-MinimumDateTime;
			}
		}
		/// <summary>Creates a deep copy of this object.</summary>
		/// <returns>Returns a deep copy of this object.</returns>
		public virtual object Clone()
		{
			// The public constructor rejects equal bounds, so a zero-width range has to be copied
			// through the internal constructor. The == here compares values, so any range equal to
			// 0..0 takes this path.
			if(this == Empty)
				return new Range();
			return new Range(this.rangeMinimum, this.rangeMaximum);
		}
		/// <summary>Determines whether one range is a subset of another range.</summary>
		/// <param name="range">The range to check.</param>
		/// <returns>
		/// <B>true</B> if <paramref name="range"/> is a subset of this range; otherwise, <B>false</B>.
		/// </returns>
		public bool Contains(Range range)
		{
			// Both bounds are inclusive, so a range contains itself.
			return this.rangeMinimum <= range.rangeMinimum && range.rangeMaximum <= this.rangeMaximum;
		}
		/// <summary>Determines whether a value is a subset of this range.</summary>
		/// <param name="value">The value to check.</param>
		/// <returns>
		/// <B>true</B> if <paramref name="value"/> is a subset of this range; otherwise, <B>false</B>.
		/// </returns>
		public bool Contains(double value)
		{
			// Inclusive at both ends. A NaN value is never contained because comparisons with NaN
			// are false.
			return this.rangeMinimum <= value && value <= this.rangeMaximum;
		}
		/// <summary>Determines whether one range overlaps another range.</summary>
		/// <param name="range">The range to check.</param>
		/// <returns>
		/// <B>true</B> if <paramref name="range"/> intersects with this range; otherwise, <B>false</B>.
		/// </returns>
		public bool Intersects(Range range)
		{
			if(range == null)
				throw ExceptionBuilderBase.ArgumentNull("range");
			// The four endpoint tests find overlap when either end of range lies within this
			// range. Sharing only one boundary point still counts, for example 0..5 and 5..10.
			if(this.rangeMinimum <= range.Minimum && range.Minimum < this.rangeMaximum)
				return true;
			if(this.rangeMinimum < range.Minimum && range.Minimum <= this.rangeMaximum)
				return true;
			if(this.rangeMinimum <= range.Maximum && range.Maximum < this.rangeMaximum)
				return true;
			if(this.rangeMinimum < range.Maximum && range.Maximum <= this.rangeMaximum)
				return true;
			// This covers the remaining case, where range encloses this range entirely. For
			// example, this is 2..3 and range is 0..10, so neither endpoint of range falls inside
			// 2..3.
			return range.Contains(this);
		}
		/// <summary>Creates a new <see cref="Range"/> that is the union of two existing ranges.</summary>
		/// <param name="range1">The first <see cref="Range"/>.</param>
		/// <param name="range2">The second <see cref="Range"/>.</param>
		/// <returns>A new <see cref="Range"/> that is the union of the two specified ranges.</returns>
		public static Range Union(Range range1, Range range2)
		{
			if(range1 == null)
				throw ExceptionBuilderBase.ArgumentNull("range1");
			if(range2 == null)
				throw ExceptionBuilderBase.ArgumentNull("range2");
			double minimum;
			// Takes the smaller minimum and the larger maximum. For example, 0..2 and 5..9 give
			// 0..9, which also covers the gap between the two inputs.
			if(range1.Minimum<range2.Minimum)
				minimum = range1.Minimum;
			else
				minimum = range2.Minimum;
			double maximum;
			if(range1.Maximum>range2.Maximum)
				maximum = range1.Maximum;
			else
				maximum = range2.Maximum;
			// The result is built with the public constructor. When both inputs equal Empty, this
			// gets equal bounds and throws.
			return new Range(minimum, maximum);
		}
		/// <overloads>Determines whether <paramref name="range1"/> is equal to <paramref name="range2"/>.</overloads>
		/// <summary>Determines whether <paramref name="range1"/> is equal to <paramref name="range2"/>.</summary>
		/// <param name="range1">The first range to compare.</param>
		/// <param name="range2">The second range to compare.</param>
		/// <returns>Returns <B>true</B> if <paramref name="range1"/> is equal to <paramref name="range2"/>; otherwise, <B>false</B>.</returns>
		public static bool operator ==(Range range1, Range range2)
		{
			// Both operands are cast to object so these null checks do not call this operator
			// again. When only range2 is null, Equals(Range) returns false.
			if((object)range1 == null && (object)range2 == null)
				return true;
			if((object)range1 == null && (object)range2 != null)
				return false;
			return range1.Equals(range2);
		}
		/// <summary>Determines whether <paramref name="range1"/> is not equal to <paramref name="range2"/>.</summary>
		/// <param name="range1">The first range to compare.</param>
		/// <param name="range2">The second range to compare.</param>
		/// <returns>Returns <B>true</B> if <paramref name="range1"/> is not equal to <paramref name="range2"/>; otherwise, <B>false</B>.</returns>
		public static bool operator !=(Range range1, Range range2)
		{
			return !(range1 == range2);
		}
		/// <overloads>Converts the string to its <see cref="Range"/> value.</overloads>
		/// <summary>Converts the string to its <see cref="Range"/> value.</summary>
		/// <param name="value">The string to parse.</param>
		/// <returns>Returns the value that results from parsing value.</returns>
		/// <remarks>
		/// 	<para>The string must be in the form <B>Minimum={0}{1}Maximum={2}</B> or <B>{0}{1}{2}</B>, where {0} is the minimum, {1} is the current culture's ListSeparator, and {2} is the maximum.
		/// The minimum and maximum are parsed as <see cref="Double"/> values using the current culture.</para>
		/// 	<para>If both the minimum and the maximum are zero, <see cref="Empty"/> is returned.</para>
		/// </remarks>
		/// <exception cref="FormatException">The string is not in the correct format or is empty.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is null.</exception>
		public static Range Parse(string value)
		{
			return Parse(value, CultureInfo.CurrentCulture, CultureInfo.CurrentCulture);
		}
		/// <summary>Converts the string to its <see cref="Range"/> value.</summary>
		/// <param name="value">The string to parse.</param>
		/// <param name="formatProvider">A <see cref="IFormatProvider"/> for parsing the <paramref name="value"/>.</param>
		/// <param name="culture">A <see cref="CultureInfo"/> for parsing the <paramref name="value"/>.</param>
		/// <returns>Returns the <see cref="Range"/> value of this instance.</returns>
		/// <remarks>
		/// 	<para>See the remarks for <see cref="Range.Parse(string)"/> for details about the format of <paramref name="value"/>.</para>
		/// </remarks>
		/// <exception cref="FormatException">The string is not in the correct format or is empty.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="value"/>, <paramref name="formatProvider"/>, or <paramref name="culture"/> is null.</exception>
		public static Range Parse(string value, IFormatProvider formatProvider, CultureInfo culture)
		{
			if(value==null)
				throw ExceptionBuilderBase.ArgumentNull("value");
			if(value.Length==0)
				throw ExceptionBuilderBase.Format("value");
			if(formatProvider == null)
				throw ExceptionBuilderBase.ArgumentNull("formatProvider");
			if(culture == null)
				throw ExceptionBuilderBase.ArgumentNull("culture");
			value = value.Trim();
			string rangeMinimumString;
			string rangeMaximumString;
			// The pattern needs a literal separator, so the format string puts a backslash in
			// front of it. With "," the separator becomes "\,". The culture passed in chooses the
			// separator, and formatProvider is used to parse the numbers.
			Regex regEx = new Regex(string.Format(CultureInfo.InvariantCulture, parseRegEx, culture.TextInfo.ListSeparator));
			Match match = regEx.Match(value);
			// The labelled form is tried first and ignores any prefix before "Minimum=". For
			// example, "Range: Minimum=1,Maximum=5" gives "1" and "5".
			if(match.Success)
			{
				rangeMinimumString = match.Groups["minimum"].Value;
				rangeMaximumString = match.Groups["maximum"].Value;
			}
			else
			{
				// Otherwise the bare form "1,5" is split on every character of the separator.
				// Exactly two pieces are required, so "1,5,7" and "15" both fail.
				string[] values = value.Split(culture.TextInfo.ListSeparator.ToCharArray());
				if(values.Length <= 1 || values.Length > 2)
				{
					throw ExceptionBuilderBase.Format("value");
				}
				rangeMinimumString = values[0];
				rangeMaximumString = values[1];
			}
			double temporaryMinimum;
			double temporaryMaximum;
			// Only a FormatException is rewrapped here. Other parse failures, such as a value
			// outside the double range, propagate unchanged.
			try
			{
				temporaryMinimum = double.Parse(rangeMinimumString, formatProvider);
			}
			catch(FormatException e)
			{
				throw ExceptionBuilder.InvalidFormatForDouble("minimum", e);
			}
			try
			{
				temporaryMaximum = double.Parse(rangeMaximumString, formatProvider);
			}
			catch(FormatException e)
			{
				throw ExceptionBuilder.InvalidFormatForDouble("maximum", e);
			}
			// Two zero bounds map to the shared Empty instance, because the public constructor
			// would reject equal bounds. Any other equal pair, such as "3,3", still throws.
			if(temporaryMinimum == 0 && temporaryMaximum == 0)
				return Empty;
			return new Range(temporaryMinimum, temporaryMaximum);
		}
		/// <summary>
		/// Clamps value into the inclusive bounds. For a 0..10 range, 12 gives 10 and -1 gives 0.
		/// NaN fails both comparisons and is returned unchanged.
		/// </summary>
		internal double CoerceToRange(double value)
		{
			if (value < Minimum)
				value = Minimum;
			else if (value > Maximum)
				value = Maximum;
			return value;
		}
	}
	/// <summary>Represents a refresh item update response returned by a <see cref="RefreshCallback"/>.</summary>
	/// <remarks>This class is stateless and immutable.</remarks>
	public class RefreshCallbackResult
	{
		/// <summary>The blank parameter that will result in a cancelled callback.</summary>
		public static readonly RefreshCallbackResult None = new RefreshCallbackResult(RefreshCallbackResultTypes.None, string.Empty, null, null, null, null, null);
		private RefreshCallbackResultTypes type;
		private string clientID;
		private string value;
		private string hiddenFieldName;
		private string hiddenFieldValue;
		private string imageUrl;
		private string toolTip;
		private const string DefaultToolTip = null;
		/// <summary>Creates a <see cref="RefreshCallbackResult"/> that represents a image update.</summary>
		/// <param name="clientID">The UniqueID of the object being updated.</param>
		/// <param name="imageUrl">The URL of the image to update the control with.</param>
		/// <returns>A <see cref="RefreshCallbackResult"/> that represents a image update.</returns>
		public static RefreshCallbackResult CreateImageResult(string clientID, string imageUrl)
		{
			return CreateImageResult(clientID, imageUrl, (string)null);
		}
		/// <summary>Creates a <see cref="RefreshCallbackResult"/> that represents a image update.</summary>
		/// <param name="clientID">The UniqueID of the object being updated.</param>
		/// <param name="imageUrl">The URL of the image to update the control with.</param>
		/// <param name="toolTip">The tooltip to update the control with.</param>
		/// <returns>A <see cref="RefreshCallbackResult"/> that represents a image update.</returns>
		public static RefreshCallbackResult CreateImageResult(string clientID, string imageUrl, string toolTip)
		{
			if(clientID == null)
				throw ExceptionBuilderBase.ArgumentNull("clientID");
			return new RefreshCallbackResult(RefreshCallbackResultTypes.Image, clientID, null, null, null, imageUrl, toolTip);
		}
		/// <summary>Creates a <see cref="RefreshCallbackResult"/> that represents a hidden field and image update.</summary>
		/// <param name="clientID">The UniqueID of the object being updated.</param>
		/// <param name="imageUrl">The URI reference of the image to update the control with.</param>
		/// <param name="hiddenFieldName">The name of the hidden field to update.</param>
		/// <param name="hiddenFieldValue">The value of the hidden field to update the control with.</param>
		/// <returns>A <see cref="RefreshCallbackResult"/> that represents a image update.</returns>
		public static RefreshCallbackResult CreateImageResult(string clientID, string imageUrl, string hiddenFieldName, string hiddenFieldValue)
		{
			return CreateImageResult(clientID, imageUrl, hiddenFieldName, hiddenFieldValue, (string)null);
		}
		/// <summary>Creates a <see cref="RefreshCallbackResult"/> that represents a hidden field and image update.</summary>
		/// <param name="clientID">The UniqueID of the object being updated.</param>
		/// <param name="imageUrl">The URI reference of the image to update the control with.</param>
		/// <param name="hiddenFieldName">The name of the hidden field to update.</param>
		/// <param name="hiddenFieldValue">The value of the hidden field to update the control with.</param>
		/// <param name="toolTip">The tooltip to update the control with.</param>
		/// <returns>A <see cref="RefreshCallbackResult"/> that represents a image update.</returns>
		public static RefreshCallbackResult CreateImageResult(string clientID, string imageUrl, string hiddenFieldName, string hiddenFieldValue, string toolTip)
		{
			if(clientID == null)
				throw ExceptionBuilderBase.ArgumentNull("clientID");
			// Type is a flag combination here, so readers should test each flag separately rather
			// than compare Type to a single value.
			return new RefreshCallbackResult(RefreshCallbackResultTypes.HiddenField|RefreshCallbackResultTypes.Image, clientID, null, hiddenFieldName, hiddenFieldValue, imageUrl, toolTip);
		}
		/// <summary>Creates a <see cref="RefreshCallbackResult"/> that represents a value.</summary>
		/// <param name="clientID">The UniqueID of the object being updated.</param>
		/// <param name="value">The value to update the control with.</param>
		/// <returns>A <see cref="RefreshCallbackResult"/> that represents a value.</returns>
		public static RefreshCallbackResult CreateValueResult(string clientID, string value)
		{
			if(clientID == null)
				throw ExceptionBuilderBase.ArgumentNull("clientID");
			return new RefreshCallbackResult(RefreshCallbackResultTypes.Value, clientID, value, null, null, null, null);
		}
		/// <summary>Creates a <see cref="RefreshCallbackResult"/> that represents a hidden field and value.</summary>
		/// <param name="clientID">The UniqueID of the object being updated.</param>
		/// <param name="value">The value to update the control with.</param>
		/// <param name="hiddenFieldName">The name of the hidden field to update.</param>
		/// <param name="hiddenFieldValue">The value of the hidden field to update the control with.</param>
		/// <returns>A <see cref="RefreshCallbackResult"/> that represents a hidden field and value.</returns>
		public static RefreshCallbackResult CreateValueResult(string clientID, string value, string hiddenFieldName, string hiddenFieldValue)
		{
			if(clientID == null)
				throw ExceptionBuilderBase.ArgumentNull("clientID");
			return new RefreshCallbackResult(RefreshCallbackResultTypes.HiddenField|RefreshCallbackResultTypes.Value, clientID, value, hiddenFieldName, hiddenFieldValue, null, null);
		}
		private RefreshCallbackResult(RefreshCallbackResultTypes type, string clientID, string value, string hiddenFieldName, string hiddenFieldValue, string imageUrl, string toolTip)
		{
			this.type = type;
			this.clientID = clientID;
			this.value = value;
			this.hiddenFieldName = hiddenFieldName;
			this.hiddenFieldValue = hiddenFieldValue;
			this.imageUrl = imageUrl;
			this.toolTip = toolTip;
		}
		/// <summary>Gets the type of update.</summary>
		/// <value>The <see cref="RefreshCallbackResultTypes"/> of update.</value>
		public RefreshCallbackResultTypes Type
		{
			get
			{
				return type;
			}
		}
		/// <summary>Gets the ID of the control to update.</summary>
		/// <value>The UniqueID of the object being updated.</value>
		public string ClientID
		{
			get
			{
				return clientID;
			}
		}
		/// <summary>Gets the attribute value to update.</summary>
		/// <value>The string value to update the sibling control with.</value>
		public string Value
		{
			get
			{
				return value;
			}
		}
		/// <summary>Gets the name of the hidden HTML field to update.</summary>
		/// <value>The UniqueID of the hidden field corresponding to the control being updated.</value>
		public string HiddenFieldName
		{
			get
			{
				return hiddenFieldName;
			}
		}
		/// <summary>Gets the attribute value of the hidden HTML field to update.</summary>
		/// <value>The string value to update the hidden field of the sibling control with.</value>
		public string HiddenFieldValue
		{
			get
			{
				return hiddenFieldValue;
			}
		}
		/// <summary>Gets the image value.</summary>
		/// <value>The URL of the image to update the sibling control with.</value>
		public string ImageUrl
		{
			get
			{
				return imageUrl;
			}
		}
		/// <summary>Gets the tooltip value.</summary>
		/// <value>The string value to update the sibling control's tooltip with.</value>
		public string ToolTip
		{
			get
			{
				return toolTip;
			}
		}
	}
	/// <summary>Represents the event arguments raised when it is time to update the sibling controls.</summary>
	public class RefreshEventArgs : EventArgs
	{
		private RefreshItemCollection clientIDCollection;
		/// <summary>Initializes a new instance of the <see cref="RefreshEventArgs"/> class.</summary>
		/// <param name="defaultItems">A <see cref="RefreshItemCollection"/> that contains the default items to update the controls with.</param>
		/// <exception cref="ArgumentNullException"><paramref name="defaultItems"/> is a null reference.</exception>
		public RefreshEventArgs(RefreshItemCollection defaultItems)
		{
			// Each default item is cloned so that handlers can edit RefreshItems without changing
			// the collection the caller passed in.
			if(defaultItems == null)
				throw ExceptionBuilderBase.ArgumentNull("defaultItems");
			this.clientIDCollection = new RefreshItemCollection();
			foreach(RefreshItem refreshItem in defaultItems)
			{
				this.clientIDCollection.Add((RefreshItem)refreshItem.Clone());
			}
		}
		/// <summary>Gets a <see cref="RefreshItemCollection"/> of items to recieve the updated values.</summary>
		/// <value>A <see cref="RefreshItemCollection"/> that contains copies of the default <see cref="RefreshItem"/>s.</value>
		/// <remarks>The <see cref="RefreshItemCollection"/> of <see cref="RefreshItem"/>s contains are the names of each control that should be refreshed.</remarks>
		public RefreshItemCollection RefreshItems
		{
			get
			{
				return this.clientIDCollection;
			}
		}
	}
	#region RefreshItem Class
	/// <summary>
	/// Represents an item to recieve the updated values given by the callback.
	/// </summary>
	/// <remarks>This class is NOT thread safe.</remarks>
	public sealed class RefreshItem : IStateManager, ICloneable
	{
		bool tracking;
		StateBag viewState;
		private const string ItemIDProperty = "ItemID";
		private const string ItemIDDefault = "";
		/// <summary>
		/// Initializes a new instance of the <see cref="RefreshItem"/> class.
		/// </summary>
		public RefreshItem()
		{
			this.tracking = false;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="RefreshItem"/> class.
		/// </summary>
		public RefreshItem(string itemID) : this()
		{
			if(itemID == null)
				throw ExceptionBuilderBase.ArgumentNull("itemID");
			this.ItemID = itemID;
		}
		/// <summary>Sets the item to update.</summary>
		/// <value>An <see cref="String"/> that identifies a server control that is updated in a refresh management control refresh event.</value>
		[Category("Behavior")]
		[DefaultValue(ItemIDDefault)]
		[Description("An ID that identifies a server control that is updated in a refresh management control refresh event.")]
		[IDReferenceProperty(typeof(IRefreshCallbackEventHandler))]
		[NotifyParentProperty(true)]
		[Themeable(false)]
		[TypeConverter(typeof(NationalInstruments.UI.Converters.RefreshItemIDConverter))]
		public string ItemID
		{
			get
			{
				// An ItemID that was never set, or that was lost to a state bag that was never
				// created, reads as an empty string rather than null.
				string itemID = (string)this.ViewState[ItemIDProperty];
				if(itemID != null)
				{
					return itemID;
				}
				return ItemIDDefault;
			}
			set
			{
				if(value == null)
					throw ExceptionBuilderBase.ArgumentNull("value");
				this.ViewState[ItemIDProperty] = value;
			}
		}
		private StateBag ViewState
		{
			get
			{
				// The bag is created lazily. If tracking began before the bag existed, tracking is
				// switched on here so that later changes are recorded as dirty and saved.
				if(this.viewState == null)
				{
					this.viewState = new StateBag(false);
					if(this.tracking)
						((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}
		/// <summary>Creates a deep copy of the specified instance of the <see cref="RefreshItem"/> class.</summary>
		/// <returns>A new copy of the <see cref="RefreshItem"/>.</returns>
		public object Clone()
		{
			RefreshItem clone = new RefreshItem();
			// The tracking flag is copied before ItemID is assigned. That way the clone's new bag
			// starts tracking and marks ItemID as changed, so the value survives the clone's
			// SaveViewState.
			clone.tracking = this.tracking;
			clone.ItemID = this.ItemID;
			return clone;
		}
		/// <summary>Returns a <see cref="String"/> containing the name and <see cref="RefreshItem.ItemID"/> of the specified instance of the <see cref="RefreshItem"/> class.</summary>
		/// <returns>A string containing a representation of the RefreshItem.</returns>
		public override string ToString()
		{
			return GetType().Name + @": {" + ItemID + @"}";
		}
		#region IStateManager Members
		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this.tracking;
			}
		}
		void IStateManager.LoadViewState(object state)
		{
			// A null state leaves the item untouched and does not create a state bag.
			if(state != null)	// ignore load if state is null
				((IStateManager)this.ViewState).LoadViewState(state);
		}
		object IStateManager.SaveViewState()
		{
			// An item whose bag was never created saves null, and LoadViewState ignores null.
			if(this.viewState == null)
				return null;
			return ((IStateManager)this.viewState).SaveViewState();
		}
		void IStateManager.TrackViewState()
		{
			// The flag is recorded even when no bag exists yet, so the ViewState getter can apply
			// it when the bag is created later. An ItemID set before tracking is marked as changed,
			// so an item appended to a collection while tracking keeps it after postback.
			this.tracking = true;
			if(this.viewState != null)
			{
				((IStateManager)this.viewState).TrackViewState();
				this.viewState.SetDirty(true);
			}
		}
		#endregion
	}
	#endregion
	#region RefreshItemCollection
	/// <summary>
	/// Represents a collection of <see cref="RefreshItem"/>s.
	/// </summary>
	[ListBindable(false)]
	[Editor("NationalInstruments.UI.Internal.Design.RefreshItemCollectionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
	public sealed class RefreshItemCollection : IStateManager, IList
	{
		private class RefreshItemEnumerator : IEnumerator
		{
			private IEnumerator innerEnumerator;
			private IEnumerable source;
			public RefreshItemEnumerator(IEnumerable source)
			{
				this.source = source;
				this.innerEnumerator = this.source.GetEnumerator();
			}
			#region IEnumerator Members
			public object Current
			{
				get
				{
					return this.innerEnumerator.Current;
				}
			}
			public bool MoveNext()
			{
				return this.innerEnumerator.MoveNext();
			}
			public void Reset()
			{
				this.innerEnumerator.Reset();
			}
			#endregion
		}
				
		private StateManagerObjectCollection<RefreshItem> stateBag;
		/// <summary>Initializes a new instance of the <see cref="RefreshItemCollection"/> class.</summary>
		public RefreshItemCollection()
		{
			this.stateBag = new StateManagerObjectCollection<RefreshItem>();
		}
		/// <summary>Returns a string containing the name of the collection and the count of items in the collection.</summary>
		/// <returns>A string containing a representation of the RefreshItemCollection.</returns>
		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{0}: Count={1}", GetType().Name, this.Count);
		}
		#region IList Members
		/// <summary>
		/// Gets or sets a <see cref="RefreshItem"/> instance using an integer index.
		/// </summary>
		/// <param name="index">The element to locate in the <see cref="RefreshItemCollection"/>.</param>
		public RefreshItem this [int index]
		{
			get
			{
				return this.stateBag[index];
			}
			set
			{
				if(value == null)
					throw ExceptionBuilderBase.ArgumentNull("value");
				this.stateBag[index] = value;
			}
		}
		object IList.this [int index] 
		{
			get
			{
				return this[index];
			}
			set
			{
				if(value == null)
					throw ExceptionBuilderBase.ArgumentNull("value");
				ThrowArgNotSupportedExceptionIfObjectNotRefreshItem(value);
				this[index] = (RefreshItem)value;
			}
		}
		/// <summary>
		/// Adds a <see cref="RefreshItem"/> to the collection.
		/// </summary>
		/// <param name="item">The RefreshItem to add to the collection.</param>
		public int Add(RefreshItem item)
		{
			if(item == null)
				throw ExceptionBuilderBase.ArgumentNull("item");
			return this.stateBag.Add(item);
		}
		/// <summary>
		/// Adds an control to the collection.
		/// </summary>
		/// <param name="item">The item to add to the collection.</param>
		public int Add(IRefreshCallbackEventHandler item)
		{
			if(item == null)
				throw ExceptionBuilderBase.ArgumentNull("item");
			// Only the handler's ID at the time of adding is stored, not the handler itself. A
			// later change to the handler's ID is not reflected here.
			return Add(new RefreshItem(item.ID));
		}
		int IList.Add(object item)
		{
			if(item == null)
				throw ExceptionBuilderBase.ArgumentNull("value");
			ThrowArgNotSupportedExceptionIfObjectNotRefreshItem(item);
			return Add((RefreshItem)item);
		}
		/// <summary>
		/// Adds an array of fields to a <see cref="RefreshItemCollection"/>.
		/// </summary>
		/// <param name="item">An <see cref="RefreshItem"/> array to add. </param>
		public void AddRange(RefreshItem[] item)
		{
			if(item == null)
				throw new ArgumentNullException("item");
			// Items are passed straight to the inner collection, without the null check that
			// Add(RefreshItem) performs.
			foreach(RefreshItem refreshItem in item)
			{
				this.stateBag.Add(refreshItem);
			}
		}
		/// <summary>
		/// Adds additional fields to an existing <see cref="RefreshItemCollection"/> collection.
		/// </summary>
		/// <param name="item">An existing <see cref="RefreshItemCollection"/> to add. </param>
		public void AddRange(RefreshItemCollection item)
		{
			if(item == null)
				throw new ArgumentNullException("item");
			foreach(RefreshItem refreshItem in item)
			{
				this.stateBag.Add(refreshItem);
			}
		}
		/// <summary>
		/// Clears all <see cref="RefreshItem"/>s from the collection.
		/// </summary>
		public void Clear()
		{
			this.stateBag.Clear();
		}
		/// <summary>
		/// Gets the number of <see cref="RefreshItem"/>s in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return this.stateBag.Count;
			}
		}
		/// <summary>
		/// Determines whether the <see cref="RefreshItemCollection"/> collection contains the specified item.
		/// </summary>
		/// <param name="item">The <see cref="RefreshItem"/> object to search for.</param>
		public bool Contains(RefreshItem item)
		{
			return this.stateBag.Contains(item);
		}
		bool IList.Contains(object item)
		{
			// A null argument also fails this type test and raises NotSupportedException, with
			// "(Unknown)" shown as the type name.
			ThrowArgNotSupportedExceptionIfObjectNotRefreshItem(item);
			return Contains((RefreshItem)item);
		}
		/// <summary>
		/// Copies the elements of a <see cref="RefreshItem"/> collection to an array.
		/// </summary>
		/// <param name="array">A <see cref="RefreshItem"/> instance to copy the elements to.</param>
		/// <param name="index">The first index in the array to receive the elements of the collection.</param>
		public void CopyTo(RefreshItem[] array, int index)
		{
			this.stateBag.CopyTo(array, index);
		}
		void ICollection.CopyTo(Array array, int index)
		{
			this.stateBag.CopyTo(array, index);
		}
		/// <summary>
		/// Determines the index of a specific <see cref="RefreshItem"/>.
		/// </summary>
		/// <param name="item">The <see cref="RefreshItem"/> object to locate.</param>
		public int IndexOf(RefreshItem item)
		{
			return this.stateBag.IndexOf(item);
		}
		int IList.IndexOf(object item)
		{
			ThrowArgNotSupportedExceptionIfObjectNotRefreshItem(item);
			return IndexOf((RefreshItem)item);
		}
		/// <summary>Inserts a <see cref="RefreshItem"/> into the <see cref="RefreshItemCollection"/> collection.</summary>
		/// <param name="index">The index at which the <see cref="RefreshItem"/> is to be inserted. </param>
		/// <param name="item">The <see cref="RefreshItem"/> object to be inserted.</param>
		public void Insert(int index, RefreshItem item)
		{
			this.stateBag.Insert(index, item);
		}
		void IList.Insert(int index, object item)
		{
			ThrowArgNotSupportedExceptionIfObjectNotRefreshItem(item);
			Insert(index, (RefreshItem)item);
		}
		/// <summary>Gets a value indicating whether access to the <see cref="RefreshItemCollection"/> collection is synchronized.</summary>
		bool ICollection.IsSynchronized
		{
			get
			{
				return this.stateBag.IsSynchronized;
			}
		}
		/// <summary>Gets a value indicating whether the collection has a fixed size.</summary>
		bool IList.IsFixedSize
		{
			get
			{
				return this.stateBag.IsFixedSize;
			}
		}
		/// <summary>Gets a value indicating whether the collection can be modified.</summary>
		bool IList.IsReadOnly
		{
			get
			{
				return this.stateBag.IsReadOnly;
			}
		}
		/// <summary>Gets the object used to synchronize access to the <see cref="RefreshItemCollection"/> collection.</summary>
		object ICollection.SyncRoot
		{
			get
			{
				return this.stateBag.SyncRoot;
			}
		}
		/// <summary>Enumerates the <see cref="RefreshItem"/>s in a <see cref="RefreshItemCollection"/> collection, using a foreach statement.</summary>
		public IEnumerator GetEnumerator()
		{
			// The wrapper hides the inner enumerator's concrete type from callers.
			return new RefreshItemEnumerator(this.stateBag);
		}
		/// <summary>Removes the first occurrence of a specific object, if the object is present in the collection.</summary>
		/// <param name="item">The object to remove from the collection.</param>
		public void Remove(RefreshItem item)
		{
			int index = IndexOf(item);
			if(index >= 0)
			{
				RemoveAt(index);
			}
		}
		/// <summary>
		/// Removes the first occurrence of an <see cref="IRefreshCallbackEventHandler"/> object, if the object is present in the collection.
		/// </summary>
		/// <param name="item">The object to remove from the collection.</param>
		/// <remarks>This method removes a items based on the object's ID rather than the object's reference itself.</remarks>
		public void Remove(IRefreshCallbackEventHandler item)
		{
			// Matching is by ItemID string equality, so only the first item with the same ID is
			// removed, even when several items share it.
			int index = IndexOfID(item);
			if(index >= 0)
			{
				RemoveAt(index);
			}
		}
		void IList.Remove(object item)
		{
			ThrowArgNotSupportedExceptionIfObjectNotRefreshItem(item);
			Remove((RefreshItem)item);
		}
		/// <summary>Removes the <see cref="RefreshItem"/> from the collection at the specified index.</summary>
		/// <param name="index">The zero-based index of the item to remove.</param>
		public void RemoveAt(int index)
		{
			this.stateBag.RemoveAt(index);
		}
		#endregion
		#region Utility Functions
		static void ThrowArgNotSupportedExceptionIfObjectNotRefreshItem(object value)
		{
			if(!(value is RefreshItem))
			{
				string message = string.Format(CultureInfo.InvariantCulture, "This collection does not support objects of type {0}.", value == null ? "(Unknown)" : value.GetType().Name);
				throw new NotSupportedException(message);
			}
		}
		/// <summary>
		/// Determines the index of a specific item ID using an <see cref="IRefreshCallbackEventHandler"/> object.
		/// </summary>
		/// <param name="item">The item to locate using its ID.</param>
		int IndexOfID(IRefreshCallbackEventHandler item)
		{
			int result = -1;
			// A null handler yields -1, so Remove(IRefreshCallbackEventHandler) ignores null.
			if(item != null)
			{
				for(int i = 0; i < this.Count; i++)
				{
					RefreshItem searchItem = this[i];
					if(searchItem.ItemID == item.ID)
					{
						result = i;
						break;
					}
				}
			}
			return result;
		}
		#endregion
		#region IStateManager Members
		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this.stateBag.IsTrackingViewState;
			}
		}
		void IStateManager.LoadViewState(object state)
		{
			this.stateBag.LoadViewState(state);
		}
		object IStateManager.SaveViewState()
		{
			return this.stateBag.SaveViewState();
		}
		void IStateManager.TrackViewState()
		{
			this.stateBag.TrackViewState();
		}
		#endregion
	}
	#endregion
	/// <summary>Encapsulates a list of <see cref="ScaleCustomDivision"/> objects.</summary>
	/// <content>
	/// <para>
	/// Use the Visual Studio User Interface Designer design surface or the members of this collection to add 
	/// <see cref="ScaleCustomDivision"/> objects to the collection or to remove from the collection.
	/// </para></content>
	[Editor("NationalInstruments.UI.Internal.Design.AxisCustomDivisionCollectionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
	[ListBindable(false)]
	[DebuggerDisplay(@"\{Count={Count}}")]
	public class ScaleCustomDivisionCollection : IList
	{
		private CustomDivisionCollection collection;
		/// <summary>Initializes a new instance of the <see cref="ScaleCustomDivisionCollection"/> class.</summary>
		public ScaleCustomDivisionCollection()
		{
			collection = new CustomDivisionCollection();
		}
		/// <overloads>Initializes a new instance of the <see cref="ScaleCustomDivisionCollection"/> class.</overloads>
		/// <summary>Initializes a new instance of the <see cref="ScaleCustomDivisionCollection"/> class with the given initial values.</summary>
		/// <param name="item">The initial values of the <see cref="ScaleCustomDivisionCollection"/></param>
		/// <exception cref="ArgumentNullException"><paramref name="item"/> is a null reference (Nothing in Visual Basic).</exception>
		public ScaleCustomDivisionCollection(ScaleCustomDivisionCollection item) : this()
		{
			// AddRange throws for a null source, which is how this constructor rejects null.
			AddRange(item);
		}
		/// <summary>Initializes a new instance of the <see cref="ScaleCustomDivisionCollection"/> class with the given initial values.</summary>
		/// <param name="item">The initial values of the <see cref="ScaleCustomDivisionCollection"/></param>
		/// <exception cref="ArgumentNullException"><paramref name="item"/> is a null reference (Nothing in Visual Basic).</exception>
		public ScaleCustomDivisionCollection(ScaleCustomDivision[] item) : this()
		{
			if(item == null)
				throw ExceptionBuilderBase.ArgumentNull("item");
			AddRange(item);
		}
		/// <summary>
		/// Wraps the given collection without copying it, so changes made through either object are
		/// visible through both.
		/// </summary>
		internal ScaleCustomDivisionCollection(CustomDivisionCollection item)
		{
			collection = item;
		}
		/// <summary>Returns a string containing the name of the collection and the count of items in the collection.</summary>
		/// <returns>A string containing a representation of the ScaleCustomDivisionCollection.</returns>
		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{0}: Count={1}", GetType().Name, this.Count);
		}
		#region IList Members
		/// <summary>
		/// Gets or sets the <see cref="ScaleCustomDivision"/> at the specified index.
		/// In C#, this property is the indexer for the <see cref="ScaleCustomDivisionCollection"/> class.
		/// </summary>
		/// <param name="index">The index of the <see cref="ScaleCustomDivision"/> to get or set.</param>
		/// <value>
		/// The <see cref="ScaleCustomDivision"/> at the specified index.
		/// </value>
		public ScaleCustomDivision this[int index]
		{
			get
			{
				// The stored element is cast back to ScaleCustomDivision through its Object
				// reference.
				return (ScaleCustomDivision)collection[index].Object;
			}
			set
			{
				if(value == null)
					throw ExceptionBuilderBase.ArgumentNull("value");
				collection[index] = value.Element;
			}
		}
		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				// A null value fails this cast just as a wrong type does, so the non-generic
				// setter reports null as an invalid type.
				ScaleCustomDivision v = value as ScaleCustomDivision;
				if(v == null)
					throw GetInvalidTypeException(value);
				this[index] = v;
			}
		}
		/// <summary>
		/// Adds the <see cref="ScaleCustomDivision"/> to the collection.
		/// </summary>
		/// <param name="item">The <see cref="ScaleCustomDivision"/> to be added to the collection.</param>
		/// <returns>
		/// The index at which the new element was inserted.
		/// </returns>
		/// <exception cref="ArgumentNullException"><paramref name="item"/> is a null reference (Nothing in Visual Basic).</exception>
		public int Add(ScaleCustomDivision item)
		{
			if(item == null)
				throw ExceptionBuilderBase.ArgumentNull("item");
			return collection.Add(item.Element);
		}
		int IList.Add(object item)
		{
			ScaleCustomDivision v = item as ScaleCustomDivision;
			if(v == null)
				throw GetInvalidTypeException(item);
			return Add(v);
		}
		/// <overloads>
		/// Adds the elements of the specified collection or the items in an array to the end of the collection.
		/// </overloads>
		/// <summary>Adds the object in the specified array to the end of the collection.</summary>
		/// <param name="item">The elements to be added to the end of the collection.</param>
		public void AddRange(ScaleCustomDivision[] item)
		{
			if(item == null)
				throw ExceptionBuilderBase.ArgumentNull("item");
			foreach(ScaleCustomDivision div in item)
				Add(div);
		}
		/// <summary>Adds the objects in the specified collection to the end of the collection.</summary>
		/// <param name="item">The collection whoes elements should be added to the end of the collection.</param>
		/// <exception cref="ArgumentNullException"><paramref name="item"/> is a null element (Nothing in Visual Basic).</exception>
		public void AddRange(ScaleCustomDivisionCollection item)
		{
			if(item == null)
				throw ExceptionBuilderBase.ArgumentNull("item");
			foreach(ScaleCustomDivision div in item)
				Add(div);
		}
		/// <summary>
		/// Removes all elements from the <see cref="ScaleCustomDivisionCollection"/> instance.
		/// </summary>
		public void Clear()
		{
			collection.Clear();
		}
		/// <summary>
		/// The number of elements actually contained in the <see cref="ScaleCustomDivisionCollection"/> instance.
		/// </summary>
		/// <value>
		/// The number of elements actually contained in the <see cref="ScaleCustomDivisionCollection"/> instance.
		/// </value>
		public int Count
		{
			get
			{
				return collection.Count;
			}
		}
		/// <summary>
		/// Determines whether a specific <see cref="ScaleCustomDivision"/> instance is in the <see cref="ScaleCustomDivisionCollection"/> instance.
		/// </summary>
		/// <param name="item">The <see cref="ScaleCustomDivision"/> instance to search for.</param>
		/// <returns>
		/// <B>true</B> if item is found in the <see cref="ScaleCustomDivisionCollection"/> instance; otherwise, <B>false</B>.
		/// </returns>
		public bool Contains(ScaleCustomDivision item)
		{
			// The typed Contains returns false for null, but the IList version throws for null
			// because the cast yields null.
			if(item == null)
				return false;
			return collection.Contains(item.Element);
		}
		bool IList.Contains(object item)
		{
			ScaleCustomDivision v = item as ScaleCustomDivision;
			if(v == null)
				throw GetInvalidTypeException(item);
			return Contains(v);
		}
		/// <summary>
		/// Copies the elements of the <see cref="ScaleCustomDivisionCollection"/> to an Array, starting at a particular Array index.
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from <see cref="ScaleCustomDivisionCollection"/>. The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in <paramref name="array"/> at which copying begins.</param>
		/// <exception cref="ArgumentNullException"><paramref name="array"/> is a null reference.</exception>
		public void CopyTo(ScaleCustomDivision[] array, int index)
		{
			((ICollection)this).CopyTo(array, index);
		}
		void ICollection.CopyTo(Array array, int index)
		{
			if(array == null)
				throw ExceptionBuilderBase.ArgumentNull("array");
			if(array.Rank != 1)
				throw ExceptionBuilderBase.InvalidArgument("array", string.Format("{0} is not a one dimensional array.","array"));
			// Any array whose element type can hold a ScaleCustomDivision is accepted, for example
			// object[] or ScaleCustomDivision[]. Other element types throw before anything is
			// copied.
			if(!array.GetType().GetElementType().IsAssignableFrom(typeof(ScaleCustomDivision)))
				throw ExceptionBuilder.ArrayTypeMismatch("array");
			collection.CopyObjectTo(array, index);
		}
		/// <overloads>
		/// Searches for the specified <see cref="ScaleCustomDivision"/> instance and returns
		/// the zero-based index of the first occurrence within the entire <see cref="ScaleCustomDivisionCollection"/>
		/// instance.
		/// </overloads>
		/// <summary>
		/// Searches for the specified <see cref="ScaleCustomDivision"/> instance and returns
		/// the zero-based index of the first occurrence within the entire <see cref="ScaleCustomDivisionCollection"/>
		/// instance.
		/// </summary>
		/// <param name="item">The <see cref="ScaleCustomDivision"/> instance to locate.</param>
		/// <returns>
		/// The zero-based index of the first occurrence of item within
		/// the entire <see cref="ScaleCustomDivisionCollection"/>, if found;
		/// otherwise, -1.
		/// </returns>
		public int IndexOf(ScaleCustomDivision item)
		{
			// The typed IndexOf returns -1 for null, while the IList version throws.
			if(item == null)
				return -1;
			return collection.IndexOf(item.Element);
		}
		int IList.IndexOf(object item)
		{
			ScaleCustomDivision v = item as ScaleCustomDivision;
			if(v == null)
				throw GetInvalidTypeException(item);
			return IndexOf(v);
		}
		/// <summary>
		/// Inserts a <see cref="ScaleCustomDivision"/> instance into the
		/// <see cref="ScaleCustomDivisionCollection"/> at the specified index.
		/// </summary>
		/// <param name="index">The index where the <see cref="ScaleCustomDivision"/> instance should be inserted.</param>
		/// <param name="item">The <see cref="ScaleCustomDivision"/> instance to insert.</param>
		/// <exception cref="ArgumentNullException"><paramref name="item"/> is a null reference (Nothing in Visual Basic).</exception>
		public void Insert(int index, ScaleCustomDivision item)
		{
			if(item == null)
				throw ExceptionBuilderBase.ArgumentNull("item");
			collection.Insert(index, item.Element);
		}
		void IList.Insert(int index, object item)
		{
			ScaleCustomDivision v = item as ScaleCustomDivision;
			if(v == null)
				throw GetInvalidTypeException(item);
			Insert(index, v);
		}
		/// <summary>
		/// Gets a value indicating whether the collection is synchronized.
		/// </summary>
		/// <value>
		/// <B>true</B> if the collection is synchronized; otherwise, <B>false</B>.
		/// </value>
		bool ICollection.IsSynchronized
		{
			get
			{
				return IsSynchronized;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the collection is synchronized.
		/// </summary>
		/// <value>
		/// <B>true</B> if the collection is synchronized; otherwise, <B>false</B>.
		/// </value>
		protected bool IsSynchronized
		{
			get
			{
				return collection.IsSynchronized;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the collection is fixed size.
		/// </summary>
		/// <value>
		/// <B>true</B> if the collection is fixed size; otherwise, <B>false</B>.
		/// </value>
		bool IList.IsFixedSize
		{
			get
			{
				return IsFixedSize;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the collection is fixed size.
		/// </summary>
		/// <value>
		/// <B>true</B> if the collection is fixed size; otherwise, <B>false</B>.
		/// </value>
		protected bool IsFixedSize
		{
			get
			{
				return collection.IsFixedSize;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the collection is read only.
		/// </summary>
		/// <value>
		/// <B>true</B> if the collection is read only; otherwise, <B>false</B>.
		/// </value>
		bool IList.IsReadOnly
		{
			get
			{
				return IsReadOnly;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the collection is read only.
		/// </summary>
		/// <value>
		/// <B>true</B> if the collection is read only; otherwise, <B>false</B>.
		/// </value>
		protected bool IsReadOnly
		{
			get
			{
				return collection.IsReadOnly;
			}
		}
		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection..
		/// </summary>
		/// <value>
		/// An object that can be used to synchronize access to the collection.
		/// </value>
		object ICollection.SyncRoot
		{
			get
			{
				return SyncRoot;
			}
		}
		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection..
		/// </summary>
		/// <value>
		/// An object that can be used to synchronize access to the collection.
		/// </value>
		protected object SyncRoot
		{
			get
			{
				return collection.SyncRoot;
			}
		}
		/// <summary>
		/// Returns an enumerator that iterates through the collection and can be used to iterate through
		/// the <see cref="ScaleCustomDivisionCollection"/> using a For Each statement
		/// in Visual Basic or a foreach statement in C#.
		/// </summary>
		/// <returns>
		/// An IEnumerator for the collection.
		/// </returns>
		public IEnumerator GetEnumerator()
		{
			return collection.GetObjectEnumerator();
		}
		/// <summary>
		/// Removes the first occurrence of a specific <see cref="ScaleCustomDivision"/> instance in the
		/// <see cref="ScaleCustomDivisionCollection"/> instance.
		/// </summary>
		/// <param name="item">The <see cref="ScaleCustomDivision"/> instance to remove.</param>
		public void Remove(ScaleCustomDivision item)
		{
			// A null item is ignored, and an item that is not in the collection is left to the
			// inner Remove.
			if(item != null)
			{
				collection.Remove(item.Element);
			}
		}
		void IList.Remove(object item)
		{
			ScaleCustomDivision v = item as ScaleCustomDivision;
			if(v == null)
				throw GetInvalidTypeException(item);
			Remove(v);
		}
		/// <summary>
		/// Removes the <see cref="ScaleCustomDivision"/> element at the specified index.
		/// </summary>
		/// <param name="index">The index of the element to remove.</param>
		public void RemoveAt(int index)
		{
			collection.RemoveAt(index);
		}
		private static Exception GetInvalidTypeException(object value)
		{
			return ExceptionBuilderBase.TypedCollectionDoesNotSupportType(typeof(ScaleCustomDivision), value);
		}
		#endregion
	}
}
