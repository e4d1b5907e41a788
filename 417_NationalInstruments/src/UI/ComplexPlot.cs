using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// A plot of a complex graph: complex data drawn as real part against imaginary part on a complex X and Y axis
	/// (written new: declared nowhere in the tree; built like <see cref="XYPlot"/>, on ComplexPlotElement, with the
	/// members that the cursors, converters and arrow display modes call).
	/// </summary>
	[TypeConverter(typeof(NationalInstruments.UI.Converters.ComplexPlotBasePlotConverter))]
	public partial class ComplexPlot : CartesianPlot, ICloneable
	{
		private VirtualProxyDescriptor virtualProxyDescriptor = VirtualProxyDescriptor.None;

		public ComplexPlot()
		{
		}

		private ComplexPlot(string collectionName, int index)
			: this()
		{
			virtualProxyDescriptor = new VirtualProxyDescriptor(collectionName, index);
		}

		internal override ControlElement CreateElement()
		{
			return new ComplexPlotElement(this);
		}

		internal ComplexPlotElement ComplexPlotElement
		{
			get { return Element as ComplexPlotElement; }
		}

		[Description("The x-axis (real part) of the plot."), Category("Axes")]
		public ComplexXAxis XAxis
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.XAxis == null ? null : ComplexPlotElement.XAxis.Object as ComplexXAxis;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexPlotElement.XAxis = value == null ? null : value.Element as XAxisElement;
			}
		}

		[Description("The y-axis (imaginary part) of the plot."), Category("Axes")]
		public ComplexYAxis YAxis
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.YAxis == null ? null : ComplexPlotElement.YAxis.Object as ComplexYAxis;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexPlotElement.YAxis = value == null ? null : value.Element as YAxisElement;
			}
		}

		[Description("The size of the arrows drawn along the plot."), Category("Arrows")]
		public Size ArrowSize
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.ArrowSize;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexPlotElement.ArrowSize = value;
			}
		}

		[Description("The base plot used by fill or lines to base."), Category("Fill/Lines To Base")]
		public ComplexPlot BasePlot
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.BasePlot == null ? null : ComplexPlotElement.BasePlot.Object as ComplexPlot;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == this)
				{
					throw ExceptionBuilder.ValueCannotEqualCurrentInstance("value", GetType());
				}
				ComplexPlotElement.BasePlot = value == null ? null : value.Element as CartesianPlotElement;
			}
		}

		[Description("The data state management strategy for the complex data of the ComplexPlot."), Category("Behavior")]
		public ComplexDoubleDataStateManagement DataStateManagement
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.DataStateManagement;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				ComplexPlotElement.DataStateManagement = value;
			}
		}

		/// <summary>Appends the complex value to the plotted data (the Web Forms complex graph plots through these).</summary>
		public void PlotComplexAppend(ComplexDouble complexData)
		{
			ThrowExceptionIfDisposed();
			ComplexPlotElement.PlotComplexAppend(complexData);
		}

		public void PlotComplexAppend(ComplexDouble[] complexData)
		{
			ThrowExceptionIfDisposed();
			ComplexPlotElement.PlotComplexAppend(complexData);
		}

		public void PlotComplexAppend(ComplexDouble[] complexData, int startIndex, int length)
		{
			ThrowExceptionIfDisposed();
			ComplexPlotElement.PlotComplexAppend(complexData, startIndex, length);
		}

		/// <summary>Plots the complex value in place of the plotted data.</summary>
		public void PlotComplex(ComplexDouble complexData)
		{
			ThrowExceptionIfDisposed();
			ComplexPlotElement.PlotComplex(complexData);
		}

		public void PlotComplex(ComplexDouble[] complexData)
		{
			ThrowExceptionIfDisposed();
			ComplexPlotElement.PlotComplex(complexData);
		}

		public void PlotComplex(ComplexDouble[] complexData, int startIndex, int length)
		{
			ThrowExceptionIfDisposed();
			ComplexPlotElement.PlotComplex(complexData, startIndex, length);
		}

		protected override object GetService(Type service)
		{
			if (typeof(VirtualProxyDescriptor).IsAssignableFrom(service))
			{
				return virtualProxyDescriptor;
			}
			return base.GetService(service);
		}

		/// <summary>Returns a copy of the plot on the same axes.</summary>
		public virtual object Clone()
		{
			ThrowExceptionIfDisposed();
			ComplexPlot plot = new ComplexPlot();
			ComplexPlotElement.Clone(plot.ComplexPlotElement);
			return plot;
		}

		/// <summary>Returns a virtual proxy for the plot at index in the named collection, on proxies of its first axes.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static ComplexPlot CreateVirtualProxy(string collectionName, int index)
		{
			ComplexPlot plot = new ComplexPlot(collectionName, index);
			plot.XAxis = ComplexXAxis.CreateVirtualProxy(collectionName, 0);
			plot.YAxis = ComplexYAxis.CreateVirtualProxy(collectionName, 0);
			return plot;
		}
	}
}
