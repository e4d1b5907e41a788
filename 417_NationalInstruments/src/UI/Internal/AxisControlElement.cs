/*
 * Holds the tick, label and grid settings for one kind of axis division (major, minor or custom),
 * with defaults chosen by mode in the constructor. Each setter acts only when the value changes.
 * It then raises LayoutChanged or StyleChanged (grid settings also invalidate the parent's
 * divisions and raise GridAppearanceChanged), and finally raises PropertyChanged with that
 * property's key. Color and font getters fall back to the parent axis, or to ControlElement.Empty,
 * while the stored value equals its default sentinel. ShouldSerialize and Reset mirror the
 * constructor's per-mode defaults; LinearAxisStyle adds base and interval, and CustomDivisionStyle
 * adds value, text and display style.
 */
using System;
using System.Drawing;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

#pragma warning disable 1591

namespace NationalInstruments.UI.Internal
{
	internal partial class AxisControlElement : ControlElement
	{
		#region AxisStyleProvider

		/// <summary>
		/// Holds the tick, label and grid settings of one kind of axis division.
		/// </summary>
		internal class AxisStyleProvider : UnsitedObjectProvider, IServiceProvider
		{
			#region AxisStyleProvider Value Keys

			/// <summary>
			/// Each key names one property in PropertyChanged, ShouldSerialize and Reset.
			/// ShouldSerialize and Reset compare keys with == on object, which is a reference
			/// comparison, so callers must pass these same static instances.
			/// </summary>
			private static readonly PropertyKey TickColorKey = new PropertyKey("TickColor");
			private static readonly PropertyKey TickVisibleKey = new PropertyKey("TickVisible");
			private static readonly PropertyKey TickLengthKey = new PropertyKey("TickLength");
			private static readonly PropertyKey LabelForeColorKey = new PropertyKey("LabelForeColor");
			private static readonly PropertyKey LabelBackColorKey = new PropertyKey("LabelBackColor");
			private static readonly PropertyKey LabelFontKey = new PropertyKey("LabelFont");
			private static readonly PropertyKey LabelVisibleKey = new PropertyKey("LabelVisible");
			private static readonly PropertyKey LabelAlignmentKey = new PropertyKey("LabelAlignment");
			private static readonly PropertyKey LineWidthKey = new PropertyKey("LineWidth");
			private static readonly PropertyKey LabelFormatKey = new PropertyKey("LabelFormat");
			private static readonly PropertyKey GridVisibleKey = new PropertyKey("GridVisible");
			private static readonly PropertyKey GridColorKey = new PropertyKey("GridColor");
			private static readonly PropertyKey GridLineStyleKey = new PropertyKey("GridLineStyle");

			/// <summary>
			/// Color.Empty here works as an "inherit" sentinel: while tickColor equals it,
			/// TickColor returns the parent's AxisForeColor instead.
			/// </summary>
			private static readonly Color DefaultTickColor = Color.Empty;
			private static readonly Color DefaultCustomTickColor = Color.Red;
			private static readonly Color DefaultLabelForeColor = Color.Empty;
			private static readonly Color DefaultLabelBackColor = Color.Empty;
			/// <summary>
			/// A null font is the inherit sentinel for LabelFont, resolved to the parent's
			/// AxisFont.
			/// </summary>
			private static readonly Font DefaultLabelFont = null;
			private static readonly LineStyle DefaultGridLineStyle = LineStyle.Solid;
			private static readonly Color DefaultMajorGridColor = Color.Olive;
			private static readonly Color DefaultMinorGridColor = Color.FromArgb(76, 76, 0);
			private static readonly Color DefaultCustomGridColor = Color.SteelBlue;

			/// <summary>
			/// Keys into the EventSubscriptions store for the layout and style events; the grid
			/// events use keys declared on AxisControlElement.
			/// </summary>
			private static readonly object LayoutChangedEvent = new object();
			private static readonly object StyleChangedEvent = new object();

			#endregion

			#region AxisStyleProvider Constructors

