using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Restricted;

// The interaction modes of the Web Forms controls and the CSS mouse cursors they show for them (written new:
// declared nowhere in the tree; the members are those the controls and their scripts call). The graph modes are
// flags that share their bits, so the complex graph's modes cast to the graph's as ComplexGraph relies on, and the
// digital graph's expand/collapse bit is the manager's CollapseSignals.
namespace NationalInstruments.UI.WebForms
{
	/// <summary>Specifies how the user interacts with a Boolean control in the browser.</summary>
	public enum BooleanWebInteractionMode
	{
		/// <summary>The control only displays its value.</summary>
		Display,
		/// <summary>A click toggles the value.</summary>
		Toggle
	}

	/// <summary>Specifies how the user interacts with a numeric pointer control in the browser.</summary>
	public enum NumericPointerWebInteractionMode
	{
		/// <summary>The control only displays its value.</summary>
		NoInteraction,
		/// <summary>A click posts the page back with the value at the click.</summary>
		Postback,
		/// <summary>The pointer is dragged over the range of the scale on the client.</summary>
		RangeDrag
	}

	/// <summary>Specifies how the user interacts with a numeric edit in the browser.</summary>
	public enum NumericEditWebInteractionMode
	{
		/// <summary>The value can be typed and incremented.</summary>
		Editable,
		/// <summary>The value is only shown.</summary>
		Disabled
	}

	/// <summary>Specifies the interactions of a graph in the browser.</summary>
	[Flags]
	public enum GraphWebInteractionModes
	{
		None = 0,
		ZoomX = 1,
		ZoomY = 2,
		ZoomAroundPoint = 4,
		PlotAreaClick = 8,
		EditRange = 16
	}

	/// <summary>Specifies the interactions of a complex graph in the browser (the bits of <see cref="GraphWebInteractionModes"/>).</summary>
	[Flags]
	public enum ComplexGraphWebInteractionModes
	{
		None = 0,
		ZoomAroundPoint = GraphWebInteractionModes.ZoomAroundPoint,
		PlotAreaClick = GraphWebInteractionModes.PlotAreaClick,
		EditRanges = GraphWebInteractionModes.EditRange
	}

	/// <summary>Specifies the interactions of a digital waveform graph in the browser.</summary>
	[Flags]
	public enum DigitalWaveformGraphWebInteractionModes
	{
		None = 0,
		/// <summary>A click on a waveform's node expands or collapses its signals (the manager's CollapseSignals).</summary>
		ExpandCollapseWaveform = 1,
		ZoomAroundPointOnXAxisAndMoveCursorOnPlot = GraphWebInteractionModes.ZoomAroundPoint,
		PlotAreaClick = GraphWebInteractionModes.PlotAreaClick,
		XYEdit = GraphWebInteractionModes.EditRange
	}

	/// <summary>The CSS mouse cursors of a Boolean control's interaction modes.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BooleanWebInteractionMouseCursors
	{
		private string display = WebMouseCursors.Default;
		private string toggle = WebMouseCursors.Hand;

		[NotifyParentProperty(true), DefaultValue("default")]
		public string Display
		{
			get { return display; }
			set { display = value; }
		}

		[NotifyParentProperty(true), DefaultValue("hand")]
		public string Toggle
		{
			get { return toggle; }
			set { toggle = value; }
		}

		internal string GetInteractionCursor(BooleanWebInteractionMode mode)
		{
			return mode == BooleanWebInteractionMode.Toggle ? Toggle : Display;
		}
	}

