using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The manager of a graph control (written new: declared nowhere in the tree). Its element is the plot area
	/// (plots, cursors, annotations); it holds the plot area color, the interaction mode, the mouse cursors of the
	/// interactions and the color generator of new plots, and raises the draw events of plots and cursors.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class GraphManager : ControlBaseManager
	{
		public static readonly PropertyKey PropertyPlotAreaColor = new PropertyKey("PlotAreaColor");
		public static readonly PropertyKey PropertyInteractionMode = new PropertyKey("InteractionMode");
		public static readonly PropertyKey PropertyUseColorGenerator = new PropertyKey("UseColorGenerator");
		public static readonly PropertyKey PropertyPlotLineColorGenerator = new PropertyKey("PlotLineColorGenerator");

		public static readonly object EventBeforeDrawPlot = new object();
		public static readonly object EventAfterDrawPlot = new object();
		public static readonly object EventBeforeDrawCursor = new object();
		public static readonly object EventAfterDrawCursor = new object();

		/// <summary>The generator whose colors new plots take while the graph uses a color generator.</summary>
		public static readonly ColorGenerator DefaultPlotLineColorGenerator = FixedSetColorGenerator.Standard;

		private static readonly Color DefaultPlotAreaColor = Color.Black;
		private const GraphInteractionModes DefaultInteractionMode = GraphInteractionModes.ZoomX | GraphInteractionModes.ZoomY |
			GraphInteractionModes.ZoomAroundPoint | GraphInteractionModes.PanX | GraphInteractionModes.PanY |
			GraphInteractionModes.DragCursor | GraphInteractionModes.DragAnnotationCaption | GraphInteractionModes.EditRange;

		private GraphInteractionModes interactionMode = DefaultInteractionMode;
		private GraphInteractionMouseCursors interactionMouseCursors = new GraphInteractionMouseCursors();
		private ColorGenerator plotLineColorGenerator = DefaultPlotLineColorGenerator;
		private bool useColorGenerator;

		public GraphManager(ControlBroker broker)
			: base(broker)
		{
			using (GenericScope.CreateEventLockScope(PlotAreaManager.Events))
			{
				PlotAreaManager.BackColor = DefaultPlotAreaColor;
			}
			PlotAreaManager.Plots.CollectionChanged += new CollectionChangeEventHandler(OnPlotsChanged);
			PlotAreaManager.Cursors.CollectionChanged += new CollectionChangeEventHandler(OnCursorsChanged);
		}

		protected override object CreateElement()
		{
			return CreatePlotAreaManager();
		}

		/// <summary>The plot area of this kind of graph.</summary>
		internal virtual GraphPlotAreaManager CreatePlotAreaManager()
		{
			return new GraphPlotAreaManager(Object);
		}

		internal GraphPlotAreaManager PlotAreaManager
		{
			get { return (GraphPlotAreaManager)Element; }
		}

		public ControlElementCollection Plots
		{
			get { return PlotAreaManager.Plots; }
		}

		public ControlElementCollection Cursors
		{
			get { return PlotAreaManager.Cursors; }
		}

		public ControlElementCollection Annotations
		{
			get { return PlotAreaManager.Annotations; }
		}

		/// <summary>The bounds of the plot area in the control, as laid out at the last layout.</summary>
		public Rectangle PlotAreaBounds
		{
			get { return PlotAreaManager.Bounds; }
		}

		public Color PlotAreaColor
		{
			get { return PlotAreaManager.BackColor; }
			set
			{
				if (PlotAreaManager.BackColor != value)
				{
					PlotAreaManager.BackColor = value;
					OnPropertyChanged(PropertyPlotAreaColor);
				}
			}
		}

		public GraphInteractionModes InteractionMode
		{
			get { return interactionMode; }
			set
			{
				if (interactionMode != value)
				{
					interactionMode = value;
					OnPropertyChanged(PropertyInteractionMode);
				}
			}
		}

		public GraphInteractionMouseCursors InteractionMouseCursors
		{
			get { return interactionMouseCursors; }
			set
			{
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				interactionMouseCursors = value;
			}
		}

		public ColorGenerator PlotLineColorGenerator
		{
			get { return plotLineColorGenerator; }
			set
			{
				if (plotLineColorGenerator != value)
				{
					plotLineColorGenerator = value;
					OnPropertyChanged(PropertyPlotLineColorGenerator);
				}
			}
		}

		public bool UseColorGenerator
		{
			get { return useColorGenerator; }
			set
			{
				if (useColorGenerator != value)
				{
					useColorGenerator = value;
					OnPropertyChanged(PropertyUseColorGenerator);
				}
			}
		}

		public event ControlElementDrawEventHandler BeforeDrawPlot
		{
			add { AddEventHandler(EventBeforeDrawPlot, value); }
			remove { RemoveEventHandler(EventBeforeDrawPlot, value); }
		}

		public event ControlElementDrawEventHandler AfterDrawPlot
		{
			add { AddEventHandler(EventAfterDrawPlot, value); }
			remove { RemoveEventHandler(EventAfterDrawPlot, value); }
		}

		public event ControlElementDrawEventHandler BeforeDrawCursor
		{
			add { AddEventHandler(EventBeforeDrawCursor, value); }
			remove { RemoveEventHandler(EventBeforeDrawCursor, value); }
		}

		public event ControlElementDrawEventHandler AfterDrawCursor
		{
			add { AddEventHandler(EventAfterDrawCursor, value); }
			remove { RemoveEventHandler(EventAfterDrawCursor, value); }
		}

		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyPlotAreaColor)
			{
				return PlotAreaColor != DefaultPlotAreaColor;
			}
			if (propertyKey == PropertyInteractionMode)
			{
				return InteractionMode != DefaultInteractionMode;
			}
			if (propertyKey == PropertyUseColorGenerator)
			{
				return useColorGenerator;
			}
			if (propertyKey == PropertyPlotLineColorGenerator)
			{
				return plotLineColorGenerator != DefaultPlotLineColorGenerator;
			}
			return base.ShouldSerializeValue(propertyKey);
		}

		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyPlotAreaColor)
			{
				PlotAreaColor = DefaultPlotAreaColor;
			}
			else if (propertyKey == PropertyInteractionMode)
			{
				InteractionMode = DefaultInteractionMode;
			}
			else if (propertyKey == PropertyUseColorGenerator)
			{
				UseColorGenerator = false;
			}
			else if (propertyKey == PropertyPlotLineColorGenerator)
			{
				PlotLineColorGenerator = DefaultPlotLineColorGenerator;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}

		/// <summary>The plots' and cursors' own draw events are raised as the graph's.</summary>
		private void OnPlotsChanged(object sender, CollectionChangeEventArgs e)
		{
			ControlElement plot = e.Element as ControlElement;
			if (plot == null)
			{
				return;
			}
			if (e.Action == CollectionChangeAction.Add)
			{
				plot.BeforeDraw += new ControlElementDrawEventHandler(RaiseBeforeDrawPlot);
				plot.AfterDraw += new ControlElementDrawEventHandler(RaiseAfterDrawPlot);
			}
			else if (e.Action == CollectionChangeAction.Remove)
			{
				plot.BeforeDraw -= new ControlElementDrawEventHandler(RaiseBeforeDrawPlot);
				plot.AfterDraw -= new ControlElementDrawEventHandler(RaiseAfterDrawPlot);
			}
		}

		private void OnCursorsChanged(object sender, CollectionChangeEventArgs e)
		{
			ControlElement cursor = e.Element as ControlElement;
			if (cursor == null)
			{
				return;
			}
			if (e.Action == CollectionChangeAction.Add)
			{
				cursor.BeforeDraw += new ControlElementDrawEventHandler(RaiseBeforeDrawCursor);
				cursor.AfterDraw += new ControlElementDrawEventHandler(RaiseAfterDrawCursor);
			}
			else if (e.Action == CollectionChangeAction.Remove)
			{
				cursor.BeforeDraw -= new ControlElementDrawEventHandler(RaiseBeforeDrawCursor);
				cursor.AfterDraw -= new ControlElementDrawEventHandler(RaiseAfterDrawCursor);
			}
		}

		protected void RaiseBeforeDrawPlot(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventBeforeDrawPlot);
		}

		protected void RaiseAfterDrawPlot(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventAfterDrawPlot);
		}

		protected void RaiseBeforeDrawCursor(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventBeforeDrawCursor);
		}

		protected void RaiseAfterDrawCursor(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventAfterDrawCursor);
		}
	}
}
