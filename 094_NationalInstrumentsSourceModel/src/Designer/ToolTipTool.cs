using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using System.Windows.Input;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Tool that allows users to set tool tips.
    /// </summary>
    public partial class ToolTipTool : UserControl, IDesignerTool
    {
        /// <summary>
        /// Attached property managed by this tool.
        /// </summary>
        public static readonly DependencyProperty ToolTipToolProperty =
            DependencyProperty.Register(
                "ToolTipTool",
                typeof(ToolTipTool),
                typeof(DesignerEditControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        private ToolTip _tip;
        private TextBlock _tipContent;

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public ToolTipTool()
        {
            InitializeComponent();

            DesigntimeCanvas.AddMouseMove(this, HandleMouseMove);

            _tip = new ToolTip();
            _tipContent = new TextBlock();
            _tip.Content = _tipContent;
        }

        /// <summary>
        /// Gets or sets the text of the tooltip
        /// </summary>
        public string TipText
        {
            get { return _tipContent.Text; }
            set { _tipContent.Text = value; }
        }

        /// <summary>
        /// Shows the tooltip for the given view asynchronously (ie returns immediately)
        /// </summary>
        /// <param name="mouseOver"></param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Tipfor", Justification = "TODO")]
        public void ShowToolTipfor(DependencyObject mouseOver)
        {
            if (mouseOver != null)
            {                
                TipText = ToolTipService.GetToolTip(mouseOver) as string;
                _tip.Placement = ToolTipService.GetPlacement(mouseOver);
                _tip.PlacementTarget = ToolTipService.GetPlacementTarget(mouseOver);
                // The tip opens only for non-empty string tooltips; tooltips that are not strings
                // read as null and keep it closed.
                _tip.IsOpen = !string.IsNullOrEmpty(TipText);
            }
            else
            {
                // Null means nothing is under the mouse, so the tip is closed and emptied.
                TipText = string.Empty;
                _tip.IsOpen = false;
            }
        }

        #region IDesignerTool Members

        /// <summary>
        /// Implementation of IDesignerTool.Activate
        /// </summary>
        public void Activate(DesignerEditControl designer,
            Panel designerPanel, bool isAggregate)
        {
            designer.SetValue(ToolTipToolProperty, this);
        }

        /// <summary>
        /// Implementation of IDesignerTool.Deactivate
        /// </summary>
        public void Deactivate(DesignerEditControl designer, bool designerDeactivate,
            IDesignerTool replacementTool)
        {
            // remove old tool tip
            if (GetToolTipTool(designer) == this)
            {
                designer.SetValue(ToolTipToolProperty, null);
            }
        }

        /// <summary>
        /// Implementation of IDesignerTool.IsEditTool
        /// </summary>
        public bool IsEditTool
        {
            get { return true; }
        }

        /// <summary>
        /// Implementation of IDesignerTool.IsModalTool
        /// </summary>
        public bool IsModalTool
        {
            get { return false; }
        }

        /// <summary>
        /// Implementation of IDesignerTool.CancelPendingOperations
        /// </summary>
        public void CancelPendingOperations()
        {
        }

        /// <summary>
        /// Implementation of IDesignerTool.Child
        /// </summary>
        public FrameworkElement Child
        {
            get
            {
                return ToolContent.Children.OfType<FrameworkElement>().FirstOrDefault();
            }
            set
            {
                ToolContent.Children.Clear();
                if (value != null)
                    ToolContent.Children.Add(value);
            }
        }

        /// <summary>
        /// Implementation of IDesignerTool.UseCustomEventRouting
        /// </summary>
        public bool UseCustomEventRouting
        {
            get { return true; }
        }
        #endregion

        /// <summary>
        /// Retrieves the toolTipTool associated with the given source
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Can't use the base type because Silverlight requires the child type")]
        public static ToolTipTool GetToolTipTool(FrameworkElement source)
        {
            return UIElementHelpers.GetInheritedValue(source, ToolTipToolProperty) as ToolTipTool;
        }

        #region Event Handling
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            ProcessMouseMove(new UIPosition(this, e));
        }

        /// <summary>
        /// Runs on every mouse move, so the tooltip follows the pointer over elements.
        /// </summary>
        internal void ProcessMouseMove(UIPosition position)
        {
            DependencyObject hitTarget = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, position, null);

            string toolTipText = string.Empty;

            // get the selectable element, and continue to traverse up from the selectable element 
            // until we find a tooltip.
            FrameworkElement selectableElement = DesignerNodeHelpers.GetSelectableElement(hitTarget);
            // Walks up from the element hit until a tooltip is found, stopping at the selectable
            // element so tooltips of enclosing items do not show.
            while (hitTarget != null)
            {
                toolTipText = ToolTipService.GetToolTip(hitTarget) as string;

                if (!string.IsNullOrEmpty(toolTipText) || hitTarget == selectableElement)
                    break;

                hitTarget = VisualTreeWalker.GetParent(hitTarget);
            }

            // A null hitTarget after the walk closes the tip.
            ShowToolTipfor(hitTarget);
        }
        #endregion
    }
}
