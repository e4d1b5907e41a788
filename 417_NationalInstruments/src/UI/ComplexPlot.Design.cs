/*
 * Extends the complex plot with a constructor that places it on given axes, a FillBase property,
 * and arrow and error band colors. Every accessor first checks for disposal and then reads or
 * writes ComplexPlotElement, which holds the values. FillBase translates between the public
 * ComplexPlotFillBase and the XYPlotFillBase that the element stores.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The complex plot's axes constructor, fill base and colors over its element (written new: the complex plot
	/// editors, previews and auto formats of 125 call them).
	/// </summary>
	public partial class ComplexPlot
	{
		/// <summary>Creates a complex plot on the given axes.</summary>
		public ComplexPlot(ComplexXAxis xAxis, ComplexYAxis yAxis)
			: this()
		{
			// this() runs before these lines, and both setters store the axes' elements on
			// ComplexPlotElement.
			XAxis = xAxis;
			YAxis = yAxis;
		}

		/// <summary>What the plot fills to: its base plot, or the base value on the X or the Y axis.</summary>
		[Description("What the plot fills to."), Category("Fill/Lines To Base")]
		public ComplexPlotFillBase FillBase
		{
			get
			{
				// The disposal check comes before any use of ComplexPlotElement, so a disposed
				// plot fails with a clear exception.
				ThrowExceptionIfDisposed();
				// Plot and XValue map one to one, and any other stored value is reported as
				// YValue.
				switch (ComplexPlotElement.FillBase)
				{
					case XYPlotFillBase.Plot:
						return ComplexPlotFillBase.Plot;
					case XYPlotFillBase.XValue:
						return ComplexPlotFillBase.XValue;
					default:
						return ComplexPlotFillBase.YValue;
				}
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Unlike the getter, the setter has no fallback: a value outside the three
				// members, such as (ComplexPlotFillBase)5, is rejected.
				switch (value)
				{
					case ComplexPlotFillBase.Plot:
						ComplexPlotElement.FillBase = XYPlotFillBase.Plot;
						break;
					case ComplexPlotFillBase.XValue:
						ComplexPlotElement.FillBase = XYPlotFillBase.XValue;
						break;
					case ComplexPlotFillBase.YValue:
						ComplexPlotElement.FillBase = XYPlotFillBase.YValue;
						break;
					default:
						// The element's FillBase is left unchanged when this throws.
						throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ComplexPlotFillBase));
				}
			}
		}

		[Description("The color of the arrows drawn along the plot."), Category("Arrows")]
		public Color ArrowColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				// The color exists only on the element, and the plot has no field of its own for
				// it.
				return ComplexPlotElement.ArrowColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexPlotElement.ArrowColor = value;
			}
		}

		/// <summary>
		/// The eight error band colors share one pattern: a real and an imaginary band, each with
		/// high and low lines and points, each forwarded to its own element property.
		/// </summary>
		[Description("The color of the high lines of the real error band."), Category("Error Data")]
		public Color RealErrorHighLineColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.RealErrorHighLineColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexPlotElement.RealErrorHighLineColor = value;
			}
		}

		/// <summary>
		/// Points and lines of the same band edge are separate properties, so they can differ.
		/// </summary>
		[Description("The color of the high points of the real error band."), Category("Error Data")]
		public Color RealErrorHighPointColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.RealErrorHighPointColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexPlotElement.RealErrorHighPointColor = value;
			}
		}

		[Description("The color of the low lines of the real error band."), Category("Error Data")]
		public Color RealErrorLowLineColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.RealErrorLowLineColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexPlotElement.RealErrorLowLineColor = value;
			}
		}

		[Description("The color of the low points of the real error band."), Category("Error Data")]
		public Color RealErrorLowPointColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.RealErrorLowPointColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexPlotElement.RealErrorLowPointColor = value;
			}
		}

		/// <summary>
		/// The imaginary band has the same four colors as the real band, stored separately on the
		/// element.
		/// </summary>
		[Description("The color of the high lines of the imaginary error band."), Category("Error Data")]
		public Color ImaginaryErrorHighLineColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.ImaginaryErrorHighLineColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexPlotElement.ImaginaryErrorHighLineColor = value;
			}
		}

		[Description("The color of the high points of the imaginary error band."), Category("Error Data")]
		public Color ImaginaryErrorHighPointColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.ImaginaryErrorHighPointColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexPlotElement.ImaginaryErrorHighPointColor = value;
			}
		}

		[Description("The color of the low lines of the imaginary error band."), Category("Error Data")]
		public Color ImaginaryErrorLowLineColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.ImaginaryErrorLowLineColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexPlotElement.ImaginaryErrorLowLineColor = value;
			}
		}

		[Description("The color of the low points of the imaginary error band."), Category("Error Data")]
		public Color ImaginaryErrorLowPointColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ComplexPlotElement.ImaginaryErrorLowPointColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ComplexPlotElement.ImaginaryErrorLowPointColor = value;
			}
		}
	}
}
