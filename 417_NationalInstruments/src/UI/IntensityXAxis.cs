using System;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The X axis of an intensity graph (written new: declared nowhere in the tree); it is built like <see cref="XAxis"/>, on
	/// the element XAxisElement, with the members that its callers use.
	/// </summary>
	[TypeConverter(typeof(IntensityXAxisConverter))]
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class IntensityXAxis : IntensityAxis, ICloneable
	{
		private readonly VirtualProxyDescriptor virtualProxyDescriptor;

		public IntensityXAxis()
		{
			virtualProxyDescriptor = VirtualProxyDescriptor.None;
		}

		private IntensityXAxis(string collectionName, int index)
		{
			virtualProxyDescriptor = new VirtualProxyDescriptor(collectionName, index);
		}

		private XAxisElement AxisElement
		{
			get { return Element as XAxisElement; }
		}

		[Description("The position of the caption that is displayed for the axis."), Category("Layout")]
		public XAxisPosition CaptionPosition
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElement.CaptionPosition;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(XAxisPosition), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(XAxisPosition));
				}
				AxisElement.CaptionPosition = value;
			}
		}

		[Description("The position of the axis."), Category("Layout")]
		public XAxisPosition Position
		{
			get
			{
				ThrowExceptionIfDisposed();
				return AxisElement.Position;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(XAxisPosition), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(XAxisPosition));
				}
				AxisElement.Position = value;
			}
		}

		internal override ControlElement CreateElement()
		{
			return new XAxisElement(this);
		}

		/// <summary>Returns a copy of the axis with copies of its custom divisions; a proxy's copy is an ordinary axis.</summary>
		public virtual object Clone()
		{
			ThrowExceptionIfDisposed();
			IntensityXAxis copy = new IntensityXAxis();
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
		public static IntensityXAxis CreateVirtualProxy(string collectionName, int index)
		{
			return new IntensityXAxis(collectionName, index);
		}
	}
}
