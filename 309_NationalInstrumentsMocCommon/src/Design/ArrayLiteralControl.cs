using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using ArrayViewer = NationalInstruments.Controls.Primitives.ArrayViewer;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Custom array control for rendering literal structure controls.
    /// </summary>
    public class ArrayLiteralControl : ArrayViewer
    {
        /// <summary>
        /// The ElementViewModel dependency property.
        /// </summary>
        public static readonly DependencyProperty ElementViewModelProperty =
            DependencyProperty.Register(
            "ElementViewModel",
            typeof(object),
            typeof(ArrayLiteralControl),
            new PropertyMetadata(OnElementViewModelChanged));

        /// <summary>
        /// The attached property for setting the ArrayLiteral ViewModel onto the control.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.RegisterAttached(
            "ViewModel",
            typeof(object),
            typeof(ArrayLiteralControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The ForegroundImageData dependency property.
        /// </summary>
        public static readonly DependencyProperty ForegroundImageDataProperty =
            DependencyProperty.Register(
            "ForegroundImageData",
            typeof(NineGridData),
            typeof(ArrayLiteralControl),
            null);

        /// <summary>
        /// The BackgroundImageData dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundImageDataProperty =
            DependencyProperty.Register(
            "BackgroundImageData",
            typeof(NineGridData),
            typeof(ArrayLiteralControl),
            null);

        /// <summary>
        /// The TypedefImageData dependency property.
        /// </summary>
        public static readonly DependencyProperty TypedefImageDataProperty =
            DependencyProperty.Register(
            "TypedefImageData",
            typeof(NineGridData),
            typeof(ArrayLiteralControl),
            null);

        /// <summary>
        /// Static constructor.
        /// </summary>
        static ArrayLiteralControl()
        {
            // Without this override the control would keep the ArrayViewer style and not use its
            // own template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ArrayLiteralControl),
                new FrameworkPropertyMetadata(typeof(ArrayLiteralControl)));
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ArrayLiteralControl()
        {
            // Clicks on the literal go to the glyph render data so mouse behavior on drawn glyphs
            // matches what OnRender paints.
            MouseLeftButtonUp += HandleMouseLeftButtonUp;
        }

        private void HandleMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs)
        {
            // The view model may be absent or of another type; then the click is left to the base
            // viewer.
            var ivre = ViewElementViewModel.GetViewModel(this) as ViewElementViewModel;
            if (ivre != null)
            {
                RenderDataMouseBehaviorHelper.HandleMouseLeftButtonUp(this, ivre.GlyphData, mouseButtonEventArgs);
            }
        }

        /// <summary>
        /// Gets the element shown in a cell (null outside the array); the array constant's view model reads the focused cell's value.
        /// </summary>
        internal new object GetCellValue(int row, int column)
        {
            return base.GetCellValue(row, column);
        }

        /// <summary>
        /// Returns a datacontext to be placed on cells inside the ArrayViewer. Used to provide a context with
        /// the structure type with which to determine what it should be rendered with.
        /// </summary>
        /// <param name="row">Row index of the creeated cell</param>
        /// <param name="column">Column index of the created cell</param>
        protected override TabularCellData GetCellDataContext(int row, int column)
        {
            // Each cell carries the current ElementViewModel so its key and renderer depend on the
            // element structure, not just the value.
            return new ArrayLiteralTabularCellData(new TableIndex(row, column), this, ElementViewModel);
        }

        /// <summary>
        /// Gets or sets the RenderData of the canvases being rendered in this control.
        /// </summary>
        public object ElementViewModel
        {
            get
            {
                return GetValue(ElementViewModelProperty);
            }
            set { SetValue(ElementViewModelProperty, value); }
        }

        /// <summary>
        /// A new element view model can change the element size, so the panel margin binding is
        /// refreshed before the viewport is redrawn.
        /// </summary>
        private static void OnElementViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var arrayControl = d as ArrayLiteralControl;
            if (arrayControl != null)
            {
                // Before the template is applied there is no PART_TabularView to refresh; only the
                // render is invalidated.
                if (arrayControl.Template != null)
                {
                    var arrayPanel = arrayControl.Template.FindName("PART_TabularView", arrayControl) as ArrayPanel;
                    if (arrayPanel != null)
                    {
                        var marginExpression = arrayPanel.GetBindingExpression(Control.MarginProperty);
                        if (marginExpression != null)
                        {
                            marginExpression.UpdateTarget();
                        }
                    }
                }

                arrayControl.OnInvalidateViewportRender();
            }
        }

        /// <summary>
        /// Uses the ViewModel dependency property to associate the given ViewModel with a FrameworkElement
        /// </summary>
        public static object GetViewModel(DependencyObject obj)
        {
            return obj.GetValue(ViewModelProperty);
        }

        /// <summary>
        /// Uses the ViewModel dependency property to associate the given ViewModel with a FrameworkElement
        /// </summary>
        public static void SetViewModel(DependencyObject obj, object value)
        {
            obj.SetValue(ViewModelProperty, value);
        }

        /// <summary>
        /// Gets or sets the view model set on this control (the attached ViewModel property, which its cells inherit;
        /// the ring literal's cells bind to it by this name).
        /// </summary>
        public object ViewModel
        {
            get { return GetViewModel(this); }
            set { SetViewModel(this, value); }
        }

        /// <summary>
        /// The ForegroundImageData property.
        /// </summary>
        public NineGridData ForegroundImageData
        {
            get { return (NineGridData)GetValue(ForegroundImageDataProperty); }
            set { SetValue(ForegroundImageDataProperty, value); }
        }

        /// <summary>
        /// The BackgroundImageData property.
        /// </summary>
        public NineGridData BackgroundImageData
        {
            get { return (NineGridData)GetValue(BackgroundImageDataProperty); }
            set { SetValue(BackgroundImageDataProperty, value); }
        }

        /// <summary>
        /// The TypedefImageData property.
        /// </summary>
        public NineGridData TypedefImageData
        {
            get { return (NineGridData)GetValue(TypedefImageDataProperty); }
            set { SetValue(TypedefImageDataProperty, value); }
        }

        /// <summary>
        /// Renders the connections.
        /// </summary>
        /// <param name="drawingContext">DrawingContext to render into.</param>
        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            // Base drawing goes first so the glyph data is painted over it.
            base.OnRender(drawingContext);
            var ivre = ViewElementViewModel.GetViewModel(this) as ViewElementViewModel;
            if (ivre != null)
            {
                RenderData.Render(this, drawingContext, ivre.GlyphData, RenderSize);
            }
        }

        /// <summary>
        /// Forces the three image bindings to re-read their sources, since the nubs shown can
        /// change without a property change those bindings would see.
        /// </summary>
        internal void UpdateNubVisibility()
        {
            var bgBindingExpression = GetBindingExpression(BackgroundImageDataProperty);
            if (bgBindingExpression != null)
            {
                bgBindingExpression.UpdateTarget();
            }

            var fgBindingExpression = GetBindingExpression(ForegroundImageDataProperty);
            if (fgBindingExpression != null)
            {
                fgBindingExpression.UpdateTarget();
            }

            var tdBindingExpression = GetBindingExpression(TypedefImageDataProperty);
            if (tdBindingExpression != null)
            {
                tdBindingExpression.UpdateTarget();
            }
        }

        /// <summary>
        /// Same margin refresh as on an element view model change, for callers that change layout
        /// some other way.
        /// </summary>
        internal void UpdatePanelMargin()
        {
            if (Template != null)
            {
                var control = Template.FindName("PART_TabularView", this) as Control;
                if (control != null)
                {
                    var marginExpression = control.GetBindingExpression(FrameworkElement.MarginProperty);
                    if (marginExpression != null)
                    {
                        marginExpression.UpdateTarget();
                    }
                }
            }
        }
    }
}
