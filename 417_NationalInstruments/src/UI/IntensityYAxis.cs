using System;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The Y axis of an intensity graph (written new: declared nowhere in the tree); it is built like <see cref="YAxis"/>, on
	/// the element YAxisElement, with the members that its callers use.
	/// </summary>
	[TypeConverter(typeof(IntensityYAxisConverter))]
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class IntensityYAxis : IntensityAxis, ICloneable
	{
		private readonly VirtualProxyDescriptor virtualProxyDescriptor;

		public IntensityYAxis()
		{
			virtualProxyDescriptor = VirtualProxyDescriptor.None;
		}

		private IntensityYAxis(string collectionName, int index)
		{
			virtualProxyDescriptor = new VirtualProxyDescriptor(collectionName, index);
		}

		private YAxisElement AxisElement
		{
			get { return Element as YAxisElement; }
		}

		[Description("The position of the caption that is displayed for the axis."), Category("Layout")]
		public YAxisPosition CaptionPosition
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElement.CaptionPosition;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(YAxisPosition), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(YAxisPosition));
				}
				AxisElement.CaptionPosition = value;
			}
		}

		[Description("The position of the axis."), Category("Layout")]
		public YAxisPosition Position
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElement.Position;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(YAxisPosition), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(YAxisPosition));
				}
				AxisElement.Position = value;
			}
		}

		internal override ControlElement CreateElement()
		{
			return new YAxisElement(this);
		}

		/// <summary>Returns a copy of the axis with copies of its custom divisions; a proxy's copy is an ordinary axis.</summary>
		public virtual object Clone()
		{
			ThrowExceptionIfDisposed();
			IntensityYAxis copy = new IntensityYAxis();
			AxisElement.Clone(copy.AxisElement);
			foreach (AxisCustomDivision division in CustomDivisions)
			{
				copy.CustomDivisions.Add((AxisCustomDivision)division.Clone());
			}
			return copy;
		}

		protected override object GetService(Type service)
		{
			if (typeof(VirtualProxyDescriptor).IsAssignableFrom(service))
			{
				return virtualProxyDescriptor;
			}
			return base.GetService(service);
		}

		/// <summary>Returns a virtual proxy for the axis at index in the named collection.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static IntensityYAxis CreateVirtualProxy(string collectionName, int index)
		{
			return new IntensityYAxis(collectionName, index);
		}
	}
}
