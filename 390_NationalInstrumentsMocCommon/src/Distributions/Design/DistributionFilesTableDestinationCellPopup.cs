/*
 * Popup editor for cells in the Destination column of the distribution files table. Edit wraps a
 * command stack panel in a bordered box at least as wide as the cell, places it just below the
 * cell and opens it. Once it is open, OnOpened sets the panel's margins and focuses its first
 * usable element. GetCommandContent finds the member item info group content in the edit site's
 * selection context, and Escape cancels the edit and returns focus to the cell.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class DistributionFilesTableDestinationCellPopup : CellPopup, IVisualLayoutCommandContentProvider
    {
        /// <summary>
        /// A cell qualifies only when it is in the Destination descriptor's column; a null cell
        /// gives false.
        /// </summary>
        public static bool IsEditorFor(ICell cell)
        {
            return cell?.Column == DistributionFilesTableDataSource.DestinationDescriptor.Column;
        }

        private const string GestureLocation = "DistributionFilesTableDestinationCellPopup";
        private readonly DocumentEditSite _editSite;

        public DistributionFilesTableDestinationCellPopup(IScalableConfigurationTable table, ICell cell) : base(table, cell)
        {
            // The table must be a ScalableConfigurationTable inside a
            // DistributionDocumentEditControl, or the cast or the EditSite access in FindEditSite
            // throws.
            _editSite = FindEditSite(table);
            this.FocusCellOnClosed = true;
        }
        
        public override void Edit()
        {
            var border = CreateBorder();
            var stackPanel = CreateCommandStackPanel();

            border.Child = stackPanel;
            this.Child = border;

            BindEscKey(this);
            SetPositionBelowCell();
            this.IsOpen = true;
        }

        protected override void OnOpened(EventArgs e)
        {
            var stackPanel = ((PlatformVisual)Child).FindVisualChild<CommandStackPanel>();
            if (stackPanel is not null)
            {
                SetMargins(stackPanel);
                SetFocus(stackPanel);
            }

            base.OnOpened(e);
        }

        private Border CreateBorder()
        {
            const double defaultCellDropdownWidth = 252d;
            // The box is one unit wider than the cell but never narrower than 252: a 300-wide cell
            // gives 301 and a 200-wide cell gives 252.
            var width = Math.Max(this.Cell.Bounds.Width + 1, defaultCellDropdownWidth);

            return new Border
            {
                Background = PlatformBrushes.NICoolWhite.Brush,
                BorderBrush = PlatformBrushes.NIHighlight.Brush,
                BorderThickness = new Thickness(1, 0, 1, 1),
                MinWidth = width,
                MaxWidth = width
            };
        }

        private CommandStackPanel CreateCommandStackPanel()
            => new CommandStackPanel(GestureLocation, this, _editSite);

        private void SetMargins(CommandStackPanel stackPanel)
        {
            stackPanel.Margin = new Thickness(0, 15, 20, 15);
            foreach (var label in stackPanel.FindVisualChildren<ConfigurationPaneLabelContainer>())
            {
                label.Margin = ConfigurationPaneExtensions.StandardMargin;
            }
        }

        private void SetFocus(CommandStackPanel stackPanel)
        {
            // Focuses the first element that is both focusable and enabled; if none is found,
            // focus is left as it is.
            stackPanel.FindVisualChild<IInputElement>(element => element.Focusable && element.IsEnabled)?.Focus();
        }

        private void BindEscKey(IInputElement control)
        {
            control.PreviewKeyDown += (_, args) =>
            {
                // Escape cancels the edit and puts focus back on the cell, and marking it handled
                // stops the key from going further.
                if (args.Key == Key.Escape)
                {
                    Cancel();
                    this.Cell.Focus();
                    args.Handled = true;
                }
            };
        }

        private void SetPositionBelowCell()
        {
            var cellBounds = this.Cell.Bounds;
            const int borderWidth = 1;
            this.VerticalOffset = cellBounds.Bottom;
            // Only on the last row is the popup pushed down one extra unit; a cell with its bottom
            // at 120 gives 121 there and 120 elsewhere.
            if (IsLastRow())
            {
                this.VerticalOffset += borderWidth;
            }
            this.HorizontalOffset = cellBounds.Left;
        }

        private bool IsLastRow()
        {
            // With 10 rows in total, only local row index 9 counts as the last row.
            return this.Cell.LocalRowIndex == this.Cell.SctGroupViewModel.SctViewModel.TotalRowCount - 1;
        }

        /// <summary>
        /// Breadth-first search over the selection context's command contents and their nested
        /// Content, using the edit site stored at construction. The first entry whose command
        /// equals DistributionMemberItemInfoGroupCommand is cast and returned, so a match of
        /// another type throws; null means none was found.
        /// </summary>
        public VisualLayoutCommandContent GetCommandContent(DocumentEditSite editSite)
        {
            var queue = new System.Collections.Generic.Queue<ICommandPresentationInfo>();
            queue.EnqueueRange(_editSite.CommandContentManager.SelectionContext.CommandContents);
            while (queue.Any())
            {
                var commandPresentationInfo = queue.Dequeue();
                if (CommandHelpers.AreEqual(commandPresentationInfo.Command, DistributionCommands.DistributionMemberItemInfoGroupCommand))
                {
                    return (VisualLayoutCommandContent)commandPresentationInfo;
                }
                queue.EnqueueRange(commandPresentationInfo.Content);
            }
            return null;
        }

        private static DocumentEditSite FindEditSite(IScalableConfigurationTable table)
        {
            var editControl = ((ScalableConfigurationTable)table).FindAncestorOfType<DistributionDocumentEditControl>();
            return editControl.EditSite;
        }
    }
}
