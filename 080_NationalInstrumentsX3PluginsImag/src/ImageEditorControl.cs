/*
 * Implements a pixel editing surface that shows two stacked bitmaps, a real layer with a preview
 * layer drawn above it, and routes pointer and text input to the current tool. Dependency property
 * callbacks move Changed subscriptions from an old grid to its replacement and redraw the matching
 * layer. The color image grid and the threshold setting also render into the real layer, using
 * ImageGrid in place of RealGrid. Input handlers first convert the pointer into grid cells
 * (CursorX, CursorY) and then call the tool, which reads this control back through IToolContext.
 * An edit runs BeginEdit, changes the grid it returns, then CompleteEdit, which hands one
 * transaction to the command manager.
 */
#region Using directives

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.Generic;

#endregion

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class ImageEditorControl : ContentControl, IToolManager, IToolContext
    {
        #region Static Variables

        /// <summary>
        /// The editing surface is 176 by 128 cells; through ToDesignImage this becomes a 703 by 511
        /// pixel bitmap.
        /// </summary>
        public const int surface_width = 176;
        public const int surface_height = 128;

        /// <summary>
        /// Default on-color of the preview layer, used whenever the current tool gives no
        /// PreviewColor. As a mutable static field, a change reaches every instance at its next
        /// preview render.
        /// </summary>
        public static Color AccentColor = new Color()
        {
            R = 0xD0,
            G = 0x10,
            B = 0x12,
            A = 0xff
        };

        /// <summary>
        /// Minimum pointer travel from the press point, in the units returned by GetPosition,
        /// before a press counts as a drag instead of a tap.
        /// </summary>
        private const double DragThreshold = 2;


        #endregion Static Variables



        #region Width, Height Variables

        /// <summary>
        /// Preview layer; it is added to the panel after realImage, so it draws on top of it.
        /// </summary>
        private readonly Image previewImage;
        private readonly Image realImage;
        /// <summary>
        /// Receive the bitmap size reported by preview renders and by grid replacements.
        /// </summary>
        private int imageSourceWidth;
        private int imageSourceHeight;

        #endregion Width height variables

        #region Test Variables

        /// <summary>
        /// Non-null only between BeginEdit and the matching CompleteEdit.
        /// </summary>
        private EditorTransactionCommand editorTransaction;
        /// <summary>
        /// Set once a held press has moved DragThreshold away from its start and reset on release;
        /// it decides whether the release also counts as a tap.
        /// </summary>
        private bool wasDragged;
        /// <summary>
        /// Preview color taken from the last non-null tool assigned to CurrentTool; AccentColor is
        /// used while this is null.
        /// </summary>
        private Color? previewOverrideColor;
        /// <summary>
        /// Press position, non-null only while the left button is held; OnMouseMove uses it to tell
        /// drags from hovers.
        /// </summary>
        private Point? dragStart;


        #endregion Test Variables

        #region Dependency Properties

        /// <summary>
        /// PanX and PanY have no change callback; only their CLR setters trigger a redraw.
        /// </summary>
        public static readonly DependencyProperty PanXProperty
            = DependencyProperty.Register("PanX",
                typeof(int),
                typeof(ImageEditorControl),
                new PropertyMetadata(0));

        public static readonly DependencyProperty PanYProperty =
            DependencyProperty.Register("PanY",
                typeof(int),
                typeof(ImageEditorControl),
                new PropertyMetadata(0));

        /// <summary>
        /// Any change redraws the real layer as a thresholded view of ImageGrid.
        /// </summary>
        public static readonly DependencyProperty ThresholdProperty =
            DependencyProperty.Register("Threshold",
                typeof(double),
                typeof(ImageEditorControl),
                new PropertyMetadata(ThresholdChanged));

        public static readonly DependencyProperty CommandManagerProperty
            = DependencyProperty.Register("CommandManager",
                typeof(ICommandManager),
                typeof(ImageEditorControl),
                new PropertyMetadata(null));

        public static readonly DependencyProperty EditorModelProperty =
            DependencyProperty.Register("EditorModel",
                typeof(IEditorModel),
                typeof(ImageEditorControl),
                new PropertyMetadata(null));

        /// <summary>
        ///     The grid with the image.
        /// </summary>
        public static readonly DependencyProperty PreviewGridProperty =
            DependencyProperty.Register(
                "PreviewGrid",
                typeof(PixelGrid),
                typeof(ImageEditorControl),
                new PropertyMetadata(PreviewPixelGridReplaced));

        /// <summary>
        /// Every replacement, including the clone made in BeginEdit, moves the Changed handler to
        /// the new grid and redraws the real layer.
        /// </summary>
        public static readonly DependencyProperty RealGridProperty =
            DependencyProperty.Register(
                "RealGrid",
                typeof(PixelGrid),
                typeof(ImageEditorControl),
                new PropertyMetadata(RealPixelGridReplaced));

        /// <summary>
        /// Setting a color image draws it into the real layer at the current pan.
        /// </summary>
        public static readonly DependencyProperty ImageGridProperty =
            DependencyProperty.Register(
                "ImageGrid",
                typeof(ColorPixelGrid),
                typeof(ImageEditorControl),
                new PropertyMetadata(ImageGridReplaced));

        /// <summary>
        /// Stored only; no callback reacts to it.
        /// </summary>
        public static readonly DependencyProperty UndoGridProperty =
            DependencyProperty.Register(
                "UndoGrid",
                typeof(PixelGrid),
                typeof(ImageEditorControl),
                new PropertyMetadata(null));

        /// <summary>
        /// A non-empty selection switches CurrentTool to a SelectionTool.
        /// </summary>
        public static readonly DependencyProperty SelectionProperty =
            DependencyProperty.Register(
                "Selection",
                typeof(IEnumerable<PointInt>),
                typeof(ImageEditorControl),
                new PropertyMetadata(SelectionChanged));

        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register(
                "SelectedColor",
                typeof(PixelState),
                typeof(ImageEditorControl),
                new PropertyMetadata(PixelState.On));

        public static readonly DependencyProperty PenSizeProperty =
            DependencyProperty.Register(
                "PenSize",
                typeof(PenSize),
                typeof(ImageEditorControl),
                new PropertyMetadata(PenSize.Small));

        public static readonly DependencyProperty TextSizeProperty =
            DependencyProperty.Register(
                "TextSize",
                typeof(TextSize),
                typeof(ImageEditorControl),
                new PropertyMetadata(TextSize.Normal));

        /// <summary>
        /// Changing the tool aborts the old one and clears the preview grid.
        /// </summary>
        public static readonly DependencyProperty CurrentToolProperty =
            DependencyProperty.Register(
                "CurrentTool",
                typeof(ITool),
                typeof(ImageEditorControl),
                new PropertyMetadata(CurrentToolChanged));

        #endregion Dependency properties

        #region Tracking properties
        /// <summary>
        /// The pen (Silverlight's Stylus) is the default cursor. null stands for it in both directions, so a tool sets null
        /// to restore the default.
        /// </summary>
        public Cursor OverrideCursor
        {
            get { return Cursor == Cursors.Pen ? null : Cursor; }
            set { Cursor = value ?? Cursors.Pen; }
        }

        /// <summary>
        /// Grid cell under the pointer, set by UpdateCursorPosition. Because of rounding, the far
        /// edge maps to Width or Height, one past the last cell.
        /// </summary>
        public int CursorX { get;  private set; }
        public int CursorY { get; private set; }

        #endregion Tracking properties

        #region IToolContext members

        /// <summary>
        /// Gives tools read-only access to RealGrid through the explicit interface member.
        /// </summary>
        IReadOnlyPixelGrid<PixelState> IToolContext.RealGridReadOnly
        {
            get { return this.RealGrid; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Both images use Stretch.None, so each bitmap shows at its own pixel size, centered
        /// horizontally in a Grid panel where later children draw over earlier ones.
        /// </summary>
        public ImageEditorControl()
        {
            previewImage = new Image
            {
                Stretch = Stretch.None,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            realImage = new Image
            {
                Stretch = Stretch.None,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            Panel panel = new Grid();

            panel.Children.Add(realImage);
            panel.Children.Add(previewImage);

            Content = panel;
        }

        #endregion Constructors
        #region Dependency Property Wrappers

        /// <summary>
        /// The redraw happens only in this setter; SetValue or a binding on PanXProperty changes
        /// the value without calling ImageChanged. ImageChanged dereferences both ImageGrid and
        /// RealGrid, so both must be set first.
        /// </summary>
        public int PanX
        {
            get
            {
                return (int) GetValue(PanXProperty);
            }
            set
            {
                SetValue(PanXProperty, value);
                ImageChanged(ImageGrid);
            }
        }

        /// <summary>
        /// Works the same as PanX for the vertical offset.
        /// </summary>
        public int PanY
        {
            get { return (int) GetValue(PanYProperty); }
            set
            {
                SetValue(PanYProperty, value);
                ImageChanged(ImageGrid);
            }
        }

        public double Threshold
        {
            get
            {
                return (double) GetValue(ThresholdProperty);
            }
            set
            {
                SetValue(ThresholdProperty, value);
            }
        }

        public ICommandManager CommandManager
        {
            get
            {
                return (ICommandManager) GetValue(CommandManagerProperty);
            }
            set
            {
                SetValue(CommandManagerProperty, value);
            }
        }

        public IEditorModel EditorModel
        {
            get
            {
                return (IEditorModel) GetValue(EditorModelProperty);
            }
            set
            {
                SetValue(EditorModelProperty, value);
            }
        }

        public PixelGrid PreviewGrid
        {
            get
            {
                return (PixelGrid) GetValue(PreviewGridProperty);
            }
            set
            {
                SetValue(PreviewGridProperty, value);
            }
        }

        public PixelGrid RealGrid
        {
            get
            {
                return (PixelGrid) GetValue(RealGridProperty);
            }
            set
            {
                SetValue(RealGridProperty, value);
            }
        }

        public ColorPixelGrid ImageGrid
        {
            get
            {
                return (ColorPixelGrid) GetValue(ImageGridProperty);
            }
            set
            {
                SetValue(ImageGridProperty, value);
            }
        }

        public PixelGrid UndoGrid
        {
            get
            {
                return (PixelGrid) GetValue(UndoGridProperty);
            }
            set
            {
                SetValue(UndoGridProperty, value);
            }
        }

        public IEnumerable<PointInt> Selection
        {
            get
            {
                return (IEnumerable<PointInt>) GetValue(SelectionProperty);
            }
            set
            {
                SetValue(SelectionProperty, value);
            }
        }

        public PixelState SelectedColor
        {
            get
            {
                return (PixelState) GetValue(SelectedColorProperty);
            }
            set
            {
                SetValue(SelectedColorProperty, value);
            }
        }

        public PenSize PenSize
        {
            get
            {
                return (PenSize) GetValue(PenSizeProperty);
            }
            set
            {
                SetValue(PenSizeProperty, value);
            }
        }

        public TextSize TextSize
        {
            get
            {
                return (TextSize) GetValue(TextSizeProperty);
            }
            set
            {
                SetValue(TextSizeProperty, value);
            }
        }

        public ITool CurrentTool
        {
            get
            {
                return (ITool) GetValue(CurrentToolProperty);
            }
            set
            {
                SetValue(CurrentToolProperty, value);
            }
        }

        #endregion Dependency Property Wrappers

        /// <summary>
        /// Starts a transaction on EditorModel before anything changes, then replaces RealGrid with
        /// a clone. The replacement fires RealPixelGridReplaced, which moves the Changed handler to
        /// the clone, so edits to the returned grid redraw the real layer. Callers must edit the
        /// returned grid, not one read before this call.
        /// </summary>
        public PixelGrid BeginEdit()
        {
            editorTransaction = new EditorTransactionCommand();
            editorTransaction.Begin(EditorModel);
            RealGrid = RealGrid.Clone();
            return RealGrid;
        }

        /// <summary>
        /// Without a prior BeginEdit this returns at once, and clearing the field makes a second
        /// call return too. Otherwise the transaction is committed against EditorModel and then
        /// given to CommandManager as a single command.
        /// </summary>
        public void CompleteEdit()
        {
            if (editorTransaction == null)
                return;

            editorTransaction.Commit(EditorModel);
            CommandManager.Invoke(editorTransaction);
            editorTransaction = null;
        }

        /// <summary>
        /// Maps control coordinates to cells by their fraction of ActualWidth and ActualHeight. For
        /// example, X = 351.5 on a 703-wide control gives 0.5 * 176 = 88. RealGrid must be set.
        /// </summary>
        private void UpdateCursorPosition(Point screenPoint)
        {
            var normalizedX = screenPoint.X / ActualWidth;
            var normalizedY = screenPoint.Y / ActualHeight;
            this.CursorX = (int) Math.Round(normalizedX * this.RealGrid.Width);
            this.CursorY = (int) Math.Round(normalizedY * this.RealGrid.Height);
        }

        #region Event handlers
        /// <summary>
        /// Redraws the preview layer with the tool's preview color, or AccentColor. The other two
        /// colors are transparent, so the real layer shows through every other pixel. Passing the
        /// current Source lets the existing bitmap be reused.
        /// </summary>
        private void PreviewGridChanged(PixelGridBase<PixelState> pixelGrid)
        {
            previewImage.Source = pixelGrid.ToDesignImage(
                previewImage.Source, 
                previewOverrideColor ?? AccentColor,
                Colors.Transparent,
                Colors.Transparent,
                out imageSourceWidth,
                out imageSourceHeight);
        }

        /// <summary>
        /// Draws the real layer with Black, LightGray and Gray; the reported size is not kept.
        /// </summary>
        private void RealGridChanged(PixelGridBase<PixelState> pixelGrid)
        {            
            int w, h;
            realImage.Source = pixelGrid.ToDesignImage(
                realImage.Source,
                Colors.Black,
                Colors.LightGray,
                Colors.Gray,
                out w,
                out h
            );
        }

        /// <summary>
        /// Clears RealGrid, then draws the panned surface-sized window of the color grid into the
        /// real layer. If the clear raises RealGrid's Changed event, that render runs first and
        /// this one replaces it, so the image is what stays visible.
        /// </summary>
        private void ImageChanged(PixelGridBase<Color> pixelGrid)
        {
            this.RealGrid.SetAll(PixelState.Off);
            int w, h;
            realImage.Source = pixelGrid.ToDesignImage(
                realImage.Source,
                Colors.LightGray,
                Colors.Gray,
                surface_width,
                surface_height,
                this.PanX,
                this.PanY,
                out w,
                out h
            );
        }

        /// <summary>
        /// Follows the same order as ImageChanged, but draws thresholded cells: Black for On and
        /// LightGray for Off, with the double threshold narrowed to float.
        /// </summary>
        private void ThresholdChanged()
        {
            this.RealGrid.SetAll(PixelState.Off);
            int w, h;
            realImage.Source = this.ImageGrid.ToThresholdImage(
                realImage.Source,
                Colors.Black,
                Colors.LightGray,
                Colors.Gray,
                surface_width,
                surface_height,
                this.PanX,
                this.PanY,
                (float)this.Threshold,
                out w,
                out h
            );
        }

        /// <summary>
        /// Unsubscribes the old grid before subscribing the new one, so only the current grid
        /// redraws the preview layer. It renders with a null source, so a new bitmap sized for the
        /// new grid is created instead of reusing one of another size.
        /// </summary>
        private static void PreviewPixelGridReplaced(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var imc = (ImageEditorControl) d;
            var oldGrid = e.OldValue as PixelGrid;
            var newGrid = e.NewValue as PixelGrid;
            if (oldGrid != null)
                oldGrid.Changed -= imc.PreviewGridChanged;
            if (newGrid != null)
            {
                newGrid.Changed += imc.PreviewGridChanged;
                imc.previewImage.Source = newGrid.ToDesignImage(
                    null, 
                    imc.previewOverrideColor ?? AccentColor,
                    Colors.Transparent,
                    Colors.Transparent,
                    out imc.imageSourceWidth,
                    out imc.imageSourceHeight);
            }
        }

        /// <summary>
        /// Does the same handler swap for the real layer and records the new bitmap size in
        /// imageSourceWidth and imageSourceHeight.
        /// </summary>
        private static void RealPixelGridReplaced(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var imc = (ImageEditorControl) d;
            var oldGrid = e.OldValue as PixelGrid;
            var newGrid = e.NewValue as PixelGrid;
            if (oldGrid != null)
                oldGrid.Changed -= imc.RealGridChanged;
            if (newGrid != null)
            {
                newGrid.Changed += imc.RealGridChanged;
                imc.realImage.Source = newGrid.ToDesignImage(
                    null,
                    Colors.Black,
                    Colors.LightGray,
                    Colors.Gray,
                    out imc.imageSourceWidth,
                    out imc.imageSourceHeight);
            }
        }
        /// <summary>
        /// Handles only the new grid: its Changed event is wired to ImageChanged, and it is drawn
        /// at the current PanX and PanY into a fresh bitmap.
        /// </summary>
        private static void ImageGridReplaced(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var imc = (ImageEditorControl)d;
            var newGrid = e.NewValue as ColorPixelGrid;
            if(newGrid != null)
            {
                newGrid.Changed += imc.ImageChanged;
                imc.realImage.Source = newGrid.ToDesignImage(
                    null,
                    Colors.LightGray,
                    Colors.Gray,
                    ImageEditorControl.surface_width,
                    ImageEditorControl.surface_height,
                    imc.PanX,
                    imc.PanY,
                    out imc.imageSourceWidth,
                    out imc.imageSourceHeight);
            }
        }

        /// <summary>
        /// Runs in this order: reset the cursor, call Aborted on the old tool with this control,
        /// then take the new tool's PreviewColor. When the new tool is null, previewOverrideColor
        /// keeps its earlier value. The preview grid is then set to Off so nothing from the old
        /// tool stays drawn.
        /// </summary>
        private static void CurrentToolChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var imc = (ImageEditorControl) d;
            var oldTool = e.OldValue as ITool;
            var newTool = e.NewValue as ITool;

            imc.OverrideCursor = null;
            if (oldTool != null)
                oldTool.Aborted(imc);
            if (newTool != null)
                imc.previewOverrideColor = newTool.PreviewColor;

            if (imc.PreviewGrid != null)
                imc.PreviewGrid.SetAll(PixelState.Off);
        }

        /// <summary>
        /// A new SelectionTool is built on every call, and whether it matches CurrentTool depends
        /// on SelectionTool.Equals. Assigning CurrentTool runs CurrentToolChanged before the
        /// now-current tool receives SelectionChanged. A null or empty selection leaves the tool as
        /// it is.
        /// </summary>
        private static void SelectionChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var imc = (ImageEditorControl) d;
            SelectionTool selTool = new SelectionTool();
            var hasSelection = ((IEnumerable<PointInt>)e.NewValue != null) && ((IEnumerable<PointInt>)e.NewValue).Any();
            
            if(hasSelection && !selTool.Equals(imc.CurrentTool))
                imc.CurrentTool = selTool;

            if (imc.CurrentTool != null)
                imc.CurrentTool.SelectionChanged(imc);
        }

        /// <summary>
        /// Forwards every threshold change to the instance method, which redraws from ImageGrid.
        /// </summary>
        private static void ThresholdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var imc = (ImageEditorControl)d;
            var originalFloat = (double) e.OldValue;
            var targetFloat = (double) e.NewValue;

            imc.ThresholdChanged();
        }

        #region UIElement input events

        // Silverlight's Tap gesture is WPF's stylus (and touch) Tap system gesture.
        protected override void OnStylusSystemGesture(StylusSystemGestureEventArgs e)
        {
            // Only Tap gestures reach the tool, and the cursor cell is updated first so GridTapped
            // sees the tapped cell.
            base.OnStylusSystemGesture(e);
            if (e.SystemGesture != SystemGesture.Tap)
                return;
            UpdateCursorPosition(e.GetPosition(this));
            if (CurrentTool != null)
                CurrentTool.GridTapped(this);
        }

        // On mouse down, capture future mouse events unless they occur outside this
        // FrameworkElement, and reset the dragging flag.
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Mouse capture keeps move and release events arriving after the pointer leaves the
            // control. Focus lets OnTextInput receive typed text. The cursor cell is set before
            // GridDragStarted runs.
            CaptureMouse();
            Focus();
            dragStart = e.GetPosition(this);
            UpdateCursorPosition(dragStart.Value);

            if (CurrentTool != null)
                CurrentTool.GridDragStarted(this);
        }

        // On mouse release, whether it was a drag or a click,
        protected override void OnMouseLeftButtonUp(
            MouseButtonEventArgs e)
        {
            // GridTapped runs first, and only when the pointer never moved DragThreshold.
            // GridDragEnded then runs for both clicks and drags, after which the press state is
            // cleared.
            base.OnMouseLeftButtonUp(e);
            ReleaseMouseCapture();
            UpdateCursorPosition(e.GetPosition(this));
            if (!wasDragged && CurrentTool != null)
            {
                CurrentTool.GridTapped(this);
            }
            if (CurrentTool != null)
                CurrentTool.GridDragEnded(this);
            dragStart = null;
            wasDragged = false;
        }

        // On mouse move, if mouse is dragged, set the dragging flag
        // and preview move. Otherwise, just call Current Tool's Hover
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var pos = e.GetPosition(this);
            UpdateCursorPosition(pos);

            if (CurrentTool == null) return;
            if (dragStart != null)
            {
                // Runs on every move while pressed, including moves shorter than DragThreshold.
                CurrentTool.GridDraggedOver(this);
                // Once set, the flag stays true until release, so later moves skip the distance
                // check.
                if (!wasDragged && pos.Distance(dragStart.Value) >= DragThreshold)
                {
                    // Previously between press and release, different point received
                    wasDragged = true;
                    return;
                }
            }
            else
            {
                // Hover is reported only when no press is being tracked.
                CurrentTool.GridHoveredOver(this);
            }
        }

        // Send input to current tool
        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            // Typed text reaches this control while it has focus, and the whole text string is
            // forwarded to the tool; the base handler is not called.
            if (CurrentTool == null) return;
            CurrentTool.KeyTyped(this, e.Text);
        }

        #endregion UIElement input events

        #endregion Event handlers
    }
}