	/// <summary>The CSS mouse cursors of a numeric pointer control's interaction modes.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NumericPointerWebInteractionMouseCursors
	{
		private string noInteraction = WebMouseCursors.Default;
		private string postback = WebMouseCursors.Hand;
		private string rangeDrag = WebMouseCursors.Move;

		[NotifyParentProperty(true), DefaultValue("default")]
		public string NoInteraction
		{
			get { return noInteraction; }
			set { noInteraction = value; }
		}

		[NotifyParentProperty(true), DefaultValue("hand")]
		public string Postback
		{
			get { return postback; }
			set { postback = value; }
		}

		[NotifyParentProperty(true), DefaultValue("move")]
		public string RangeDrag
		{
			get { return rangeDrag; }
			set { rangeDrag = value; }
		}

		internal string GetInteractionCursor(NumericPointerWebInteractionMode mode)
		{
			switch (mode)
			{
				case NumericPointerWebInteractionMode.Postback:
					return Postback;
				case NumericPointerWebInteractionMode.RangeDrag:
					return RangeDrag;
				default:
					return NoInteraction;
			}
		}
	}

	/// <summary>The CSS mouse cursors of a numeric edit's interaction modes.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NumericEditWebInteractionMouseCursors
	{
		private string editable = WebMouseCursors.Text;
		private string disabled = WebMouseCursors.Default;

		[NotifyParentProperty(true), DefaultValue("text")]
		public string Editable
		{
			get { return editable; }
			set { editable = value; }
		}

		[NotifyParentProperty(true), DefaultValue("default")]
		public string Disabled
		{
			get { return disabled; }
			set { disabled = value; }
		}

		internal string GetInteractionCursor(NumericEditWebInteractionMode mode)
		{
			return mode == NumericEditWebInteractionMode.Editable ? Editable : Disabled;
		}
	}

	/// <summary>The CSS mouse cursors of a graph's interactions.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GraphWebInteractionMouseCursors
	{
		private string defaultCursor = WebMouseCursors.Default;
		private string zoomAroundPoint = WebMouseCursors.ZoomPoint;
		private string plotAreaClick = WebMouseCursors.Hand;
		private string editRange = WebMouseCursors.Text;

		[NotifyParentProperty(true), DefaultValue("default")]
		public string Default
		{
			get { return defaultCursor; }
			set { defaultCursor = value; }
		}

		[NotifyParentProperty(true), DefaultValue("ZoomPoint")]
		public string ZoomAroundPoint
		{
			get { return zoomAroundPoint; }
			set { zoomAroundPoint = value; }
		}

		[NotifyParentProperty(true), DefaultValue("hand")]
		public string PlotAreaClick
		{
			get { return plotAreaClick; }
			set { plotAreaClick = value; }
		}

		[NotifyParentProperty(true), DefaultValue("text")]
		public string EditRange
		{
			get { return editRange; }
			set { editRange = value; }
		}

		/// <summary>The cursor over the plot area for the modes written as a number (the graph scripts' form).</summary>
		internal string GetInteractionCursor(string interactionMode)
		{
			int modes;
			if (int.TryParse(interactionMode, NumberStyles.Integer, CultureInfo.InvariantCulture, out modes))
			{
				if ((modes & (int)GraphWebInteractionModes.ZoomAroundPoint) != 0)
				{
					return ZoomAroundPoint;
				}
				if ((modes & (int)GraphWebInteractionModes.PlotAreaClick) != 0)
				{
					return PlotAreaClick;
				}
			}
			return Default;
		}
	}

	/// <summary>The CSS mouse cursors of a digital waveform graph: its graph cursors and the expand/collapse cursor.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class DigitalWaveformGraphWebInteractionMouseCursors
	{
		private readonly GraphWebInteractionMouseCursors graphCursors;
		private string expandCollapseWaveform = WebMouseCursors.Hand;

		public DigitalWaveformGraphWebInteractionMouseCursors(GraphWebInteractionMouseCursors graphCursors)
		{
			if (graphCursors == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("graphCursors");
			}
			this.graphCursors = graphCursors;
		}

		[NotifyParentProperty(true), DefaultValue("default")]
		public string Default
		{
			get { return graphCursors.Default; }
			set { graphCursors.Default = value; }
		}

		[NotifyParentProperty(true), DefaultValue("hand")]
		public string ExpandCollapseWaveform
		{
			get { return expandCollapseWaveform; }
			set { expandCollapseWaveform = value; }
		}
	}
}
