/*
 * A TextBox subclass that adds select-on-focus behaviour and a second layout and drawing path.
 * When SelectOnFocus is set, the first mouse-down on an unfocused control is swallowed and turned
 * into a Focus call, and OnGotFocus then selects all the text; losing focus clears the selection
 * and scrolls back to the start. OnApplyTemplate caches the PART_ContentHost scroll viewer and an
 * optional PART_RenderedTextElement. When that element exists, measure and arrange go through
 * GuidelineLayout instead of the TextBox, and each arrange ends by asking RenderHelpers whether to
 * swap templates.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Restricted;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;

using DataObject = System.Windows.DataObject;
namespace NationalInstruments.Controls
{
    /// <summary>
	/// Represents a control that manages the rendering and input of text, hiding the complexity of the
	/// <see cref="System.Windows.Controls.TextBox"/>.
	/// </summary>
    [DefaultProperty("Text")]
    [TemplatePart(Name = "PART_ContentHost", Type = typeof(System.Windows.Controls.ScrollViewer))]
	public class StringControl : TextBox, IInteractiveTemplateOwner
	{
        /// <summary>
        /// Identifies the <see cref="SelectOnFocus"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectOnFocusProperty;

        /// <summary>
        /// Null when the applied template has no PART_RenderedTextElement; that null decides
        /// whether layout and CanSwitchToFastTemplateNow take the guideline path or the
        /// TextBox/ScrollViewer path.
        /// </summary>
        private RenderedTextElement _renderedTextElement;
        private ScrollViewer _privateBackingFieldForProperty_ContentHost;

        /// <summary>
		/// Initializes a new instance of the <see cref="StringControl"/> class.
		/// </summary>
		public StringControl()
		{
            // PreviewMouseDown is the tunnelling event, so this handler runs before the TextBox's
            // own mouse-down handling.
            this.PreviewMouseDown += IgnoreMouseDownWhenSelecting;
        }

        /// <summary>
        /// Cancels the mouse down event if the control is not focused to maintain the behavior for SelectOnFocus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void IgnoreMouseDownWhenSelecting(object sender, MouseEventArgs e)
        {
            var stringControl = sender as StringControl;
            if (stringControl != null && stringControl.SelectOnFocus && !stringControl.IsKeyboardFocusWithin)
            {
                // Marking the press handled keeps it from placing the caret, which would undo the
                // SelectAll that Focus triggers through OnGotFocus; once the control has focus,
                // clicks behave normally.
                e.Handled = true;
                stringControl.Focus();
            }
        }

        /// <summary>
        /// Disallows drag-drop within the StringControl. Drag-drop between different StringControls is allowed.
        /// </summary>
        private static void NoDragCopy(object sender, DataObjectCopyingEventArgs args)
        {
            // Clipboard copies have IsDragDrop false and go through; only a drag that starts from
            // this control's text is cancelled.
            if (args.IsDragDrop)
            {
                args.CancelCommand();
            }
        }

        /// <inheritdoc />
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            if (SelectOnFocus)
            {
                this.SelectAll();
            }
        }

        /// <inheritdoc />
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            // Clearing the selection and scrolling to offset 0 leaves an unfocused control showing
            // the start of its text.
            SelectionStart = 0;
            SelectionLength = 0;
            this.ScrollToHorizontalOffset(0);
        }
        
        /// <summary>
		/// Gets a value indicating the control can potentially use the fast template during resize/arrange
		/// operations.
		/// </summary>
        public virtual bool CanSwitchToFastTemplateNow
        {
            get
            {
                if (TextAlignment != TextAlignment.Left)
                {
                    return false;
                }

                if (_renderedTextElement != null)
                {
                    return !RenderHelpers.ShouldTrySwitchTemplate(_renderedTextElement.TextIsClipped,
                        this.HorizontalScrollBarVisibility, this.VerticalScrollBarVisibility);
                }
                else
                {
                    //Since _renderedTextElement is not available, compute it's clipped property from the ScrollBar's visibility.
                    var contentHost = this.ContentHost;

                    // Without a ContentHost, both comparisons are null != Visible, which is true,
                    // so the result is true; otherwise any visible computed scrollbar makes it
                    // false.
                    bool canUseFastTemplate = contentHost?.ComputedVerticalScrollBarVisibility != Visibility.Visible &&
                        contentHost?.ComputedHorizontalScrollBarVisibility != Visibility.Visible;
                    return canUseFastTemplate;
                }
            }
            // Assignments are ignored; the getter always computes the value.
            set
            {
            }
        }
        
        #region IInteractiveTemplateOwner implementation

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            // The base measure runs on every pass, but its size is returned only when there is no
            // rendered text element.
            Size result = base.MeasureOverride(constraint);
            if (_renderedTextElement != null)
            {
                // The measure layout includes the background nine-grid data as well as the text
                // element, so the returned size covers both.
                var layout = GuidelineLayout.BeginLayout(GetRenderDataForLayout(),
                    _renderedTextElement.ToEnumerable(),
                    GuidelineCollection.GetHorizontalGuidelines(this),
                    GuidelineCollection.GetVerticalGuidelines(this),
                    constraint);

                return layout.MeasureAll();
            }
            return result;
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size result = arrangeBounds;

            // This path arranges only the text element and returns arrangeBounds unchanged;
            // OnRender arranges the background data again against RenderSize.
            if (_renderedTextElement != null)
            {
                var layout = GuidelineLayout.BeginLayout(_renderedTextElement.ToEnumerable(),
                    GuidelineCollection.GetHorizontalGuidelines(this),
                    GuidelineCollection.GetVerticalGuidelines(this),
                    arrangeBounds);

                layout.ArrangeAll();
            }
            else
            {
                result = base.ArrangeOverride(arrangeBounds);
            }

            // Runs after every arrange, on both paths, once final sizes are known.
            RenderHelpers.TrySwapTemplatesIfNecessary(this);

            return result;
        }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (CommonRenderProperties.ShouldRenderFastTemplate(this))
            {
                List<NineGridData> renderData = GetRenderDataForLayout();
                // When there is no background image data, nothing is drawn.
                if (renderData.Any())
                {
                    var layout = GuidelineLayout.BeginLayout(renderData,
                        GuidelineCollection.GetHorizontalGuidelines(this),
                        GuidelineCollection.GetVerticalGuidelines(this), RenderSize);

                    layout.ArrangeAll();
                    layout.RenderAll(this, drawingContext);
                }
            }
        }

        private List<NineGridData> GetRenderDataForLayout()
        {
            List<NineGridData> renderDatas = new List<NineGridData>();
            var dataCollection = CommonRenderProperties.GetBackgroundImage(this);
            // When no background image is set, the result is an empty list, which measure and
            // render treat as nothing to lay out.
            if (dataCollection is null)
            {
                return renderDatas;
            }

            dataCollection.DataSource.SafeForEach<NineGridData>(renderDatas.Add);
            return renderDatas;
        }
        #endregion

        static StringControl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(StringControl), new FrameworkPropertyMetadata(typeof(StringControl)));
            SelectOnFocusProperty = DependencyProperty.Register("SelectOnFocus", typeof(bool), typeof(StringControl), new PropertyMetadata(false));
            // These scrollbar defaults (Hidden horizontally, Auto vertically) feed the scrollbar
            // checks in CanSwitchToFastTemplateNow.
            HorizontalScrollBarVisibilityProperty.OverrideMetadata(typeof(StringControl), new FrameworkPropertyMetadata(ScrollBarVisibility.Hidden));
            VerticalScrollBarVisibilityProperty.OverrideMetadata(typeof(StringControl), new FrameworkPropertyMetadata(ScrollBarVisibility.Auto));
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Refreshed on every template application; it is null if the template has no
            // ScrollViewer named PART_ContentHost.
            _privateBackingFieldForProperty_ContentHost = GetTemplateChild("PART_ContentHost") as ScrollViewer;
            InitializeTemplateParts();
        }

        private void InitializeTemplateParts()
        {
            base.OnApplyTemplate();
            // Null when the template lacks this part, which sends layout back to the TextBox path.
            _renderedTextElement = GetTemplateChild("PART_RenderedTextElement") as RenderedTextElement;
            DataObject.AddCopyingHandler(this, NoDragCopy);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text is selected when the control gets focus.
        /// </summary>
        public bool SelectOnFocus
        {
            get
            {
                return (bool)GetValue(SelectOnFocusProperty);
            }
            set
            {
                SetValue(SelectOnFocusProperty, value);
            }
        }

        /// <summary>
        /// Gets the scroll viewer that hosts the text content.
        /// </summary>
        public ScrollViewer ContentHost
        {
            get
            {
                return _privateBackingFieldForProperty_ContentHost;
            }
        }
    }
}
