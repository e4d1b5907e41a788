using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Represents a set of numeric data which can be either points or lines. Points and lines are
	/// drawn with the x value on the x-axis and the y-value on the y-axis. 
	/// The Plot is abstract.
	/// </summary>
	[
	Editor("NationalInstruments.UI.Internal.Design.PlotEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)),
	TypeConverterAttribute(typeof(NationalInstruments.UI.Converters.PlotConverter)),
	DebuggerDisplay("\\{LineColor={LineColor} PointColor={PointColor}}"),
	]
	public abstract class Plot : ControlEntity, ILegendItemSource
	{
		#region Plot()

		/// <summary>
		/// Initializes a new instance of the Plot class.
		/// </summary>
		protected Plot() 
		{
			// get notified when a new set of data is plotted
			PlotElement.DataChanged += new ControlElementEventHandler(HandleDataChanged);
			// Both element events are forwarded to this plot's public events. The subscriptions
			// stay until Dispose removes them.
			PlotElement.LegendItemChanged += new EventHandler(HandleLegendItemChanged);
		}

		#endregion Plot()

		#region Dispose()

		/// <summary>
		/// Releases the unmanaged resources used by the Plot
		/// and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">Indicates whether we should release managed resources.</param>
		protected override void Dispose(bool disposing) 
		{
			// Unsubscribing only when disposing and not yet disposed keeps a second Dispose call
			// from touching the element again; the lock makes the check and the removal one step
			// against concurrent disposal.
			if (disposing)
			{
				lock(this) 
				{
					if (!IsDisposed)
					{
						// A new delegate built from the same target and method compares equal to
						// the one added in the constructor, so this removes that subscription.
						PlotElement.DataChanged -= new ControlElementEventHandler(HandleDataChanged);
						PlotElement.LegendItemChanged -= new EventHandler(HandleLegendItemChanged);
					}
				}
			}
			// The base class is always called, whether or not disposing is true, so its own
			// cleanup still runs.
			base.Dispose(disposing);
		}

		#endregion Dispose()

		#region CreateElement()

		internal override ControlElement CreateElement()
		{
			// The element returned here is what PlotElement reads back, and it holds all property
			// values and the event handler lists.
			return new PlotElement(this);
		}

		#endregion CreateElement()

		#region Helper Methods

		private PlotElement PlotElement
		{
			// The "as" cast yields null when Element is not a PlotElement. Every member below then
			// fails on first use, so CreateElement must keep returning a PlotElement.
			[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
			get { return Element as PlotElement; }
		}

		#endregion Helper Methods

		#region HistoryCapacity Property

		/// <summary>
		/// Gets/sets the maximum number of data points stored in the history when 
		/// appending data.
		/// </summary>
		[
		Category("Behavior"),
		Description("The maximum number of data points stored in the history when appending data."),
		DefaultValue(1000),
		]
		public int HistoryCapacity
		{
			get
			{
				ThrowExceptionIfDisposed();
				return PlotElement.HistoryCapacity;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Zero and negative capacities are rejected. A capacity of 1 is the smallest
				// allowed history.
				if (value <= 0)
				{
					throw ExceptionBuilder.HistoryCapacityOutOfRange("value");
				}

				PlotElement.HistoryCapacity = value;
			}
		}
		/// <summary>
		/// There is no ShouldSerializeHistoryCapacity, so the designer compares against
		/// DefaultValue(1000) to decide whether to persist the value.
		/// </summary>
		private void ResetHistoryCapacity()
		{
			PlotElement.ResetValue(PlotElement.PropertyHistoryCapacity);
		}

		#endregion HistoryCapacity Property 

		#region HistoryCount Property

		/// <summary>
		/// Gets the number of data points currently stored in the history.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HistoryCount
		{
			get
			{
				ThrowExceptionIfDisposed();
				return PlotElement.HistoryCount;
			}
		}

		#endregion HistoryCount Property

		#region LineStyle Property

		/// <summary>
		/// Gets/sets the line style.
		/// </summary>
		[
		EditorAttribute("NationalInstruments.UI.Internal.Design.PlotLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)),
		Category("Appearance"),
		Description("The style of the line connecting the data points of the plot."),
		]
		public LineStyle LineStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return PlotElement.LineStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// The element is never handed a null style; callers must pass an actual LineStyle
				// instance.
				if (value == null)
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}

				PlotElement.LineStyle = value;
			}
		}
		private bool ShouldSerializeLineStyle()
		{
			return PlotElement.ShouldSerializeValue(PlotElement.PropertyLineStyle);
		}
		private void ResetLineStyle()
		{
			PlotElement.ResetValue(PlotElement.PropertyLineStyle);
		}

		#endregion LineStyle Property

		#region LineColor Property

		/// <summary>
		/// Gets/sets the line color.
		/// </summary>
		[
		Category("Appearance"),
		Description("The color of the line connecting the data points of the plot."),
		RefreshProperties(RefreshProperties.Repaint),
		]
		public Color LineColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return PlotElement.LineColor;
			}
			set
			{
				ThrowExceptionIfDisposed();

				PlotElement.LineColor = value;
			}
		}
		private bool ShouldSerializeLineColor()
		{
			return PlotElement.ShouldSerializeValue(PlotElement.PropertyLineColor);
		}
		private void ResetLineColor()
		{
			PlotElement.ResetValue(PlotElement.PropertyLineColor);
		}

		#endregion LineColor Property

		#region LineColorPrecedence Property

		/// <summary>
		/// Gets/sets the plot color precedence setting.
		/// </summary>
		[Category("Appearance")]
		[Description("The ColorPrecedence of the plot.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ColorPrecedence LineColorPrecedence
		{
			get
			{
				ThrowExceptionIfDisposed();
				return PlotElement.LineColorPrecedence;
			}
			set
			{
				ThrowExceptionIfDisposed();
				PlotElement.LineColorPrecedence = value;
			}
		}
		private bool ShouldSerializeLineColorPrecedence()
		{
			return PlotElement.ShouldSerializeValue(PlotElement.PropertyLineColorPrecedence);
		}
		private void ResetLineColorPrecedence()
		{
			PlotElement.ResetValue(PlotElement.PropertyLineColorPrecedence);
		}

		#endregion LineColorPrecedence Property

		#region LineWidth Property

		/// <summary>
		/// Gets/sets the line width.
		/// </summary>
		[
		Category("Appearance"),
		Description("The width of the line connecting the data points of the plot."),
		RefreshProperties(RefreshProperties.Repaint),
		]
		public float LineWidth
		{
			get
			{
				ThrowExceptionIfDisposed();
				return PlotElement.LineWidth;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// NaN fails every comparison, so NaN passes this test and is caught by the next
				// branch. Negative infinity is already rejected here as a value of zero or less.
				if (value <= 0)
				{
					throw ExceptionBuilder.LineWidthOutOfRange("value");
				}
                else if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
                {
                    throw ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("value");
                }

				PlotElement.LineWidth = value;
			}
		}
		private bool ShouldSerializeLineWidth()
		{
			return PlotElement.ShouldSerializeValue(PlotElement.PropertyLineWidth);
		}
		private void ResetLineWidth()
		{
			PlotElement.ResetValue(PlotElement.PropertyLineWidth);
		}

		#endregion LineWidth Property

		#region PointStyle Property

		/// <summary>
		/// Gets/sets the plot data point style.
		/// </summary>
		[
		EditorAttribute("NationalInstruments.UI.Internal.Design.PlotPointStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)),
		Category("Appearance"),
		Description("The style for displaying a data point on the plot."),
		]
		public PointStyle PointStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return PlotElement.PointStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// As with LineStyle, a null point style is refused before it reaches the element.
				if (value == null)
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}

				PlotElement.PointStyle = value;
			}
		}
		private bool ShouldSerializePointStyle()
		{
			return PlotElement.ShouldSerializeValue(PlotElement.PropertyPointStyle);
		}
		private void ResetPointStyle()
		{
			PlotElement.ResetValue(PlotElement.PropertyPointStyle);
		}

		#endregion PointStyle Property

		#region PointColor Property

		/// <summary>
		/// Gets/sets the plot data point color.
		/// </summary>
		[
		Category("Appearance"),
		Description("The color for displaying a data point on the plot."),
		RefreshProperties(RefreshProperties.Repaint),
		]
		public Color PointColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return PlotElement.PointColor;
			}
			set
			{
				ThrowExceptionIfDisposed();

				PlotElement.PointColor = value;
			}
		}
		private bool ShouldSerializePointColor()
		{
			return PlotElement.ShouldSerializeValue(PlotElement.PropertyPointColor);
		}
		private void ResetPointColor()
		{
			PlotElement.ResetValue(PlotElement.PropertyPointColor);
		}

		#endregion PointColor Property

		#region PointSize Property

		/// <summary>
		/// Gets/sets the plot data point width.
		/// </summary>
		[
		Category("Appearance"),
		Description("The size of the point style used to display a data point on the plot."),
		RefreshProperties(RefreshProperties.Repaint),
		]
		public Size PointSize
		{
			get
			{
				ThrowExceptionIfDisposed();
				return PlotElement.PointSize;
			}
			set
			{
				ThrowExceptionIfDisposed();

				// Only negative dimensions are rejected, so a size with zero width or height is
				// accepted.
				if (value.Width < 0 || value.Height < 0)
				{
					throw ExceptionBuilder.SizeOutOfRange("value");
				}

				PlotElement.PointSize = value;
			}
		}
		private bool ShouldSerializePointSize()
		{
			return PlotElement.ShouldSerializeValue(PlotElement.PropertyPointSize);
		}
		private void ResetPointSize()
		{
			PlotElement.ResetValue(PlotElement.PropertyPointSize);
		}

		#endregion PointSize Property

		#region SmoothUpdates Property

		/// <summary>
		/// Gets/sets whether this control does smooth updates.
		/// </summary>
		[
		Category("Appearance"),
		Description("Determines whether the plot is drawn to an off-screen bitmap and then to the screen."),
		]
		public bool SmoothUpdates
		{
			get
			{
				ThrowExceptionIfDisposed();
				return PlotElement.SmoothUpdates;
			}
			set
			{
				ThrowExceptionIfDisposed();

				PlotElement.SmoothUpdates = value;
			}
		}
		private bool ShouldSerializeSmoothUpdates()
		{
			return PlotElement.ShouldSerializeValue(PlotElement.PropertySmoothUpdates);
		}
		private void ResetSmoothUpdates()
		{
			PlotElement.ResetValue(PlotElement.PropertySmoothUpdates);
		}

		#endregion SmoothUpdates Property	

		#region Plot Methods

		/// <summary>
		/// Clear previously added data sets.
		/// </summary>
		public void ClearData()
		{
			ThrowExceptionIfDisposed();

			PlotElement.ClearData();
		}

		#endregion Plot Methods

		#region OnDataChanged()

		/// <summary>
		/// Raises the <see cref="DataChanged"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		/// <remarks>
		/// External client can use OnDataChanged to notify when a new set of data is plotted. 
		/// Internal clients can use OnDataChanged to perform what-ever action caused by the event.
		/// </remarks>
		protected virtual void OnDataChanged(EventArgs e) 
		{
			// Handlers are stored on the element under its event key, so RaiseEvent reaches
			// whatever was attached through the DataChanged accessors.
			RaiseEvent(PlotElement.EventDataChanged, e);
		}

		#endregion OnDataChanged()

		#region OnLegendItemChanged()

		/// <summary>
		/// Raises the <see cref="LegendItemChanged"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnLegendItemChanged(EventArgs e)
		{
			RaiseEvent(PlotElement.EventLegendItemChanged, e);
		}

		#endregion

		/// <summary>
		/// Occurs when a new set of data is plotted.
		/// </summary>
		[Category("Data")]
		[Description("Occurs when a new set of data is plotted.")]
		public event EventHandler DataChanged
		{
			add
			{
				// Adding and removing go through the element's event key rather than a field on
				// this class, which keeps storage in one place with OnDataChanged.
				AddEventHandler(PlotElement.EventDataChanged, value);
			}
			remove
			{
				RemoveEventHandler(PlotElement.EventDataChanged, value);
			}
		}

		#region Event Handlers

		/// <summary>
		/// The element's ControlElementEventArgs are dropped. Subscribers to DataChanged always
		/// receive EventArgs.Empty.
		/// </summary>
		private void HandleDataChanged(object sender, ControlElementEventArgs e)
		{
			OnDataChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Legend changes from the element are re-raised through the overridable
		/// OnLegendItemChanged, so derived classes can intercept them.
		/// </summary>
		private void HandleLegendItemChanged(object sender, EventArgs e)
		{
			OnLegendItemChanged(EventArgs.Empty);
		}

		#endregion Event Handlers

		#region ILegendItemSource Members

		/// <include file='XmlReferences/Plot.xml' path='//class[@name="Plot"]/member[@name="LegendItemChanged"]/*'/>
		[Browsable(false)]
		public event EventHandler LegendItemChanged
		{
			add
			{
				AddEventHandler(PlotElement.EventLegendItemChanged, value);
			}
			remove
			{
				RemoveEventHandler(PlotElement.EventLegendItemChanged, value);
			}
		}

		/// <include file='XmlReferences/Plot.xml' path='//class[@name="Plot"]/member[@name="DrawLegendItem"]/*'/>
		public virtual void DrawLegendItem(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();

			// Unlike DrawPoints and DrawLines, legend drawing does not call ValidatePlot and
			// passes args through unchanged.
			if (args == null)
			{
				throw ExceptionBuilder.ArgumentNull("args");
			}

			PlotElement.DrawLegendItem(args);
		}

		#endregion
		
		#region IPlot Members

		/// <summary>
		/// Draws the point(s) being plotted to the specified Graphics instance.
		/// </summary>
		/// <param name="args">
		/// The arguments that are supplied to the plot component for drawing.
		/// </param>
		public void DrawPoints(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();
			
			// Validation runs before the argument check, so a plot that fails ValidatePlot throws
			// even when args is null.
			ValidatePlot();
			
			if (args == null)
			{
				throw ExceptionBuilder.ArgumentNull("args");
			}
			// call the internal version of drawpoints to do the work
			PlotElement.DrawPoints(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
		}

		/// <summary>
		/// Draws the line(s) being plotted to the specified Graphics instance.
		/// </summary>
		/// <param name="args">
		/// The arguments that are supplied to the plot component for drawing.
		/// </param>
		public void DrawLines(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();

			// The order here is the same as in DrawPoints: validation first, then the null check
			// on args.
			ValidatePlot();
			
			if (args == null)
			{
				throw ExceptionBuilder.ArgumentNull("args");
			}
			// call the internal version of drawlines to do the work
			PlotElement.DrawLines(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
		}

		#endregion IPlot Members serialized properties

		/// <summary>
		/// The base implementation accepts every plot. Derived plots override it to throw before
		/// any drawing starts.
		/// </summary>
		internal virtual void ValidatePlot()
		{
		}

		/// <summary>
		/// Returns the descriptive name of the plot. 
		/// </summary>
		/// <returns>A descriptive name of the plot.</returns>
		public override string ToString()
		{
			// Only the runtime type name is returned. For example, an instance of a derived class
			// named ScatterPlot yields "ScatterPlot", regardless of its colors or data.
			return String.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
		}
	} // class Plot

	/// <summary>
	/// The events arguments for Click event
	/// </summary>
	public class ClickEventArgs : EventArgs
	{
        private int m_x;
        private int m_y;

		/// <summary>
		/// the constructor
		/// </summary>
		/// <param name="x">X position where the click occured</param>
		/// <param name="y">Y position where the click occured</param>
		public ClickEventArgs(int x, int y)
		{
			// The coordinates are stored exactly as given. No range check is applied, so negative
			// values are kept as they are.
			m_x = x;
			m_y = y;
		}

		/// <summary>
		/// Gets the X position where the click occured
		/// </summary>
		public int X
		{
			get { return m_x; }
		}

		/// <summary>
		/// Gets the Y position where the click occured
		/// </summary>
		public int Y
		{
			get { return m_y; }
		}
	}
} // NationalInstruments.UI
