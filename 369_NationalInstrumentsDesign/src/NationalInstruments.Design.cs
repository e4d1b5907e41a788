using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using NationalInstruments;
using NationalInstruments.Design;
using NationalInstruments.UI;
using NationalInstruments.Restricted;
namespace NationalInstruments.Design
{
	internal class WaveformTimingEditor : UITypeEditor
	{
		public WaveformTimingEditor():base()
		{
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
		
		public override object EditValue(
			ITypeDescriptorContext context,
			IServiceProvider provider,object value)
		{
			if(provider != null && value is WaveformTiming)
			{
				WaveformTiming timing = (WaveformTiming) value;
				IWindowsFormsEditorService windowsFormsService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				
				if (windowsFormsService!=null)
				{
					using(WaveformTimingEditorDialog waveformTimingDialog = new WaveformTimingEditorDialog(timing))
					{
						// The original timing object is never modified. On OK a new timing with a
						// regular interval is built from the dialog's values. On any other result
						// the value that was passed in is returned.
						if(windowsFormsService.ShowDialog(waveformTimingDialog)== DialogResult.OK)
						value =	WaveformTiming.CreateWithRegularInterval(
							waveformTimingDialog.SampleInterval,
							waveformTimingDialog.TimeStamp);
					}
				}
			}
			return value;
		}
		
    }
}
namespace NationalInstruments.Design.UI
{
	internal abstract class AnnotationEditor: UITypeEditor
	{
		#region Member Variables
		protected abstract void DrawAnnotationPreview(Graphics g,Rectangle bounds,Annotation annotation);
		#endregion 
		
		protected Annotation Annotation
		{
			get{return annotation;}
		}
		
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		private Annotation annotation;
		private const int PreviewInflationFactor = 5;
		
		public override void PaintValue(PaintValueEventArgs e)
		{
			if(e != null && e.Value != null)
			{
				
				Graphics g = e.Graphics;
				Rectangle bounds = e.Bounds;
				// The annotation is cached so that BackColor and the shape overrides in subclasses
				// can read it while the preview is drawn. It stays set until the next paint.
				annotation = e.Value as Annotation  ;
				
				if(annotation!= null)
				{
					DrawBackground(g,bounds,annotation);
					DrawAnnotationPreview(g,GetPreviewBounds(bounds),annotation);
				}
			}
		}
		
		protected virtual void DrawBackground(Graphics g,Rectangle bounds, Annotation annotation)
		{
			using(Brush b = new SolidBrush(BackColor))
				g.FillRectangle(b,bounds);
		}
		
		protected virtual Color BackColor
		{
			get
			{
				Color backgrndColor = defaultBackColor;
				// The plot-area colour is used only when the annotation belongs to an IGraph.
				// Otherwise the preview draws on black.
				if(annotation!=null && annotation.Owner!=null && annotation.Owner is IGraph)
					backgrndColor = ((IGraph)annotation.Owner).PlotAreaColor;
				return backgrndColor;
			}
		}
		#region Shape display properties
		
		private static readonly Color defaultBackColor = Color.Black;
		private static readonly Color defaultShapeFillColor= Color.Red;
		private static readonly Color defaultShapeLineColor= Color.White;
		private static readonly LineStyle defaultShapeLineStyle = LineStyle.Solid;
		private static readonly FillStyle defaultShapeFillStyle = FillStyle.Solid;
		
		protected virtual Color ShapeFillColor
		{
			get {return defaultShapeFillColor;}
		}
		
		protected virtual LineStyle ShapeLineStyle
		{
			get{return defaultShapeLineStyle;}
		}
		protected virtual FillStyle ShapeFillStyle
		{
			get{return defaultShapeFillStyle;}
		}
		
