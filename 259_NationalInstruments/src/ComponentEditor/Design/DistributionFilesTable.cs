/*
 * Hosts the distribution files table inside a distribution document edit control. Applying the
 * template finds the template parts, makes the nearest ScrollViewer the table's scroll owner,
 * refreshes scroll info when the list container or edit control resizes, and binds the grid scale
 * factor to WindowZoom. The mouse wheel zooms the designer instead of scrolling when the
 * option-key state matches the zoom setting.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.ComponentEditor.Design;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The distribution deployment files table.
    /// </summary>
    public class DistributionFilesTable : Control
    {
        internal ScalableConfigurationTable SctTable { get; private set; }

        internal Border DragTargetBorder { get; private set; }

        private DistributionFilesTableViewModel TableViewModel
        {
            // Returns null until OnApplyTemplate finds the table part, so the null-conditional
            // calls in OnLoaded and OnUnloaded do nothing then.
            get { return (DistributionFilesTableViewModel)((ScalableConfigurationTableBase)SctTable)?.TableViewModel; }
        }

        static DistributionFilesTable()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DistributionFilesTable), new FrameworkPropertyMetadata(typeof(DistributionFilesTable)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionFilesTable"/> class.
        /// </summary>
        public DistributionFilesTable()
        {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The helper calls that follow dereference SctTable, and they need the edit control, a
            // ScrollViewer and a StackPanel named _listContainer among the ancestors. The template
            // must therefore provide the table part, and the control must already sit in that
            // tree.
            SctTable = GetTemplateChild("PART_ScalableConfigurationTable") as ScalableConfigurationTable;
            DragTargetBorder = GetTemplateChild("PART_DragTargetBorder") as Border;
            SetScrollOwner();
            SuscribeToContainerSizeChanges();
            SetDataGridZoomBinding();
        }

        /// <inheritdoc />
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            e.Handled = HandlePreviewMouseWheel(e.Delta);
            if (!e.Handled)
            {
                base.OnPreviewMouseWheel(e);
            }
        }

        internal bool HandlePreviewMouseWheel(int mouseWheelDelta)
        {
            // Zooms when the option-key state equals RequireCtrlForZoom. When that setting is
            // true, the wheel zooms only while the key is held; when it is false, a plain wheel
            // zooms. Returning true marks the event handled, so base scrolling is skipped.
            if (KeyboardHelpers.IsOptionKeyDown() == DesignerEditControlViewModel.RequireCtrlForZoom)
            {
                FindEditControl().Designer.ProcessGridMouseWheelZooming(mouseWheelDelta);
                return true;
            }
            return false;
        }

        private DistributionDocumentEditControl FindEditControl()
        {
            return VisualTreeWalker.FindAncestorOfType<DistributionDocumentEditControl>(this);
        }

        private void SetScrollOwner()
        {
            var scrollViewer = VisualTreeWalker.FindAncestorOfType<ScrollViewer>(this);
            SctTable.ScrollOwner = scrollViewer;
        }
        
        private void SuscribeToContainerSizeChanges()
        {
            VisualTreeWalker.FindAncestorOfType<StackPanel>(this, visual => visual.Name() == "_listContainer").SizeChanged += OnSizeChanged;
            FindEditControl().SizeChanged += OnSizeChanged;
        }

        private void SetDataGridZoomBinding()
        {
            var sizeChangedBinding = new Binding
            {
                Path = new PropertyPath("WindowZoom"),
                Source = FindEditControl()
            };

            // Keeps the grid scale factor on this control in step with the edit control's
            // WindowZoom.
            this.SetBinding(VirtualizedGrid.ScaleFactorProperty, sizeChangedBinding);
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            SctTable.InvalidateScrollInfo();
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            TableViewModel?.AddDocumentSelectionChangedHandler();
        }

        private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            TableViewModel?.RemoveDocumentSelectionChangedHandler();
        }
    }
}
