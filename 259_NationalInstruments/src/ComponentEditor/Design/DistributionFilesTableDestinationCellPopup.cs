/*
 * Edits a Destination cell of the distribution files table in a popup under the cell that shows
 * distribution command content. Edit builds a fixed-width border around a CommandStackPanel that
 * asks this popup for its content, binds Escape, positions the popup and opens it. OnOpened then
 * sets margins and focuses the first element that is focusable and enabled. GetCommandContent
 * supplies the content by searching the command contents of the edit site found at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class DistributionFilesTableDestinationCellPopup : CellPopup, IVisualLayoutCommandContentProvider
    {
        private const string Gesturelocation = "DistributionFilesTableDestinationCellPopup";
        private readonly DocumentEditSite _editSite;

        public DistributionFilesTableDestinationCellPopup(ITable table, ICell cell)
            : base(table, cell)
        {
            // The table must be a ScalableConfigurationTable inside a
            // DistributionDocumentEditControl, because FindEditSite casts it and reads EditSite
            // without checks.
            _editSite = FindEditSite(table);
            FocusCellOnClosed = true;
        }

        public static bool IsEditorFor(ICell cell)
        {
            return cell?.Column == DistributionFilesTableDataSource.DestinationDescriptor.Column;
        }

        public override void Edit()
        {
            var border = CreateBorder();
            var stackPanel = CreateCommandStackPanel();
            
            border.Child = stackPanel;
            Child = border;
            
            BindEscKey(this);
            SetPositionBelowCell();
            IsOpen = true;
        }

        protected override void OnOpened(EventArgs e)
        {
            var contentStackPanel = VisualTreeWalker.FindVisualChild<CommandStackPanel>(Child);
            if (contentStackPanel != null)
            {
                SetMargins(contentStackPanel);
                SetFocus(contentStackPanel);
            }
            base.OnOpened(e);
        }

        private Border CreateBorder()
        {
            // The width is the cell width plus one, with a floor of 252. Min and max are equal, so
            // the width is fixed: a 200-wide cell gives 252, and a 300-wide cell gives 301.
            var minWidth = Math.Max(Cell.Bounds.Width + 1, 252);
            return new Border
            {
                Background = PlatformBrushes.NICoolWhiteBrush.Brush,
                BorderBrush = PlatformBrushes.NIHighlightBrush.Brush,
                BorderThickness = new Thickness(1, 0, 1, 1),
                MinWidth = minWidth,
                MaxWidth = minWidth
            };
        }

        private CommandStackPanel CreateCommandStackPanel()
        {
            return new CommandStackPanel(Gesturelocation, this, _editSite);
        }

        private void SetMargins(CommandStackPanel stackPanel)
        {
            stackPanel.Margin = new Thickness(0, 15, 20, 15);
            foreach (var item in VisualTreeWalker.FindVisualChildren<ConfigurationPaneLabelContainer>(stackPanel))
            {
                item.Margin = ConfigurationPaneExtensions.StandardMargin;
            }
        }

        private void SetFocus(CommandStackPanel stackPanel)
        {
            VisualTreeWalker
                .FindVisualChild<IInputElement>(stackPanel, element => element.Focusable && element.IsEnabled)
                ?.Focus();
        }

        private void BindEscKey(IInputElement control)
        {
            // Escape cancels the edit and returns focus to the cell. The key is then marked
            // handled so it goes no further.
            control.PreviewKeyDown += (_, args) =>
            {
                if (args.Key == Key.Escape)
                {
                    Cancel();
                    Cell.Focus();
                    args.Handled = true;
                }
            };
        }

        private void SetPositionBelowCell()
        {
            var bounds = Cell.Bounds;
            VerticalOffset = bounds.Bottom;
            if (IsLastRow())
            {
                // Prevent flick when lower border edge of the cell is intersected.
                VerticalOffset++;
            }
            HorizontalOffset = bounds.Left;
        }

        private bool IsLastRow()
        {
            // LocalRowIndex is zero-based, so with a TotalRowCount of 5 the last row has index 4.
            return Cell.LocalRowIndex == Cell.TableGroupViewModel.TableViewModel.TotalRowCount - 1;
        }
        
        public VisualLayoutCommandContent GetCommandContent(DocumentEditSite editSite)
        {
            // Searches breadth-first through the selection context's command contents and their
            // nested Content, and returns the first item whose command is
            // DistributionMemberItemInfoGroupCommand, or null if none matches. The editSite
            // argument is not read, since the search uses _editSite, and the match must be a
            // VisualLayoutCommandContent for the cast to succeed.
            var itemQueue = new Queue<ICommandPresentationInfo>();
            itemQueue.EnqueueRange(_editSite.CommandContentManager.SelectionContext.CommandContents);

            while (itemQueue.Any())
            {
                var dequeuedItem = itemQueue.Dequeue();
                if (dequeuedItem.Command.AreEqual(DistributionCommands.DistributionMemberItemInfoGroupCommand))
                {
                    return (VisualLayoutCommandContent)dequeuedItem;
                }
                itemQueue.EnqueueRange(dequeuedItem.Content);
            }
            return null;
        }

        private static DocumentEditSite FindEditSite(ITable table)
        {
            return VisualTreeWalker
                .FindAncestorOfType<DistributionDocumentEditControl>((ScalableConfigurationTable)table)
                .EditSite;
        }
    }
}
