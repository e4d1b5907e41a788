/*
 * Adjusts the horizontal position of the inline rename text box for a tree cell whose content sits
 * inside a slot. It briefly fills the text box with the row's full display path, and measures the
 * pixel position where the cell's own text starts within it. It then puts the cell text back and
 * adds that offset to the base offset. Other rows use the base offset unchanged.
 */
using System;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class SystemDocumentSctTreeTextBoxPopup : TreeTextBoxPopup
    {
        public SystemDocumentSctTreeTextBoxPopup(ITable table, ICell cell) : base(table, cell, true)
        {
        }

        /// <inheritdoc/>
        protected override double CalculateInCellOffset()
        {
            SystemDocumentSctRowContent rowContent = GetRowContent();

            // Only content whose parent is a slot gets the extra offset.
            if (rowContent.Content.Parent != null && rowContent.Content.Parent.IsKind<SlotKind>())
            {
                TextBox.Text = rowContent.Path.DisplayName;

                string cellText = Cell.Value.ToString();

                // Finds where the cell text starts within the full path using a current-culture
                // comparison; if the text is absent, IndexOf returns -1.
                int index = TextBox.Text.IndexOf(cellText, StringComparison.CurrentCulture);

                double offset = TextBox.GetRectFromCharacterIndex(index).Left;

                // We need to remove the column text so that the caret moves to the position
                // after the prefix string(with/without quotes) is added to the textbox.
                TextBox.Text = cellText;

                return base.CalculateInCellOffset() + offset - TextBox.Padding.Left * 2 + 1;
            }

            return base.CalculateInCellOffset();
        }

        private SystemDocumentSctRowContent GetRowContent()
        {
            int localRowIndex = Cell.LocalRowIndex;
            // Looks up the row content by local row index in the data source; the cast requires
            // that entry to be SystemDocumentSctRowContent.
            return (SystemDocumentSctRowContent)((SystemDocumentSctTableViewModel)Cell.TableGroupViewModel.TableViewModel).SystemDocumentSctDataSource[localRowIndex];
        }
    }
}