		protected virtual Color ShapeLineColor
		{
			get {return defaultShapeLineColor;}
		}
		#endregion
		#region Helper Methods
		/// <summary>
		/// Returns a preview rectangle which can be used to draw a 
		/// preview.
		/// </summary>
		/// <param name="bounds">
		/// Total bounds within which the preview needs to be drawn.
		/// </param>
		/// <returns></returns>
		private Rectangle GetPreviewBounds(Rectangle bounds)
		{
			// take the bounds and shrink them on every side by a
			// fraction of the width.
			int inflateWidthBy = (bounds.Width / PreviewInflationFactor);
			// The vertical inset is derived from the height, so each dimension shrinks in
			// proportion to its own size. For a 100 x 20 cell the insets come to 20 and 4.
			int inflateHeightBy = (bounds.Height/ PreviewInflationFactor);
			return Rectangle.Inflate(bounds,-inflateWidthBy,-inflateHeightBy);
		}
		#endregion
	}
	
}
namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// AnnotationEditor that draws an 
	/// XYRangeAnnotation
	/// </summary>
	internal class XYRangeAnnotationEditor: AnnotationEditor
	{
		#region Protected Overrides
		protected override Color ShapeFillColor
		{
			get
			{
				// These casts assume that PaintValue has just stored an XYRangeAnnotation. They
				// are read only from within DrawAnnotationPreview, after that type check has
				// passed.
				Color shapeColor = ((XYRangeAnnotation)Annotation).RangeFillColor;
				return shapeColor;
			}
		}
		protected override LineStyle ShapeLineStyle
		{
			get
			{
				LineStyle lineStyle = ((XYRangeAnnotation)Annotation).RangeLineStyle;
				return lineStyle;
			}
		}
		
		protected override FillStyle ShapeFillStyle
		{
			get
			{
				FillStyle fillStyle = ((XYRangeAnnotation)Annotation).RangeFillStyle;
				return fillStyle;
			}
		}
		
		protected override Color ShapeLineColor
		{
			get
			{
				Color shapeColor = ((XYRangeAnnotation)Annotation).RangeLineColor;
				return shapeColor;
			}
		}
		
		protected override void DrawAnnotationPreview(Graphics g,Rectangle bounds,Annotation annotation)
		{
			XYRangeAnnotation rangeAnnotation = annotation as XYRangeAnnotation  ;
			
			if(rangeAnnotation!= null)
			{
				GraphicsUtility.DrawShapePreview(g,bounds,rangeAnnotation,
					ShapeStyle.Rectangle,ShapeFillStyle,ShapeLineStyle,
					ShapeFillColor,ShapeLineColor);
			}
		}
		#endregion
	}
}
namespace NationalInstruments.Design
{
	/// <summary>
	/// Base class for all Editors which show a list of
	/// values with previews.
	/// </summary>
	internal abstract class PreviewDropDownEditor : UITypeEditor
	{
		public PreviewDropDownEditor()
		{
			_service = null;
			converter = null;
			_context = null;
		}
		
		#region Protected properties
		protected object Instance
		{
			get
			{
				object obj = null;
				if (Context != null)
				{
					obj = DesignUtility.GetContextObject(Context.Instance);
				}
				return obj;
			}
		}
		
		protected ITypeDescriptorContext Context
		{
			get {return _context;}
		}
		
		protected TypeConverter Converter
		{
			get
			{
				// The converter is resolved once and then cached for the lifetime of the editor,
				// even if the context changes later.
				if(converter == null)
				{
					if(Context!=null && Context.PropertyDescriptor !=null)
						converter = Context.PropertyDescriptor.Converter;
					else
						converter = ConverterFromTypeDescriptor;
				}
				return converter;
			}
		}
		protected virtual bool DoubleBufferedPreview
		{
			// True if we want to double buffer the preview.
			// Note that the control may already be double
			// buffered and having this as true causes us to
			// double buffer twice
			get {return true;}
		}
			
		#endregion
		
		#region Implementation details
		protected int CalculateEditorHeight(int standardValuesCount)
		{
			// The height is capped at NumberOfItemsToShowInEditor rows. For 10 values with 60 px
			// items, the result is 6 × (60 + 4) = 384.
			if (standardValuesCount < this.NumberOfItemsToShowInEditor)
				return (standardValuesCount * (ItemHeight + rowPreviewPadding));
			else
				return ( this.NumberOfItemsToShowInEditor * (ItemHeight + rowPreviewPadding));
		}
		#endregion
		
		#region Overrides of UITypeEditor
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			// The context is remembered here so that later paint calls can resolve Instance when
			// PaintValueEventArgs supplies no context.
			this._context = context;
			return true;
		}
		
