using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// How a date and time is shown and read back as text: the short ("G") or long ("F") date-time pattern of a
	/// culture (written new: declared nowhere in the tree; the factories are those its converter writes and the
	/// scales call).
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(DateTimeFormatModeConverter))]
	public abstract class DateTimeFormatMode : EnumObject, IServiceProvider
	{
		private readonly DateTimeFormatModeDescriptor descriptor;
		private readonly string format;
		private readonly IFormatProvider provider;

		private DateTimeFormatMode(DateTimeFormatModeType type, string format, IFormatProvider provider)
		{
			descriptor = new DateTimeFormatModeDescriptor(type);
			this.format = format;
			this.provider = provider ?? CultureInfo.CurrentCulture;
		}

		public sealed override Type UnderlyingType
		{
			get { return typeof(DateTimeFormatMode); }
		}

		public override string Name
		{
			get { return descriptor.Type.ToString(); }
		}

		public static DateTimeFormatMode CreateShortTimeMode()
		{
			return CreateShortTimeMode(CultureInfo.CurrentCulture);
		}

		public static DateTimeFormatMode CreateShortTimeMode(IFormatProvider provider)
		{
			return new PatternMode(DateTimeFormatModeType.ShortTime, "G", provider);
		}

		public static DateTimeFormatMode CreateLongTimeMode()
		{
			return CreateLongTimeMode(CultureInfo.CurrentCulture);
		}

		public static DateTimeFormatMode CreateLongTimeMode(IFormatProvider provider)
		{
			return new PatternMode(DateTimeFormatModeType.LongTime, "F", provider);
		}

		/// <summary>The text of the date and time.</summary>
		public virtual string FormatValue(object context, DateTimeFormatModeArgs args)
		{
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			return args.Value.ToString(format, provider);
		}

		/// <summary>Reads a date and time written in the culture; false when the text is not one.</summary>
		public virtual bool TryParse(string text, out DateTime value)
		{
			return DateTime.TryParse(text, provider, DateTimeStyles.None, out value);
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			return serviceType == typeof(DateTimeFormatModeDescriptor) ? descriptor : null;
		}

		public override bool Equals(object obj)
		{
			DateTimeFormatMode other = obj as DateTimeFormatMode;
			return other != null && other.descriptor.Type == descriptor.Type;
		}

		public override int GetHashCode()
		{
			return descriptor.Type.GetHashCode();
		}

		private sealed class PatternMode : DateTimeFormatMode
		{
			public PatternMode(DateTimeFormatModeType type, string format, IFormatProvider provider)
				: base(type, format, provider)
			{
			}
		}
	}
}