			/// <summary>
			/// Common defaults are set first, then mode-specific ones. For Major the tick length is
			/// 5, ticks and labels are visible and the grid is olive. For Minor the length is 3 and
			/// ticks and labels are hidden. For Custom the length is 5 with red ticks. A mode
			/// outside these three leaves mode, tickLength, tickVisible, labelVisible, tickColor
			/// and gridColor at their type defaults.
			/// </summary>
			public AxisStyleProvider(object component, AxisControlElement parent, ElementMode mode)
			{
				this.component = component;
				lineWidth = 1f;
				labelForeColor = DefaultLabelForeColor;
				labelBackColor = DefaultLabelBackColor;
				labelFont = DefaultLabelFont;
				labelAlignment = CaptionPosition.Top;
				// Numeric "G5" is the label format default that ShouldSerialize tests against and
				// Reset restores.
				labelFormat = new FormatString(FormatStringMode.Numeric, "G5");
				gridVisible = false;
				gridLineStyle = DefaultGridLineStyle;
				parentElement = parent;

				switch (mode)
				{
					case ElementMode.Major:
						this.mode = ElementMode.Major;
						tickLength = 5f;
						tickColor = DefaultTickColor;
						tickVisible = true;
						labelVisible = true;
						gridColor = DefaultMajorGridColor;
						break;
					case ElementMode.Minor:
						this.mode = ElementMode.Minor;
						tickLength = 3f;
						tickColor = DefaultTickColor;
						tickVisible = false;
						labelVisible = false;
						gridColor = DefaultMinorGridColor;
						break;
					case ElementMode.Custom:
						this.mode = ElementMode.Custom;
						tickLength = 5f;
						tickColor = DefaultCustomTickColor;
						tickVisible = true;
						labelVisible = true;
						gridColor = DefaultCustomGridColor;
						break;
				}

				// The subscription store is created here; every custom event accessor and Raise
				// method reads it through GetSubscriptions.
				subscriptions = new EventSubscriptions();
			}

			#endregion

			#region AxisStyleProvider Public Properties