		public override void PaintValue(PaintValueEventArgs e)
		{
			if(e.Context!= null)
				this._context = e.Context;
			// we want to use Double Buffering to reduce Flicker - using
			// double buffered graphics ensures that we can get
			// a seamless display even with multiple rects being drawn
			// to the back buffer.
			
			using(Bitmap bitmap = GraphicsInternal.CreateBitmap(e.Bounds.Width, e.Bounds.Height))
			{
				using (Graphics backBuffer = Graphics.FromImage(bitmap))
				{
					// Draw the value associated with the item
					Rectangle bounds = new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height);
					DrawBackground(backBuffer, bounds);
					
					// Items can be null in the case of the nullable editors
					if (e.Value != null)
						this.DrawPreview(backBuffer, bounds, DesignUtility.GetContextObject(e.Value));
					
					// The whole preview is built off-screen first and copied in a single step at
					// the cell's offset. The back buffer uses coordinates starting at 0,0.
					e.Graphics.DrawImage(bitmap, e.Bounds.X, e.Bounds.Y);
				}
			}
		}
		protected virtual void DrawPreview(Graphics graphics, Rectangle bounds, object item)
		{
			this.Draw(graphics, bounds, item);
		}
		
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			this._context = context;
			
			object editedObject = value;
			
			if (provider != null)
			{
				_service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				
				if (_service != null)
				{
					using (EditorListBox listBox = CreateDropDownUI(context, value))
					{
						_service.DropDownControl(listBox);
						// The list holds NullValue in place of a null standard value, so it has to
						// be mapped back to null before it is returned. If the user closes the
						// drop-down without choosing, SelectedItem keeps whatever was selected
						// when the list was built, or null if no standard value matched.
						editedObject = (listBox.SelectedItem == NullValue) ? null : listBox.SelectedItem;
						// The handlers are detached before the list box is disposed so that the
						// list box holds no reference back to this editor. The
						// SelectedIndexChanged handler is removed as a method group, which matches
						// the delegate that was added.
						listBox.DrawItemPreview -= new EditorDrawItemEventHandler(this.OnEditorDrawItemPreview);
						listBox.EditorClosed -= new System.EventHandler(this.OnEditorClosed);
						listBox.SelectedIndexChanged -= this.OnEditorSelectedIndexChanged;
					}
				}
			}
			return editedObject;
		}
		
		/// <summary>
		/// Returns the edit style for the editor. For a dropdown editor, this is UITypeEditorEditStyle.DropDown
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
		#endregion
		
		#region Private methods
		private EditorListBox CreateDropDownUI(ITypeDescriptorContext context, object selectedItem)
		{
			EditorListBox listBox = new EditorListBox(selectedItem);
			listBox.Width = this.EditorWidth;
			listBox.Height = 0;
			listBox.ItemHeight = this.ItemHeight;
			listBox.PreviewWidth = this.PreviewWidth;
			listBox.DoubleBufferedPreview = this.DoubleBufferedPreview;
			
			if (Converter.GetStandardValuesSupported())
			{
				// add the standard values to the list
				// and select the one matching the current value.
				TypeConverter.StandardValuesCollection standardValues = Converter.GetStandardValues(context);
				// The height is set only when standard values are available. Otherwise it stays 0
				// and the list box decides its own size.
				listBox.Height = this.CalculateEditorHeight(standardValues.Count);
				object convertedStandardValue;
				
				foreach (object standardValue in standardValues)
				{
					// A null standard value cannot be shown as a list item, so the shared
					// NullValue sentinel takes its place. The sentinel draws as the converter's
					// text for null.
					convertedStandardValue = (standardValue == null) ? PreviewDropDownEditor.NullValue : standardValue;
					listBox.Items.Add(convertedStandardValue);
					
					// Two nulls are treated as a match, and otherwise Equals decides. When several
					// standard values match, the last one stays selected.
					if (standardValue == null && selectedItem == null ||
						standardValue != null && standardValue.Equals(selectedItem))
					{
						listBox.SelectedItem = convertedStandardValue;
					}
				}
			}
			listBox.DrawItemPreview +=
				new EditorDrawItemEventHandler(this.OnEditorDrawItemPreview);
			listBox.EditorClosed +=
				new System.EventHandler(this.OnEditorClosed);
			listBox.SelectedIndexChanged +=
				new EventHandler(OnEditorSelectedIndexChanged);
			return listBox;
		}
		#endregion
		#region Protected  members
		abstract protected int ItemHeight{get;}
		
		abstract protected int EditorWidth{get;}
		
		abstract protected TypeConverter ConverterFromTypeDescriptor {get;}
		
		protected virtual void DrawBackground(Graphics graphics, Rectangle bounds)
		{
		}
		protected virtual int PreviewWidth
		{
			get {return defaultPreviewWidth;}
		}
		abstract protected void Draw(Graphics graphics, Rectangle bounds, object item);
		/// <summary>
		/// We want to display a border around the item in the preview.
		/// The border is drawn around the bounds, which are then shrunk
		/// by the width of the border.
		/// </summary>
		protected virtual void DrawItemPreviewBorder(Graphics graphics, ref Rectangle bounds)
		{
			GraphicsInternal.DrawRectangle(graphics, SystemPens.WindowText, bounds);
			// reduce the area we can draw to by the width of rect.
			bounds = Rectangle.Inflate(bounds, -(int)SystemPens.WindowText.Width, -(int)SystemPens.WindowText.Width);
		}
		
		/// <summary>
		/// paint the preview - we call the three virtual methods we need to override
		/// </summary>
		private void OnEditorDrawItemPreview(object sender, EditorDrawItemEventArgs e)
		{
			DrawItemPreview(e);
		}
		
		public void DrawItemPreview(EditorDrawItemEventArgs e)
		{
			Rectangle bounds = e.Bounds;
			DrawBackground(e.Graphics, bounds);
			
			if (this.ShowItemPreviewBorder)
				DrawItemPreviewBorder(e.Graphics, ref bounds);
			
			Draw(e.Graphics, bounds, e.Item);
		}
		
		private void OnEditorClosed(object sender, System.EventArgs e)
		{
			// The service is cleared so that a second close notification does nothing.
			if (this._service != null)
				_service.CloseDropDown();
			this._service = null;
		}
		
		private void OnEditorSelectedIndexChanged(object sender, EventArgs e)
		{
			if (sender is EditorListBox)
			{
				EditorListBox listBox = sender as EditorListBox;
				this.OnSelectedIndexChanged(new SelectedIndexChangedEventArgs(listBox.SelectedItem));
			}
		}
		protected virtual void OnSelectedIndexChanged(SelectedIndexChangedEventArgs e)
		{
			if (onSelectedIndexChanged != null)
			{
				onSelectedIndexChanged(this, e);
			}
		}
		public event SelectedIndexChangedEventHandler SelectedIndexChanged
		{
			add
			{
				// Only add takes the lock; remove does not.
				lock(this)
				{
					onSelectedIndexChanged += value;
				}
			}
			remove
			{
				onSelectedIndexChanged -= value;
			}
		}
		#endregion
		#region Member Variables
		private IWindowsFormsEditorService _service;
		private TypeConverter converter;
		private ITypeDescriptorContext _context;
		private SelectedIndexChangedEventHandler onSelectedIndexChanged;
		#endregion
		#region Private
		/// <summary>
		/// By default a border is displayed around the Items.
		/// </summary>
		private const bool defaultShowItemPreviewBorder = true;
		private const int defaultPreviewWidth = 32;
		private const int defaultNumberOfItemsToShowInEditor = 6;
		private const int rowPreviewPadding = 4;
		private class NullObject
		{
			public override string ToString()
			{
				// This is the text a ReferenceConverter gives for null, so the null entry shows
				// the same text the property grid uses for null.
				return new ReferenceConverter(typeof(object)).ConvertToInvariantString(null);
			}
		}
		/// <summary>
		/// Sometimes we need to handle a null value for the converter - much like
		/// the nullable types. We use a static NullValue object to represent the
		/// null value
		/// </summary>
		protected static readonly object NullValue = new PreviewDropDownEditor.NullObject();
		#endregion
		#region PreviewDropDownEditor Protected virtual methods
		protected virtual int NumberOfItemsToShowInEditor
		{
			// By default we want to show 6 items in editor.
			get
			{
				return defaultNumberOfItemsToShowInEditor;
			}
		}
		protected virtual bool ShowItemPreviewBorder
		{
			// By default we want to show a border in the Preview.
			get
			{
				return defaultShowItemPreviewBorder;
			}
		}
		
		#endregion
	}
	
}
namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// XAxisPositionEditor provides the UI for selecting the position
	/// of an x axis.
	/// </summary>
	internal class XAxisPositionEditor : PreviewDropDownEditor
	{
		#region Constants
		private const int HorizontalPreviewCaptionHeight = 4;
		private const int VerticalPreviewCaptionHeight = 4;
		protected const int Padding = 2;
		private const int MajorTickLength = 6;
		private const int MajorDivisionInterval = 10;
		private const int MinorDivisionInterval = 2;
		#endregion
		
		#region readonly static fields
		/// <summary>
		/// A range of 0–40 with major divisions every 10 and minor divisions every 2 gives 5 major
		/// ticks and 21 minor ticks in every preview.
		/// </summary>
		private static readonly Range AxisRange = new Range(0, 40);
		#endregion
		
		#region Protected properties
		protected override int ItemHeight
		{
			get
			{
				return 60;
			}
		}
		
		protected override int PreviewWidth
		{
			get
			{
				return 90;
			}
		}
		
		protected override int EditorWidth
		{
			get
			{
				return 150;
			}
		}
		
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof(XAxisPosition)); }
		}
		
		/// <summary>
		/// Returns whether to shrink the rectangle being drawn to
		/// in the preview or not.
		/// </summary>
		protected virtual bool ShrinkRectangle
		{
			get { return true; }
		}
		#endregion
		
		#region Overrides of PreviewDropDownEditor
		protected virtual Color AmbientCaptionBackColor
		{
			// Returns the ambient BackColor on which the caption preview is based.
			// This is the axis's caption back color, unless it equals the back color
			// of the owner, in which case the owner's caption back color is used.
			get
			{
				XAxis xAxis = DesignUtility.GetInstanceOfType(
					this.Instance, typeof(XAxis)) as XAxis;
				// This assumes the context resolves to an XAxis. Any other instance leaves xAxis
				// null and throws here.
				Color ambientBackColor = xAxis.CaptionBackColor;
				// When the axis caption colour equals the owner's back colour, the owner's caption
				// colour is used instead.
				if (xAxis.Owner != null && xAxis.Owner.BackColor == ambientBackColor)
					ambientBackColor = xAxis.Owner.CaptionBackColor;
				return ambientBackColor;
			}
		}
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromAxis(this.Instance));
		}
		
		protected override void Draw(Graphics graphics, Rectangle bounds, object item)
		{
			XAxisPosition xAxisPosition = (XAxisPosition)item;
			
			DrawPlotAndAxis(xAxisPosition, graphics, bounds);
		}
		
		protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
		{
			XAxisPosition xAxisPosition = (XAxisPosition)item;
			
			// draw the preview
			switch (xAxisPosition)
			{
				case XAxisPosition.Top:
					GraphicsUtility.DrawCaptionPreview(graphics, CaptionPosition.Top, AmbientCaptionBackColor,
						bounds, HorizontalPreviewCaptionHeight, VerticalPreviewCaptionHeight);
					break;
				case XAxisPosition.Bottom:
					GraphicsUtility.DrawCaptionPreview(graphics, CaptionPosition.Bottom, AmbientCaptionBackColor,
						bounds, HorizontalPreviewCaptionHeight, VerticalPreviewCaptionHeight);
					break;
				case XAxisPosition.TopBottom:
					GraphicsUtility.DrawCaptionPreview(graphics, CaptionPosition.Top, AmbientCaptionBackColor,
						bounds, HorizontalPreviewCaptionHeight, VerticalPreviewCaptionHeight);
					GraphicsUtility.DrawCaptionPreview(graphics, CaptionPosition.Bottom, AmbientCaptionBackColor,
						bounds, HorizontalPreviewCaptionHeight, VerticalPreviewCaptionHeight);
					break;
			}
		}
		
		#endregion
		
		#region Protected methods
		protected virtual void DrawPlotAndAxis(XAxisPosition axisPosition, Graphics graphics, Rectangle bounds)
		{
			int axisHeight = MajorTickLength;
			
			// shrink rectangle by the Padding amount.
			if (ShrinkRectangle)
				bounds.Inflate(-Padding, -Padding);
			
			switch (axisPosition)
			{
				case XAxisPosition.Top:
					// The tick strip takes the top axisHeight rows and the plot area fills the
					// rest. For a 90 x 60 cell after padding (86 x 56), the axis is 6 px high and
					// the plot is 50 px.
					Rectangle axisBounds = new Rectangle(bounds.X, bounds.Y + axisHeight,
						bounds.Width, bounds.Height - axisHeight);
					DrawPlotArea(graphics, axisBounds);
					
					using (XAxis axis = new XAxis())
					{
						SetAxisProperties(axis);
						axis.Draw(new ComponentDrawArgs(graphics,
							new Rectangle(bounds.X, bounds.Y, bounds.Width, axisHeight)), XAxisPosition.Top);
					}
					break;
				case XAxisPosition.Bottom:
					// The plot is shortened first, so bounds.Bottom becomes the top of the axis
					// strip.
					bounds.Height -= axisHeight;
					DrawPlotArea(graphics, bounds);
					
					using (XAxis axis = new XAxis())
					{
						SetAxisProperties(axis);
						axis.Draw(new ComponentDrawArgs(graphics, new Rectangle(bounds.X, bounds.Bottom,
							bounds.Width, axisHeight)), XAxisPosition.Bottom);
					}
					break;
				case XAxisPosition.TopBottom:
					// Inflating by -axisHeight removes axisHeight from both the top and the
					// bottom. The two axes are then drawn just above bounds.Y and just below
					// bounds.Bottom. A 56 px tall cell leaves a 44 px plot.
					bounds.Inflate(0, -axisHeight);
					DrawPlotArea(graphics, bounds);
					
					using (XAxis axis = new XAxis())
					{
						SetAxisProperties(axis);
						axis.Draw(new ComponentDrawArgs(graphics,
							new Rectangle(bounds.X, bounds.Y - axisHeight, bounds.Width, axisHeight)), XAxisPosition.Top);
						axis.Draw(new ComponentDrawArgs(graphics,
							new Rectangle(bounds.X, bounds.Bottom, bounds.Width, axisHeight)), XAxisPosition.Bottom);
					}
					break;
			}
		}
		#endregion
		
		#region Private methods
		private void DrawPlotArea(Graphics graphics, Rectangle bounds)
		{
			using (GraphicsScope.CreateClipScope(graphics, bounds))
			{
				GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(this.Instance));
			}
		}
		
		private void SetAxisProperties(XAxis xaxis)
		{
			// set the range to be from 0 to 40
			xaxis.Range = AxisRange;
			xaxis.AutoSpacing = false;
			// don't want any labels to appear
			xaxis.MajorDivisions.LabelVisible = false;
			// we want minor ticks to appear
			xaxis.MinorDivisions.TickVisible = true;
			// set the intervals of the major and minor divisions and
			// the length of the major ticks
			xaxis.MajorDivisions.Interval = MajorDivisionInterval;
			xaxis.MajorDivisions.TickLength = MajorTickLength;
			xaxis.MinorDivisions.Interval = MinorDivisionInterval;
		}
		#endregion
	}
}
namespace NationalInstruments.Design.UI.WindowsForms
{
	/// <summary>
	/// Provides services which can be used by all Controls in the
	/// UI suite.
	/// </summary>
	internal class ControlBaseDesigner : System.Windows.Forms.Design.ControlDesigner, IAutoFormatProvider, IDesignerActionServiceProvider, IServiceProvider, IToolStripProvider
	{
		/// <summary>
		/// Initializes a new instance
		/// </summary>
		public ControlBaseDesigner()
		{
			// These are virtual calls made from the constructor, so subclass overrides run before
			// the subclass's own constructor code.
			if (SupportsAutoFormat)
				Verbs.Add(new DesignerVerb("Auto Format ...", new EventHandler(OnAutoFormatClicked)));
			if (SupportsToolStrip)
				Verbs.Add(new DesignerVerb("Create ToolStrip", new EventHandler(OnCreateToolStripClick)));
		}
		
