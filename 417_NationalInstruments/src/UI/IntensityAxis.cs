using System;
using System.ComponentModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The base of the axes of a intensity graph (written new: declared nowhere in the tree; the plot, cursor and annotation
	/// elements read the label format of its major divisions).
	/// </summary>
	public abstract class IntensityAxis : Axis
	{
		/// <summary>The scaling mode of the intensity axis (the intensity designers of 125 read and set it), over the
		/// axis modes of <see cref="Axis.Mode"/>.</summary>
		[Description("The scaling mode of the axis."), Category("Behavior"), DefaultValue(IntensityAxisMode.EvenlySpacedDivisions)]
		public new IntensityAxisMode Mode
		{
			get
			{
				switch (base.Mode)
				{
					case AxisMode.Fixed:
						return IntensityAxisMode.Fixed;
					case AxisMode.AutoScaleExact:
						return IntensityAxisMode.AutoScaleExact;
					default:
						return IntensityAxisMode.EvenlySpacedDivisions;
				}
			}
			set
			{
				switch (value)
				{
					case IntensityAxisMode.Fixed:
						base.Mode = AxisMode.Fixed;
						break;
					case IntensityAxisMode.AutoScaleExact:
						base.Mode = AxisMode.AutoScaleExact;
						break;
					case IntensityAxisMode.EvenlySpacedDivisions:
						base.Mode = AxisMode.AutoScaleLoose;
						break;
					default:
						throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(IntensityAxisMode));
				}
			}
		}
	}
}
