using System;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The Y axis of a complex graph (written new: declared nowhere in the tree); it is built like <see cref="YAxis"/>, on
	/// the element ComplexYAxisElement, with the members that its callers use.
	/// </summary>
	[TypeConverter(typeof(ComplexYAxisConverter))]
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class ComplexYAxis : ComplexAxis, ICloneable
	{
		private readonly VirtualProxyDescriptor virtualProxyDescriptor;

		public ComplexYAxis()
		{
			virtualProxyDescriptor = VirtualProxyDescriptor.None;
		}

		private ComplexYAxis(string collectionName, int index)
		{
			virtualProxyDescriptor = new VirtualProxyDescriptor(collectionName, index);
		}

		private ComplexYAxisElement AxisElement
		{
			get { return Element as ComplexYAxisElement; }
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
			return new ComplexYAxisElement(this);
		}

		/// <summary>Returns a copy of the axis with copies of its custom divisions; a proxy's copy is an ordinary axis.</summary>
		public virtual object Clone()
		{
			ThrowExceptionIfDisposed();
			ComplexYAxis copy = new ComplexYAxis();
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
		public static ComplexYAxis CreateVirtualProxy(string collectionName, int index)
		{
			return new ComplexYAxis(collectionName, index);
		}
	}
}
