namespace NationalInstruments.Controls.Tables.View
{
    using System;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Xml.Linq;
    using Model;

    public abstract class CellPopup : Popup, ICellPopup
    {
        /// <summary>
        /// The popup is placed relative to the table's placement target and scaled to match the
        /// table before it is focused. It stays open until it is closed explicitly.
        /// </summary>
        protected CellPopup(IScalableConfigurationTable table, ICell? cell)
        {
            this.Table = table;
            this.Cell = cell;
            this.SetMatchingPlacement();
            this.SetMatchingScaleTransform();
            this.StaysOpen = true;
            this.FocusCellOnClosed = true;
            this.Focus();
        }

        public ICell? Cell { get; }

        public IScalableConfigurationTable Table { get; }

        /// <summary>
        /// Gets or sets true if down-level editing needs to editing
        /// pop back into cell mode.
        /// </summary>
        /// <remarks>
        /// Up-level popups like DropList need to get focus back
        /// so that navigation keys and spacebar will work. Down-level
        /// popups like edit need the default false so that it can properly
        /// commit it's edited data on close.
        /// </remarks>
        /// <value>True if we need to edit.</value>
        public bool FocusCellOnClosed { get; set; }

        /// <summary>
        /// Gets or sets KeyboardAction to be used in closing this popup.
        /// </summary>
        public Key ClosedKey { get; set; }

        public abstract void Edit();

        /// <summary>
        /// A null, non-editable or columnless cell yields a hidden column of type void instead of
        /// null, so callers always receive a column.
        /// </summary>
        protected static IDataColumn GetColumnIfEditable(ICell? cell)
        {
            if (cell is null || !cell.IsEditable || cell.Column is null)
            {
                var voidColumnName = XName.Get("VoidColumn");
                return new DataColumn(voidColumnName, voidColumnName.LocalName, typeof(void), false);
            }

            return cell.Column;
        }

        private void SetMatchingPlacement()
        {
            this.Placement = PlacementMode.Relative;
            this.PlacementTarget = this.Table.PlacementTarget;
        }

        /// <summary>
        /// Switches to centered placement over the cell's visible bounds, shifted right by indent,
        /// then nudged inward.
        /// </summary>
        protected void SetPositionOverCell(double indent = 0.0)
        {
            this.Placement = PlacementMode.Center;

            var cellBounds = this.Cell.VisibleBounds;
            this.PlacementRectangle = Nudge(Indent(cellBounds, indent));
        }

        private Rect Indent(Rect cellBounds, double indent)
        {
            // All coordinates are clamped at 0, so an indent wider than the cell gives zero width,
            // not a negative one.
            return new Rect(Math.Max(0, cellBounds.Left + indent), Math.Max(0, cellBounds.Top), Math.Max(0, cellBounds.Width - indent),  Math.Max(0, cellBounds.Height));
        }

        protected virtual Rect Nudge(Rect cellBounds)
        {
            // Insets the rect by 1.5 on the left and 0.5 on the top, and shrinks it by 5 in width
            // and 3 in height. These match the offsets used by SetSizeOverCell.
            return new Rect(
                Math.Max(0, cellBounds.Left + 1.5),
                Math.Max(0, cellBounds.Top + 0.5),
                Math.Max(0, cellBounds.Width - 5.0),
                Math.Max(0, cellBounds.Height - 3.0));
        }

        protected void SetSizeOverCell(FrameworkElement control)
        {
            // Width follows the visible bounds, but height follows the full cell bounds.
            control.Width = this.Cell.VisibleBounds.Width - 5.0;
            control.Height = this.Cell.Bounds.Height - 3.0;
        }

        private void SetMatchingScaleTransform()
        {
            this.Table.CalculateScale(out var horizontalScale, out var verticalScale);
            this.LayoutTransform = new System.Windows.Media.ScaleTransform(horizontalScale, verticalScale);
        }

        /// <summary>
        /// Cancels popup editing.
        /// </summary>
        public virtual void Cancel()
        {
            this.IsOpen = false;
        }

        bool ICellPopup.IsOpen
        {
            get
            {
                return base.IsOpen;
            }

            set
            {
                base.IsOpen = value;
            }
        }

        event EventHandler ICellPopup.Closed
        {
            add
            {
                base.Closed += value;
            }

            remove
            {
                base.Closed -= value;
            }
        }
    }
}
