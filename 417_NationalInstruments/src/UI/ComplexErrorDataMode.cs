/*
 * Selects how a complex plot's high and low error arrays are computed: no error, a constant
 * offset, or a percent of one part of the data. Callers get an instance only through the static
 * factories, which return one of three private subclasses. Each subclass checks its args and hands
 * the arithmetic to ErrorDataModeImpl. The offset-based modes keep their settings in readonly
 * fields, so an instance never changes after construction. Designers and converters read those
 * settings back through IServiceProvider, which returns the descriptor built by GetDescriptor.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// How the error bands of a complex plot are worked out from its data (written new: declared nowhere in the
	/// tree; built like <see cref="XYErrorDataMode"/>, on the complex data of <see cref="ComplexErrorDataArgs"/>):
	/// no error, a constant offset, or a percent of the real or imaginary part.
	/// </summary>
	[TypeConverter(typeof(ComplexErrorDataModeConverter))]
	[Serializable]
	public abstract class ComplexErrorDataMode : IServiceProvider
	{
		/// <summary>
		/// The none mode holds no state, so every CreateNoneMode call returns this one shared
		/// instance.
		/// </summary>
		private static readonly ComplexErrorDataMode noneMode = new NoneModeImpl();

		protected ComplexErrorDataMode()
		{
		}

		public static ComplexErrorDataMode CreateNoneMode()
		{
			return noneMode;
		}

		public static ComplexErrorDataMode CreateConstantErrorMode(double symmetricOffset)
		{
			// The symmetric overload stores the same offset as both high and low and marks the
			// mode symmetric, so its descriptor reports a single SymmetricOffset.
			return new ConstantModeImpl(symmetricOffset, symmetricOffset, true);
		}

		public static ComplexErrorDataMode CreateConstantErrorMode(double highOffset, double lowOffset)
		{
			return new ConstantModeImpl(highOffset, lowOffset, false);
		}

		public static ComplexErrorDataMode CreatePercentErrorMode(double symmetricOffset)
		{
			return new PercentModeImpl(symmetricOffset, symmetricOffset, true);
		}

		public static ComplexErrorDataMode CreatePercentErrorMode(double highOffset, double lowOffset)
		{
			return new PercentModeImpl(highOffset, lowOffset, false);
		}

		/// <summary>
		/// Every implementation throws on null args before producing either output array.
		/// </summary>
		public abstract void GetErrorData(ComplexErrorDataArgs args, out double[] highErrorData, out double[] lowErrorData);

		object IServiceProvider.GetService(Type serviceType)
		{
			return GetService(serviceType);
		}

		protected object GetService(Type serviceType)
		{
			// The general and the complex descriptor type get the same descriptor, and any other
			// requested type gets null.
			if (serviceType != typeof(ErrorDataModeDescriptor) && serviceType != typeof(ComplexErrorDataModeDescriptor))
			{
				return null;
			}
			return GetDescriptor();
		}

		internal abstract ErrorDataModeDescriptor GetDescriptor();

		public override string ToString()
		{
			return String.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
		}

		private class NoneModeImpl : ComplexErrorDataMode
		{
			public override void GetErrorData(ComplexErrorDataArgs args, out double[] highErrorData, out double[] lowErrorData)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				ErrorDataModeImpl.CalculateNoneModeErrorData(out highErrorData, out lowErrorData);
			}

			internal override ErrorDataModeDescriptor GetDescriptor()
			{
				return new ComplexErrorDataModeDescriptor(ErrorDataModeType.None);
			}
		}

		private abstract class OffsetModeImpl : ComplexErrorDataMode
		{
			private readonly ErrorDataModeType modeType;
			protected readonly double HighOffset;
			protected readonly double LowOffset;
			private readonly bool isSymmetric;

			protected OffsetModeImpl(ErrorDataModeType modeType, double highOffset, double lowOffset, bool isSymmetric)
			{
				this.modeType = modeType;
				// Signs are dropped here, so CreateConstantErrorMode(-2, 3) ends up with
				// HighOffset 2 and LowOffset 3.
				HighOffset = Math.Abs(highOffset);
				LowOffset = Math.Abs(lowOffset);
				this.isSymmetric = isSymmetric;
			}

			internal override ErrorDataModeDescriptor GetDescriptor()
			{
				ErrorDataModeDescriptor descriptor = new ComplexErrorDataModeDescriptor(modeType);
				descriptor.IsSymmetric = isSymmetric;
				if (isSymmetric)
				{
					// A symmetric mode has equal high and low offsets, so HighOffset alone carries
					// the value.
					descriptor.SymmetricOffset = HighOffset;
				}
				else
				{
					descriptor.HighOffset = HighOffset;
					descriptor.LowOffset = LowOffset;
				}
				return descriptor;
			}

			public override string ToString()
			{
				// The symmetric format has no {2} placeholder, so LowOffset is passed to
				// String.Format but not shown.
				string format = isSymmetric ? "{0}: SymmetricOffset={1}" : "{0}: HighOffset={1},LowOffset={2}";
				return String.Format(CultureInfo.CurrentCulture, format, GetType().Name, HighOffset, LowOffset);
			}
		}

		private class ConstantModeImpl : OffsetModeImpl
		{
			public ConstantModeImpl(double highOffset, double lowOffset, bool isSymmetric)
				: base(ErrorDataModeType.Constant, highOffset, lowOffset, isSymmetric)
			{
			}

			public override void GetErrorData(ComplexErrorDataArgs args, out double[] highErrorData, out double[] lowErrorData)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				// Only the count of complex values is passed, because a constant offset needs no
				// sample values; three points give arrays sized for three points.
				ErrorDataModeImpl.CalculateConstantModeErrorData(HighOffset, LowOffset, args.GetComplexData().Length, out highErrorData, out lowErrorData);
			}
		}

		private class PercentModeImpl : OffsetModeImpl
		{
			public PercentModeImpl(double highOffset, double lowOffset, bool isSymmetric)
				: base(ErrorDataModeType.Percent, highOffset, lowOffset, isSymmetric)
			{
			}

			/// <summary>The percent is taken of the part of each value that the args name: real or imaginary.</summary>
			public override void GetErrorData(ComplexErrorDataArgs args, out double[] highErrorData, out double[] lowErrorData)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				ComplexDouble[] data = args.GetComplexData();
				double[] realData, imaginaryData;
				// Both parts are split out, and the switch below picks the one the args name.
				ComplexDouble.DecomposeArray(data, out realData, out imaginaryData);
				double[] rawData = null;
				// A PrimaryErrorDataType other than RealData or ImaginaryData leaves rawData null
				// when it reaches the calculation.
				switch (args.PrimaryErrorDataType)
				{
					case ComplexDataType.RealData:
						rawData = realData;
						break;
					case ComplexDataType.ImaginaryData:
						rawData = imaginaryData;
						break;
				}
				ErrorDataModeImpl.CalculatePercentModeErrorData(HighOffset, LowOffset, rawData, out highErrorData, out lowErrorData);
			}
		}
	}
}