			/// <summary>
			/// Gets or sets the format of the labels.
			/// </summary>
			public FormatString LabelFormat
			{
				get
				{
					return labelFormat;
				}
				set
				{
					// A filter service found through GetService, which walks up to the parent
					// element, can veto a format mode. The exception is thrown before assignment,
					// so a rejected value leaves labelFormat and all events untouched.
					IPropertyValueFilterService filterService = GetService(typeof(IPropertyValueFilterService)) as IPropertyValueFilterService;
					if (filterService != null && filterService.ShouldFilterPropertyValue(value.Mode))
					{
						throw ExceptionBuilder.FormatStringModeNotSupported(value.Mode.ToString());
					}
					if (labelFormat != value)
					{
						labelFormat = value;
						// A label format change notifies layout listeners first and property
						// listeners second, the same order used by the other layout-affecting
						// setters.
						OnLayoutChanged();
						RaisePropertyChanged(LabelFormatKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets the length of the tick marks.
			/// </summary>
			public float TickLength
			{
				get
				{
					return tickLength;
				}
				set
				{
					if (tickLength != value)
					{
						tickLength = value;
						OnLayoutChanged();
						RaisePropertyChanged(TickLengthKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets the color of the tick marks.
			/// </summary>
			public virtual Color TickColor
			{
				get
				{
					// While the stored color is the Empty sentinel, the getter resolves it on each
					// read, so a later change to the parent's AxisForeColor shows through.
					if (tickColor == DefaultTickColor)
					{
						if (ParentElement == null)
						{
							return ControlElement.Empty.ForeColor;
						}
						return ParentElement.AxisForeColor;
					}
					return tickColor;
				}
				set
				{
					// The comparison uses the resolved getter, not the field. For example, if the
					// parent fore color is Black and tickColor is Empty, assigning Black is a
					// no-op and the tick keeps inheriting, while assigning Color.Empty stores the
					// sentinel and raises events.
					if (TickColor != value)
					{
						tickColor = value;
						// Colors go through OnStyleChanged, whereas length, visibility, font,
						// alignment and format go through OnLayoutChanged.
						OnStyleChanged();
						RaisePropertyChanged(TickColorKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets whether the tick marks are visible.
			/// </summary>
			public bool TickVisible
			{
				get
				{
					return tickVisible;
				}
				set
				{
					if (tickVisible != value)
					{
						tickVisible = value;
						OnLayoutChanged();
						RaisePropertyChanged(TickVisibleKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets the alignment of the labels.
			/// </summary>
			public CaptionPosition LabelAlignment
			{
				get
				{
					return labelAlignment;
				}
				set
				{
					if (labelAlignment != value)
					{
						labelAlignment = value;
						OnLayoutChanged();
						RaisePropertyChanged(LabelAlignmentKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets the text color of the labels.
			/// </summary>
			public virtual Color LabelForeColor
			{
				get
				{
					// This uses the same inherit rule as TickColor: Empty resolves to the parent's
					// AxisForeColor, or to ControlElement.Empty.ForeColor when there is no parent.
					if (labelForeColor == DefaultLabelForeColor)
					{
						if (ParentElement == null)
						{
							return ControlElement.Empty.ForeColor;
						}
						return ParentElement.AxisForeColor;
					}
					return labelForeColor;
				}
				set
				{
					if (LabelForeColor != value)
					{
						labelForeColor = value;
						OnStyleChanged();
						RaisePropertyChanged(LabelForeColorKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets the background color of the labels.
			/// </summary>
			public virtual Color LabelBackColor
			{
				get
				{
					// The background inherits from AxisBackColor rather than the fore color, with
					// ControlElement.Empty.BackColor as the parent-less fallback.
					if (labelBackColor == DefaultLabelBackColor)
					{
						if (ParentElement == null)
						{
							return ControlElement.Empty.BackColor;
						}
						return ParentElement.AxisBackColor;
					}
					return labelBackColor;
				}
				set
				{
					if (LabelBackColor != value)
					{
						labelBackColor = value;
						OnStyleChanged();
						RaisePropertyChanged(LabelBackColorKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets the font of the labels.
			/// </summary>
			public virtual Font LabelFont
			{
				get
				{
					// The null sentinel resolves to the parent's AxisFont on each read.
					if (labelFont == DefaultLabelFont)
					{
						if (ParentElement == null)
						{
							return ControlElement.Empty.Font;
						}
						return ParentElement.AxisFont;
					}
					return labelFont;
				}
				set
				{
					// Unlike the color setters, this compares the stored field. Assigning the
					// parent's current font explicitly therefore stores it and stops inheritance,
					// and assigning null goes back to inheriting.
					if (labelFont != value)
					{
						labelFont = value;
						OnLayoutChanged();
						RaisePropertyChanged(LabelFontKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets whether the labels are visible.
			/// </summary>
			public bool LabelVisible
			{
				get
				{
					return labelVisible;
				}
				set
				{
					if (labelVisible != value)
					{
						labelVisible = value;
						OnLayoutChanged();
						RaisePropertyChanged(LabelVisibleKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets the width of the grid lines.
			/// </summary>
			public float LineWidth
			{
				get
				{
					return lineWidth;
				}
				set
				{
					if (lineWidth != value)
					{
						lineWidth = value;
						// Line width invalidates the parent's cached divisions for this mode, then
						// raises StyleChanged, GridAppearanceChanged and PropertyChanged in that
						// order.
						InvalidateParent();
						OnStyleChanged();
						OnGridAppearanceChanged();
						RaisePropertyChanged(LineWidthKey);
					}
				}
			}

			/// <summary>
			/// Gets the kind of division this style applies to.
			/// </summary>
			public ElementMode Style
			{
				get
				{
					return mode;
				}
			}

			/// <summary>
			/// Gets or sets whether the grid lines are visible.
			/// </summary>
			public virtual bool GridVisible
			{
				get
				{
					return gridVisible;
				}
				set
				{
					if (gridVisible != value)
					{
						gridVisible = value;
						// Grid visibility raises only GridVisibleChanged and PropertyChanged; it
						// neither invalidates the parent nor raises layout or style events.
						OnGridVisibleChanged();
						RaisePropertyChanged(GridVisibleKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets the color of the grid lines.
			/// </summary>
			public Color GridColor
			{
				get
				{
					return gridColor;
				}
				set
				{
					if (gridColor != value)
					{
						gridColor = value;
						// Grid color and line style invalidate the parent and raise
						// GridAppearanceChanged, but not StyleChanged.
						InvalidateParent();
						OnGridAppearanceChanged();
						RaisePropertyChanged(GridColorKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets the line style of the grid lines.
			/// </summary>
			public LineStyle GridLineStyle
			{
				get
				{
					return gridLineStyle;
				}
				set
				{
					if (gridLineStyle != value)
					{
						gridLineStyle = value;
						InvalidateParent();
						OnGridAppearanceChanged();
						RaisePropertyChanged(GridLineStyleKey);
					}
				}
			}

			/// <summary>
			/// Gets the pen used to draw the grid lines.
			/// </summary>
			public virtual Pen CreateGridPen
			{
				// The base style supplies no pen; LinearAxisStyle overrides this for major and
				// minor divisions and returns this null for Custom.
				get
				{
					return null;
				}
			}

			public EventSubscriptions GetSubscriptions
			{
				get
				{
					return subscriptions;
				}
			}

			public object GetComponent
			{
				get
				{
					return component;
				}
			}

			/// <summary>
			/// Gets or sets the axis element that owns this style.
			/// </summary>
			public AxisControlElement ParentElement
			{
				get
				{
					return parentElement;
				}
				set
				{
					parentElement = value;
				}
			}

			/// <summary>
			/// This gives the parent element's Owner, or null when the style has not been attached
			/// to a parent.
			/// </summary>
			public ControlBroker GetOwnerBroker
			{
				get
				{
					AxisControlElement parent = ParentElement;
					if (parent == null)
					{
						return null;
					}
					return parent.Owner;
				}
			}

			/// <summary>
			/// The site comes from the parent's Object when that object is an IComponent; otherwise
			/// the result is null.
			/// </summary>
			public override System.ComponentModel.ISite GetSite2
			{
				get
				{
					System.ComponentModel.ISite site = null;
					if (ParentElement != null && ParentElement.Object is System.ComponentModel.IComponent)
					{
						System.ComponentModel.IComponent component = ParentElement.Object as System.ComponentModel.IComponent;
						site = component.Site;
					}
					return site;
				}
			}

			#endregion

			#region AxisStyleProvider Property Changes

			public event PropertyChangedEventHandler PropertyChanged;

			protected void RaisePropertyChanged(PropertyKey key)
			{
				OnPropertyChanged(new PropertyChangedEventArgs(key));
			}

			/// <summary>
			/// Raises the PropertyChanged event.
			/// </summary>
			protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
			{
				// Handlers receive this style as sender and a PropertyChangedEventArgs built
				// around the changed property's key.
				if (PropertyChanged != null)
				{
					PropertyChanged(this, e);
				}
			}

			#endregion

			#region AxisStyleProvider Copying and Serialization

			public void CopyTo(AxisStyleProvider style)
			{
				// CopyTo goes through the virtual OnCopy so that derived styles append their own
				// fields after the base ones.
				OnCopy(style);
			}

			/// <summary>
			/// Copies the settings of this instance to the specified instance.
			/// </summary>
			protected virtual void OnCopy(AxisStyleProvider style)
			{
				// Fields are written directly rather than through the setters, so the target
				// raises no property, layout or style events during the copy. The single
				// InvalidateParent call at the end stands in for them.
				style.mode = this.mode;
				style.lineWidth = this.lineWidth;
				style.tickLength = this.tickLength;
				style.tickVisible = this.tickVisible;
				style.tickColor = this.tickColor;
				style.labelVisible = this.labelVisible;
				style.labelForeColor = this.labelForeColor;
				style.labelBackColor = this.labelBackColor;
				style.labelFont = this.labelFont;
				// The FormatString is rebuilt from mode and format so that the two styles do not
				// share one instance. When the source format is null, the target keeps its own.
				if (labelFormat != null)
				{
					style.labelFormat = new FormatString(labelFormat.Mode, labelFormat.Format);
				}
				style.labelAlignment = this.labelAlignment;
				style.gridColor = this.gridColor;
				style.gridLineStyle = this.gridLineStyle;
				style.gridVisible = this.gridVisible;
				style.InvalidateParent();
			}

			/// <summary>
			/// Returns whether the specified property differs from its default value.
			/// </summary>
			public virtual bool ShouldSerialize(object obj)
			{
				// Each known key is compared with the default that the constructor gives the
				// current mode. Major and Minor share the Empty tick color default, while Custom's
				// default is red.
				if (obj == TickColorKey)
				{
					if (Style == ElementMode.Major)
					{
						return tickColor != DefaultTickColor;
					}
					if (Style == ElementMode.Minor)
					{
						return tickColor != DefaultTickColor;
					}
					return Style == ElementMode.Custom && tickColor != DefaultCustomTickColor;
				}
				if (obj == TickVisibleKey)
				{
					if (Style == ElementMode.Major)
					{
						return !TickVisible;
					}
					if (Style == ElementMode.Minor)
					{
						// The minor tick visibility default can come from an IDefaultValueService.
						// If that service is absent or returns null, the default is false. For
						// example, a service default of true makes a visible minor tick not
						// serialize.
						bool typeDefaultValue = false;
						IDefaultValueService service = GetService(typeof(IDefaultValueService)) as IDefaultValueService;
						if (service != null)
						{
							object defaultValue = service.GetDefaultValue(this, TickVisibleKey);
							if (defaultValue != null)
							{
								typeDefaultValue = (bool)defaultValue;
							}
						}
						return TickVisible != typeDefaultValue;
					}
					return Style == ElementMode.Custom && !TickVisible;
				}
				if (obj == TickLengthKey)
				{
					if (Style == ElementMode.Major)
					{
						return TickLength != 5f;
					}
					if (Style == ElementMode.Minor)
					{
						return TickLength != 3f;
					}
					return Style == ElementMode.Custom && TickLength != 5f;
				}
				if (obj == LabelForeColorKey)
				{
					return labelForeColor != DefaultLabelForeColor;
				}
				if (obj == LabelBackColorKey)
				{
					return labelBackColor != DefaultLabelBackColor;
				}
				if (obj == LabelFontKey)
				{
					return labelFont != DefaultLabelFont;
				}
				if (obj == LabelVisibleKey)
				{
					if (Style == ElementMode.Major)
					{
						return !LabelVisible;
					}
					if (Style == ElementMode.Minor)
					{
						// Minor labels default to hidden, so a visible minor label is the
						// non-default case.
						return LabelVisible;
					}
					return Style == ElementMode.Custom && !LabelVisible;
				}
				if (obj == LabelAlignmentKey)
				{
					return LabelAlignment != CaptionPosition.Top;
				}
				if (obj == LineWidthKey)
				{
					return LineWidth != 1f;
				}
				if (obj == LabelFormatKey)
				{
					// The label format counts as changed when either its format string differs
					// from "G5" or its mode differs from Numeric.
					return LabelFormat.Format != "G5" || LabelFormat.Mode != FormatStringMode.Numeric;
				}
				if (obj == GridVisibleKey)
				{
					return GridVisible;
				}
				if (obj == GridColorKey)
				{
					if (Style == ElementMode.Major)
					{
						return GridColor != DefaultMajorGridColor;
					}
					if (Style == ElementMode.Minor)
					{
						return GridColor != DefaultMinorGridColor;
					}
					return Style == ElementMode.Custom && GridColor != DefaultCustomGridColor;
				}
				if (obj == GridLineStyleKey)
				{
					return GridLineStyle != DefaultGridLineStyle;
				}
				// An unrecognised key is always treated as worth serializing; derived overrides
				// pass their unhandled keys here.
				return true;
			}

			/// <summary>
			/// Resets the specified property to its default value.
			/// </summary>
			public virtual void Reset(object obj)
			{
				// Reset assigns through the public setters, so every reset value that differs
				// fires the usual invalidation and change events.
				if (obj == TickColorKey)
				{
					if (Style == ElementMode.Major)
					{
						TickColor = DefaultTickColor;
					}
					else if (Style == ElementMode.Minor)
					{
						TickColor = DefaultTickColor;
					}
					else if (Style == ElementMode.Custom)
					{
						TickColor = DefaultCustomTickColor;
					}
				}
				else if (obj == TickVisibleKey)
				{
					if (Style == ElementMode.Major)
					{
						TickVisible = true;
					}
					else if (Style == ElementMode.Minor)
					{
						// This uses the same service-or-false default as ShouldSerialize, so a
						// Minor reset and the serialization check agree.
						bool typeDefaultValue = false;
						IDefaultValueService service = GetService(typeof(IDefaultValueService)) as IDefaultValueService;
						if (service != null)
						{
							object defaultValue = service.GetDefaultValue(this, TickVisibleKey);
							if (defaultValue != null)
							{
								typeDefaultValue = (bool)defaultValue;
							}
						}
						TickVisible = typeDefaultValue;
					}
					else if (Style == ElementMode.Custom)
					{
						TickVisible = true;
					}
				}
				else if (obj == TickLengthKey)
				{
					if (Style == ElementMode.Major)
					{
						TickLength = 5f;
					}
					else if (Style == ElementMode.Minor)
					{
						TickLength = 3f;
					}
					else if (Style == ElementMode.Custom)
					{
						TickLength = 5f;
					}
				}
				else if (obj == LabelForeColorKey)
				{
					LabelForeColor = DefaultLabelForeColor;
				}
				else if (obj == LabelBackColorKey)
				{
					LabelBackColor = DefaultLabelBackColor;
				}
				else if (obj == LabelFontKey)
				{
					LabelFont = DefaultLabelFont;
				}
				else if (obj == LabelVisibleKey)
				{
					if (Style == ElementMode.Major)
					{
						LabelVisible = true;
					}
					else if (Style == ElementMode.Minor)
					{
						LabelVisible = false;
					}
					else if (Style == ElementMode.Custom)
					{
						LabelVisible = true;
					}
				}
				else if (obj == LabelAlignmentKey)
				{
					LabelAlignment = CaptionPosition.Top;
				}
				else if (obj == LineWidthKey)
				{
					LineWidth = 1f;
				}
				else if (obj == LabelFormatKey)
				{
					// A fresh Numeric "G5" format passes through the LabelFormat setter, including
					// its filter-service check.
					LabelFormat = new FormatString(FormatStringMode.Numeric, "G5");
				}
				else if (obj == GridVisibleKey)
				{
					GridVisible = false;
				}
				else if (obj == GridColorKey)
				{
					if (Style == ElementMode.Major)
					{
						GridColor = DefaultMajorGridColor;
					}
					else if (Style == ElementMode.Minor)
					{
						GridColor = DefaultMinorGridColor;
					}
					else if (Style == ElementMode.Custom)
					{
						GridColor = DefaultCustomGridColor;
					}
				}
				else if (obj == GridLineStyleKey)
				{
					GridLineStyle = DefaultGridLineStyle;
				}
			}

			#endregion

			#region AxisStyleProvider Private Methods

			/// <summary>
			/// Only Major and Minor have parent caches to invalidate; for Custom this does nothing.
			/// For the other two modes ParentElement is dereferenced without a null check.
			/// </summary>
			private void InvalidateParent()
			{
				if (Style == ElementMode.Major)
				{
					ParentElement.InvalidateMajorDivisions();
					return;
				}
				if (Style == ElementMode.Minor)
				{
					ParentElement.InvalidateMinorDivisions();
				}
			}

			#endregion

			#region AxisStyleProvider Events

			public event EventHandler GridVisibleChanged
			{
				add
				{
					// Adding and removing handlers takes a lock on this instance around the shared
					// subscription store.
					lock (this)
					{
						GetSubscriptions.AddHandler(AxisControlElement.GridVisibleChangedEvent, value);
					}
				}
				remove
				{
					lock (this)
					{
						GetSubscriptions.RemoveHandler(AxisControlElement.GridVisibleChangedEvent, value);
					}
				}
			}

			protected virtual void RaiseGridVisibleChanged(EventArgs e)
			{
				// The handler is looked up by key at raise time and is null when nobody has
				// subscribed.
				EventHandler handler = GetSubscriptions.GetHandler(AxisControlElement.GridVisibleChangedEvent) as EventHandler;
				if (handler != null)
				{
					handler(this, e);
				}
			}

			protected virtual void OnGridVisibleChanged()
			{
				RaiseGridVisibleChanged(EventArgs.Empty);
			}

			public event EventHandler GridAppearanceChanged
			{
				add
				{
					lock (this)
					{
						GetSubscriptions.AddHandler(AxisControlElement.GridAppearanceChangedEvent, value);
					}
				}
				remove
				{
					lock (this)
					{
						GetSubscriptions.RemoveHandler(AxisControlElement.GridAppearanceChangedEvent, value);
					}
				}
			}

			protected virtual void RaiseGridAppearanceChanged(EventArgs e)
			{
				EventHandler handler = GetSubscriptions.GetHandler(AxisControlElement.GridAppearanceChangedEvent) as EventHandler;
				if (handler != null)
				{
					handler(this, e);
				}
			}

			protected virtual void OnGridAppearanceChanged()
			{
				RaiseGridAppearanceChanged(EventArgs.Empty);
			}

			public event EventHandler LayoutChanged
			{
				add
				{
					lock (this)
					{
						GetSubscriptions.AddHandler(LayoutChangedEvent, value);
					}
				}
				remove
				{
					lock (this)
					{
						GetSubscriptions.RemoveHandler(LayoutChangedEvent, value);
					}
				}
			}

			protected virtual void RaiseLayoutChanged(EventArgs e)
			{
				EventHandler handler = GetSubscriptions.GetHandler(LayoutChangedEvent) as EventHandler;
				if (handler != null)
				{
					handler(this, e);
				}
			}

			protected virtual void OnLayoutChanged()
			{
				RaiseLayoutChanged(EventArgs.Empty);
			}

			public event EventHandler StyleChanged
			{
				add
				{
					lock (this)
					{
						GetSubscriptions.AddHandler(StyleChangedEvent, value);
					}
				}
				remove
				{
					lock (this)
					{
						GetSubscriptions.RemoveHandler(StyleChangedEvent, value);
					}
				}
			}

			protected virtual void RaiseStyleChanged(EventArgs e)
			{
				EventHandler handler = GetSubscriptions.GetHandler(StyleChangedEvent) as EventHandler;
				if (handler != null)
				{
					handler(this, e);
				}
			}

			protected virtual void OnStyleChanged()
			{
				RaiseStyleChanged(EventArgs.Empty);
			}

			#endregion

			#region IServiceProvider Members

			/// <summary>
			/// A request that this style itself satisfies returns the style. Any other request is
			/// forwarded to the parent element, and the result is null when there is no parent or
			/// the service type is null.
			/// </summary>
			public object GetService(Type service)
			{
				object serviceObj = null;
				if (service != null)
				{
					if (service.IsInstanceOfType(this))
					{
						serviceObj = this;
					}
					else if (ParentElement != null)
					{
						serviceObj = ParentElement.GetService(service);
					}
				}
				return serviceObj;
			}

			#endregion

			#region AxisStyleProvider Fields

			private ElementMode mode;
			private float lineWidth;
			private float tickLength;
			private bool tickVisible;
			private Color tickColor;
			private bool labelVisible;
			private Color labelForeColor;
			private Color labelBackColor;
			private Font labelFont;
			private FormatString labelFormat;
			private CaptionPosition labelAlignment;
			private bool gridVisible;
			private Color gridColor;
			private LineStyle gridLineStyle;
			private object component;
			private EventSubscriptions subscriptions;
			private AxisControlElement parentElement;

			#endregion
		}

		#endregion

		#region LinearAxisStyle

		/// <summary>
		/// Division style with an interval and a base value.
		/// </summary>
		internal class LinearAxisStyle : AxisStyleProvider
		{
			#region LinearAxisStyle Value Keys

			private static readonly PropertyKey IntervalKey = new PropertyKey("Interval");
			private static readonly PropertyKey BaseKey = new PropertyKey("Base");

			#endregion

			#region LinearAxisStyle Constructors

			/// <summary>
			/// The base constructor runs first, so ParentElement and the common defaults exist
			/// before Base is assigned. Because baseValue is already 0, the Base setter raises
			/// nothing. Interval is 5 for Major and 1 for Minor, and stays 0 for any other mode.
			/// </summary>
			public LinearAxisStyle(object component, AxisControlElement parent, ElementMode mode) : base(component, parent, mode)
			{
				Base = 0d;
				switch (mode)
				{
					case ElementMode.Major:
						interval = 5d;
						break;
					case ElementMode.Minor:
						interval = 1d;
						break;
				}
				// DisplayInterval starts equal to Interval but is kept separately and is not
				// updated when Interval changes.
				displayInterval = interval;
			}

			#endregion

			#region LinearAxisStyle Public Properties

			/// <summary>
			/// Gets or sets the value the divisions start from.
			/// </summary>
			public double Base
			{
				get
				{
					return baseValue;
				}
				set
				{
					if (baseValue != value)
					{
						baseValue = value;
						// Layout notification is skipped while the parent is loading or when there
						// is no parent, but PropertyChanged is always raised for a real change.
						if (ParentElement != null && !ParentElement.IsLoading)
						{
							OnLayoutChanged();
						}
						RaisePropertyChanged(BaseKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets the interval between divisions.
			/// </summary>
			public double Interval
			{
				get
				{
					return interval;
				}
				set
				{
					if (interval != value)
					{
						interval = value;
						// Interval uses the same loading guard as Base, so bulk changes during
						// load do not trigger layout work.
						if (ParentElement != null && !ParentElement.IsLoading)
						{
							OnLayoutChanged();
						}
						RaisePropertyChanged(IntervalKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets the interval that is actually displayed.
			/// </summary>
			public double DisplayInterval
			{
				get
				{
					return displayInterval;
				}
				// This setter stores the value unconditionally and raises no events.
				set
				{
					displayInterval = value;
				}
			}

			public override Pen CreateGridPen
			{
				get
				{
					// The pen is created by the parent element for this division kind, so a parent
					// must be set before this is read for Major or Minor.
					if (Style == ElementMode.Major)
					{
						return ParentElement.CreateMajorGridPen();
					}
					if (Style == ElementMode.Minor)
					{
						return ParentElement.CreateMinorGridPen();
					}
					return base.CreateGridPen;
				}
			}

			#endregion

			#region LinearAxisStyle Copying and Serialization

			public override bool ShouldSerialize(object obj)
			{
				if (obj == IntervalKey)
				{
					if (Style == ElementMode.Major)
					{
						return Interval != 5d;
					}
					if (Style == ElementMode.Minor)
					{
						return Interval != 1d;
					}
					// For a mode other than Major or Minor, the interval key falls through to the
					// base method, which returns true for keys it does not know.
					return base.ShouldSerialize(obj);
				}
				if (obj == BaseKey)
				{
					// Base is serialized only when it differs from the constructor's 0.
					return Base != 0d;
				}
				return base.ShouldSerialize(obj);
			}

			public override void Reset(object obj)
			{
				if (obj == IntervalKey)
				{
					if (Style == ElementMode.Major)
					{
						Interval = 5d;
						return;
					}
					if (Style == ElementMode.Minor)
					{
						Interval = 1d;
						return;
					}
					// For other modes the base Reset receives the interval key, matches none of
					// its branches and leaves the interval unchanged.
					base.Reset(obj);
					return;
				}
				if (obj == BaseKey)
				{
					Base = 0d;
					return;
				}
				base.Reset(obj);
			}

			protected override void OnCopy(AxisStyleProvider style)
			{
				// The base fields are copied first. The cast assumes the target is also a
				// LinearAxisStyle, and only baseValue and interval are carried over.
				base.OnCopy(style);
				LinearAxisStyle linearStyle = style as LinearAxisStyle;
				linearStyle.baseValue = this.baseValue;
				linearStyle.interval = this.interval;
			}

			#endregion

			#region LinearAxisStyle Fields

			private double baseValue;
			private double interval;
			private double displayInterval;

			#endregion
		}

		#endregion

		#region CustomDivisionStyle

		/// <summary>
		/// Style of a single custom division with its value and text.
		/// </summary>
		internal class CustomDivisionStyle : AxisStyleProvider
		{
			#region CustomDivisionStyle Value Keys

			private static readonly PropertyKey ValueKey = new PropertyKey("Value");
			private static readonly PropertyKey TextKey = new PropertyKey("Text");
			private static readonly PropertyKey DisplayStyleKey = new PropertyKey("DisplayStyle");
			/// <summary>
			/// The Text setter substitutes this value for null, and ShouldSerialize and Reset
			/// compare against it.
			/// </summary>
			private static readonly string DefaultText = string.Empty;

			#endregion

			#region CustomDivisionStyle Constructors

			/// <summary>
			/// Every constructor chains to the four-argument one, which creates a parent-less
			/// Custom-mode style, so ParentElement must be assigned later for parent-dependent
			/// members.
			/// </summary>
			public CustomDivisionStyle(object component) : this(component, 0d, DefaultText, CustomDivisionDisplayStyle.ShowText)
			{
			}

			public CustomDivisionStyle(object component, double value, string text) : this(component, value, text, CustomDivisionDisplayStyle.ShowText)
			{
			}

			public CustomDivisionStyle(object component, double value, string text, CustomDivisionDisplayStyle displayStyle) : base(component, null, ElementMode.Custom)
			{
				// Fields are set directly, so construction raises no events, and a null text is
				// stored as given rather than replaced.
				this.value = value;
				this.text = text;
				this.displayStyle = displayStyle;
			}

			#endregion

			#region CustomDivisionStyle Public Properties

			/// <summary>
			/// Gets or sets the value at which the division is drawn.
			/// </summary>
			public double Value
			{
				get
				{
					return value;
				}
				set
				{
					if (this.value != value)
					{
						this.value = value;
						OnLayoutChanged();
						RaisePropertyChanged(ValueKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets the custom string to be displayed.
			/// </summary>
			public string Text
			{
				get
				{
					return text;
				}
				set
				{
					if (text != value)
					{
						// A null assignment is stored as DefaultText, so after any set through
						// this property, Text is non-null.
						text = (value == null) ? DefaultText : value;
						OnLayoutChanged();
						RaisePropertyChanged(TextKey);
					}
				}
			}

			/// <summary>
			/// Gets or sets how the division is displayed.
			/// </summary>
			public CustomDivisionDisplayStyle DisplayStyle
			{
				get
				{
					return displayStyle;
				}
				set
				{
					if (displayStyle != value)
					{
						displayStyle = value;
						OnLayoutChanged();
						RaisePropertyChanged(DisplayStyleKey);
					}
				}
			}

			#endregion

			#region CustomDivisionStyle Copying and Serialization

			/// <summary>
			/// The value, text and display style defaults (0, DefaultText and ShowText) match the
			/// parameterless constructor.
			/// </summary>
			public override bool ShouldSerialize(object obj)
			{
				if (obj == TextKey)
				{
					return Text != DefaultText;
				}
				if (obj == ValueKey)
				{
					return Value != 0d;
				}
				if (obj == DisplayStyleKey)
				{
					return DisplayStyle != CustomDivisionDisplayStyle.ShowText;
				}
				return base.ShouldSerialize(obj);
			}

			public override void Reset(object obj)
			{
				if (obj == TextKey)
				{
					Text = DefaultText;
					return;
				}
				if (obj == ValueKey)
				{
					Value = 0d;
					return;
				}
				if (obj == DisplayStyleKey)
				{
					DisplayStyle = CustomDivisionDisplayStyle.ShowText;
					return;
				}
				// Keys other than the three custom ones go to the base Reset, which applies the
				// Custom-mode defaults.
				base.Reset(obj);
			}

			protected override void OnCopy(AxisStyleProvider style)
			{
				base.OnCopy(style);
				// The cast assumes the target is also a CustomDivisionStyle. String.Copy gives the
				// target its own string instance, and a null source text leaves the target's text
				// unchanged.
				CustomDivisionStyle divisionStyle = style as CustomDivisionStyle;
				divisionStyle.value = this.value;
				if (text != null)
				{
					divisionStyle.text = String.Copy(text);
				}
				divisionStyle.displayStyle = this.displayStyle;
			}

			#endregion

			#region CustomDivisionStyle Fields

			private double value;
			private string text;
			private CustomDivisionDisplayStyle displayStyle;

			#endregion
		}

		#endregion
	}
}