		/// <summary>
		/// Implements the main Designer functionality for the
		/// control designer classes.
		/// </summary>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			// This handler is removed in Dispose. Both calls depend on GetService returning the
			// same service.
			IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			
			if (service != null)
				service.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
			
			InitializeDesignerActionList();
		}
		
		/// <summary>
		/// Implements IActionList by aggregating all of the actionlists
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				DesignerActionListCollection actionLists = new DesignerActionListCollection();
				actionLists.AddRange(GetDesignerActionList());
				
				return actionLists;
			}
		}
		
		/// <summary>
		/// Returns true if the designer supports creating a ToolStrip
		/// via the smart tag.
		/// </summary>
		public virtual bool SupportsToolStrip
		{
			get { return false; }
		}
		
		/// <summary>
		/// Create a ToolStrip from the current control.
		/// </summary>
		private void OnCreateToolStripClick(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as IDesignerHost;
			DesignUtility.CreateToolStrip(this, host);
		}
		
		protected string FormatPropertyName(string propertyName)
		{
			return string.Format("{0}:", propertyName);
		}
		
		protected string FormatPropertyName(string subObjectPropertyName, string propertyName)
		{
			return string.Format("{0} {1}:", subObjectPropertyName, propertyName);
		}
		
		/// <summary>
		/// Allows a designer to add items to the given ToolStrip.
		/// </summary>
		/// <param name="host">The designer host</param>
		/// <param name="toolStrip">The ToolStrip to add items to.</param>
		public virtual void AddToolStripItems(IDesignerHost host, ToolStrip toolStrip)
		{
		}
		
		#region IComponentInitializer
		/// <summary>
		/// Optional implementation to insert subclasses specific code.
		/// </summary>
		/// <param name="defaultValues"></param>
		protected virtual void InitializeNewComponentCore(IDictionary defaultValues)
		{
		}
		#endregion
		
		/// <summary>
		/// Implements the main initialization function for a new component.
		/// </summary>
		public sealed override void InitializeNewComponent(IDictionary defaultValues)
		{
			// The action list is built before the base call and before any subclass setup.
			// Initialize builds it again for every component, so the list is built twice for a
			// newly created control.
			this.InitializeDesignerActionList();
			base.InitializeNewComponent(defaultValues);
			InitializeNewComponentCore(defaultValues);
		}
		
		/// <summary>
		/// Detaches the deletion handler from the component change service.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				IComponentChangeService componentChangeService = GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as IComponentChangeService;
				
				if (componentChangeService != null)
					componentChangeService.ComponentRemoving -= new ComponentEventHandler(this.OnComponentRemoving);
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Implements the main code needed to prepare the Designer for
		/// handling smart tags, or updating the existing Actionlist.
		/// </summary>
		protected virtual void InitializeDesignerActionList()
		{
		}
		
		/// <summary>
		/// Returns the readonly list of DesignerActionList items being used
		/// to add controls to the smart tag
		/// </summary>
		protected virtual DesignerActionList[] GetDesignerActionList()
		{
			return new DesignerActionList[0];
		}
		
		#region IAutoFormatProvider Implementation
		public virtual bool SupportsAutoFormat
		{
			get { return false; }
		}
		
		/// <summary>
		/// Creates a designer that allows AutoFormat
		/// </summary>
		/// <returns>the designer</returns>
		public virtual AutoFormatEditor CreateAutoFormatEditor()
		{
			return null;
		}
		
		/// <summary>
		/// Returns the properties we don't want to be able to reset
		/// </summary>
		/// <returns></returns>
		public virtual System.ComponentModel.PropertyDescriptorCollection GetExcludedResetProperties()
		{
			// An indexer lookup for a property the control lacks yields null, and that null is
			// added to the collection as it stands.
			PropertyDescriptorCollection allProperties = TypeDescriptor.GetProperties(Control);
			PropertyDescriptorCollection excludedResetProperties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
			excludedResetProperties.Add(GetPropertyDescriptor(allProperties, PropertyNameWidth));
			excludedResetProperties.Add(GetPropertyDescriptor(allProperties, PropertyNameHeight));
			excludedResetProperties.Add(GetPropertyDescriptor(allProperties, PropertyNameAnchor));
			excludedResetProperties.Add(GetPropertyDescriptor(allProperties, PropertyNameDock));
			excludedResetProperties.Add(GetPropertyDescriptor(allProperties, PropertyNameLocation));
			excludedResetProperties.Add(GetPropertyDescriptor(allProperties, PropertyNameSize));
			return excludedResetProperties;
		}
		private static PropertyDescriptor GetPropertyDescriptor(PropertyDescriptorCollection properties, string propertyName)
		{
			PropertyDescriptor propertyDescriptor = properties[propertyName];
			return propertyDescriptor;
		}
		#endregion
		#region Private methods
		/// <summary>
		/// Remove any associated member of the AssociateComponents property when the
		/// control is deleted from the designer.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			// delete all of the Associated Components as well, i.e. should get rid of all axes and
			// annotations all by themselves, rather than have the user right click delete them
			if (e.Component == this.Component)
			{
				IDesignerHost member = GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as IDesignerHost;
				
				if (member != null)
				{
					// This is guarded by the component identity check, so only the removal of this
					// designer's own control destroys its associated components.
					foreach (IComponent component in AssociatedComponents)
						member.DestroyComponent(component);
				}
			}
		}
		
		/// <summary>
		/// Returns the Site associated with the control.
		/// </summary>
		protected ISite Site
		{
			get
			{
				ISite site = null;
				
				if (Control != null && Control.Site != null)
				{
					site = Control.Site;
				}
				return site;
			}
		}
		#endregion
		
		#region Support for Modal Services
		
		protected void LaunchModalPropertyEditor(string propertyName)
		{
			DesignUtility.LaunchEditor(this.Component, propertyName);
		}
		
		private void OnAutoFormatClicked(object sender, EventArgs e)
		{
			DesignUtility.AutoFormatControl(this, GetService(typeof(IUIService)) as IUIService);
		}
		#endregion
		#region IServiceProvider
		/// <summary>
		/// Overrides <see cref="System.Windows.Forms.Design.ControlDesigner.GetService"/> to provide support for
		/// returning the current instance of a class. It also allows the underlying component
		/// to provide the service if it implements the <see cref="IServiceProvider"/>
		/// </summary>
		/// <param name="serviceType"></param>
		/// <returns></returns>
		protected override object GetService(System.Type serviceType)
		{
			object service = null;
			
			if (serviceType != null)
			{
				// A request for any type this designer implements returns the designer itself,
				// including IServiceProvider and IToolStripProvider. The base designer is asked
				// only when that check fails.
				if (serviceType.IsInstanceOfType(this))
				{
					service = this;
				}
				else
				{
					// This will handle the real services provided by the designer infrastructure
					service = base.GetService (serviceType);
				}
				// If that one fails, then go give the component a crack at providing the service
				if (service == null && Component is IServiceProvider)
				{
					service = ((IServiceProvider)Component).GetService(serviceType);
				}
				
				// If that also fails, ask the component's site
				if (service == null && Component != null && Component.Site != null)
				{
					service = Component.Site.GetService(serviceType);
				}
			}
			return service;
		}
		
		object System.IServiceProvider.GetService(System.Type serviceType)
		{
			return GetService(serviceType);
		}
		#endregion
		#region Instance Properties Piped From ControlDesigner
		
		private const string PropertyNameAnchor = "Anchor";
		private const string PropertyNameDock = "Dock";
		private const string PropertyNameHeight = "Height";
		private const string PropertyNameLocation = "Location";
		private const string PropertyNameSize = "Size";
		private const string PropertyNameWidth = "Width";
		#endregion
	}
}
#region Internal Code
namespace NationalInstruments.Design.UI.WindowsForms
{
	internal class SwitchDesigner : ControlBaseDesigner
	{
		/// <summary>
		/// Sets the initial properties for a new control
		/// </summary>
		/// <param name="defaultValues"></param>
		protected override void InitializeNewComponentCore(IDictionary defaultValues)
		{
			base.InitializeNewComponentCore(defaultValues);
			NationalInstruments.UI.WindowsForms.Switch thisControl = Control as NationalInstruments.UI.WindowsForms.Switch;
			
			if (thisControl != null)
			{
				thisControl.SwitchStyle =  SwitchStyle.VerticalToggle3D;
				// The size is set after the style, so the style change does not alter the final
				// size.
				thisControl.Size = new Size(64, 96);
			}
		}
		
		protected override void InitializeDesignerActionList()
		{
			NationalInstruments.UI.WindowsForms.Switch thisControl = Control as NationalInstruments.UI.WindowsForms.Switch;
			// This may be called before Control has been assigned to a Switch, in which case
			// thisControl is null and the action list receives null.
			_actionList = new DesignerActionList[]
			{
				new SwitchDesignerActionList<NationalInstruments.UI.WindowsForms.Switch, SwitchDesigner>(thisControl, this),
			};
		}
		
		protected override DesignerActionList[] GetDesignerActionList()
		{
			// This is null until InitializeDesignerActionList has run, so ActionLists depends on
			// initialization having happened first.
			return _actionList;
		}
		
		#region Member Variables
		/// <summary>
		/// Readonly actionlist instance
		/// </summary>
		private DesignerActionList[] _actionList = null;
		#endregion
	}
}
#endregion
