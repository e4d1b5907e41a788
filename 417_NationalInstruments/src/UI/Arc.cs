using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// An arc of a circle: a start angle and a sweep, in degrees; a negative sweep runs clockwise (written new:
	/// declared nowhere in the tree; the members are those its converter, the radial scales and the annotations
	/// call).
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ArcConverter))]
	public class Arc
	{
		private readonly float startAngle;
		private readonly float sweepAngle;

		public Arc(float startAngle, float sweepAngle)
		{
			if (float.IsNaN(startAngle) || float.IsInfinity(startAngle))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("startAngle");
			}
			if (float.IsNaN(sweepAngle) || sweepAngle < -360f || sweepAngle > 360f)
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange("sweepAngle");
			}
			this.startAngle = startAngle;
			this.sweepAngle = sweepAngle;
		}

		public Arc(double startAngle, double sweepAngle)
			: this((float)startAngle, (float)sweepAngle)
		{
		}

		/// <summary>The angle the arc starts at, in degrees.</summary>
		public float StartAngle
		{
			get { return startAngle; }
		}

		/// <summary>The angle the arc sweeps, in degrees; negative runs clockwise.</summary>
		public float SweepAngle
		{
			get { return sweepAngle; }
		}

		/// <summary>The angle the arc ends at, in degrees.</summary>
		public float EndAngle
		{
			get { return startAngle + sweepAngle; }
		}

		/// <summary>The same arc walked the other way: it starts at this arc's end and sweeps back to its start.</summary>
		public Arc Invert()
		{
			return new Arc(EndAngle, -sweepAngle);
		}

		/// <summary>Whether the angle (in degrees, any turn) lies on the arc.</summary>
		public bool Contains(float angle)
		{
			if (Math.Abs(sweepAngle) >= 360f)
			{
				return true;
			}
			// The distance from the start to the angle, walked in the direction of the sweep, in [0, 360).
			float offset = (sweepAngle >= 0 ? angle - startAngle : startAngle - angle) % 360f;
			if (offset < 0)
			{
				offset += 360f;
			}
			return offset <= Math.Abs(sweepAngle);
		}

		/// <summary>
		/// Reads an arc written as "start, sweep" (the list separator of the culture between the two numbers, as
		/// its converter writes it).
		/// </summary>
		public static Arc Parse(string value, IFormatProvider provider, CultureInfo culture)
		{
			if (value == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("value");
			}
			if (culture == null)
			{
				culture = CultureInfo.CurrentCulture;
			}
			string[] parts = value.Split(new string[] { culture.TextInfo.ListSeparator }, StringSplitOptions.None);
			if (parts.Length != 2)
			{
				throw new FormatException(value);
			}
			return new Arc(float.Parse(parts[0].Trim(), NumberStyles.Float, provider), float.Parse(parts[1].Trim(), NumberStyles.Float, provider));
		}

		public override bool Equals(object obj)
		{
			Arc other = obj as Arc;
			return other != null && other.startAngle == startAngle && other.sweepAngle == sweepAngle;
		}

		public override int GetHashCode()
		{
			return startAngle.GetHashCode() ^ (sweepAngle.GetHashCode() << 1);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{0}{1} {2}", startAngle, CultureInfo.CurrentCulture.TextInfo.ListSeparator, sweepAngle);
		}
	}
}
