/*
 * Positions the edit text box popup of a table cell so the editable name lines up with where it
 * appears in the cell. When the row's content sits under a slot, the popup briefly puts the row's
 * full path display name into the text box and measures where the name starts within it. It then
 * puts the name back and adds that distance to the base offset. All other rows use the base offset
 * unchanged.
 */
namespace NationalInstruments.SystemDiagram.Design
{
    using NationalInstruments.Controls.Tables.View;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using NationalInstruments.SystemModel;
    using System;
    using System.Windows;

    /// <summary>
    /// Represents a SystemDocumentSctTreeTextBoxPopup.
    /// </summary>
    internal sealed class SystemDocumentSctTreeTextBoxPopup : TreeTextBoxPopup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDocumentSctTreeTextBoxPopup"/> class.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="cell">The cell.</param>
        public SystemDocumentSctTreeTextBoxPopup(IScalableConfigurationTable table, ICell cell)
              : base(table, cell, true)
        {
        }

        /// <summary>
        /// Calculates the offset for the textbox. 
        /// </summary>
        /// <returns>In-cell offset.</returns>
        protected override double CalculateInCellOffset()
        {
            SystemDocumentSctRowContent rowContent = GetRowContent();

            // Only content whose parent is a slot gets the extra shift, since for those rows the
            // name is measured inside the path display name.
            if (rowContent.Content.Parent != null && rowContent.Content.Parent.IsKind<SlotKind>())
            {
                TextBox.Text = rowContent.Path.DisplayName;

                // Example: with path text "Chassis/Slot1" and name "Slot1", charIndex is 8 and the
                // left edge of that character becomes the extra offset.
                string name = Cell.Value.ToString();
                int charIndex = TextBox.Text.IndexOf(name, StringComparison.CurrentCulture);
                double startOfCharLeft = TextBox.GetRectFromCharacterIndex(charIndex).Left;
                // The name is restored after measuring, so the editor shows only the name, not the
                // whole path.
                TextBox.Text = name;

                // Twice the left padding is subtracted and one unit added to align the measured
                // character edge with the in-cell text.
                return base.CalculateInCellOffset() + startOfCharLeft - (TextBox.Padding.Left * 2) + 1;
            }
            else
            {
                return base.CalculateInCellOffset();
            }
        }

        private SystemDocumentSctRowContent GetRowContent()
        {
            // The cell's local row index is used directly as the index into the data source.
            int rowIndex = Cell.LocalRowIndex;
            return (SystemDocumentSctRowContent)((SystemDocumentSctTableViewModel)Cell.SctGroupViewModel.SctViewModel).SystemDocumentSctDataSource[rowIndex];
        }
    }
}
