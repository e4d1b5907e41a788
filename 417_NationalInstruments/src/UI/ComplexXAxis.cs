using System;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The X axis of a complex graph (written new: declared nowhere in the tree); it is built like <see cref="XAxis"/>, on
	/// the element ComplexXAxisElement, with the members that its callers use.
	/// </summary>
	[TypeConverter(typeof(ComplexXAxisConverter))]
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class ComplexXAxis : ComplexAxis, ICloneable
	{
		private readonly VirtualProxyDescriptor virtualProxyDescriptor;

		public ComplexXAxis()
		{
			virtualProxyDescriptor = VirtualProxyDescriptor.None;
		}

		private ComplexXAxis(string collectionName, int index)
		{
			virtualProxyDescriptor = new VirtualProxyDescriptor(collectionName, index);
		}

		private ComplexXAxisElement AxisElement
		{
			get { return Element as ComplexXAxisElement; }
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
			return new ComplexXAxisElement(this);
		}

		/// <summary>Returns a copy of the axis with copies of its custom divisions; a proxy's copy is an ordinary axis.</summary>
		public virtual object Clone()
		{
			ThrowExceptionIfDisposed();
			ComplexXAxis copy = new ComplexXAxis();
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
		public static ComplexXAxis CreateVirtualProxy(string collectionName, int index)
		{
			return new ComplexXAxis(collectionName, index);
		}
	}
}
