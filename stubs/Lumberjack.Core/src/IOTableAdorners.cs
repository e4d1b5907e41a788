// Stand-in for the data-logging program's core: the I/O table's cell adorners as the DAQmx provider (371) adds
// them (its TEDS scan button), written from its calls only: the providers the table asks for its adorners, the base of a
// button drawn in a row's details column (shown on the hovered row, clicked with the mouse, acting on the selected rows'
// channels) and the image it draws. The table view that hosts the adorners is the host's (absent here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// Gives the adorners of the I/O table's cells (exported by the providers); <paramref name="lastColumnName"/> is the
    /// table's last column, where row buttons stand.
    /// </summary>
    public interface IIOTableCellAdornerProvider
    {
        IEnumerable<CellAdorner> CreateCellAdorners(IScalableConfigurationTable table, UIElement adornedElement, string lastColumnName);
    }

    /// <summary>
    /// An image of a cell adorner: a resource of the adorner's assembly at a path relative to its root, loaded when first drawn.
    /// </summary>
    public sealed class AdornerImageSource
    {
        private readonly Uri _uri;
        private ImageSource _image;

        public AdornerImageSource(CellAdorner adorner, string relativePath)
        {
            _uri = new Uri("pack://application:,,,/" + adorner.GetType().Assembly.GetName().Name + ";component/" + relativePath, UriKind.Absolute);
        }

        public ImageSource Image => _image ?? (_image = new BitmapImage(_uri));
    }

    /// <summary>
    /// A button at the right end of a row's details column: drawn on the hovered row (highlighted while toggled), at its
    /// place among the column's buttons; a click on it acts on the selected rows when the button allows it.
    /// </summary>
    public abstract class DetailsColumnButtonBaseAdorner : CellAdorner
    {
        private const double ButtonSize = 16;

        protected DetailsColumnButtonBaseAdorner(IScalableConfigurationTable table, UIElement adornedElement, string columnName = "Details")
            : base(table, adornedElement)
        {
            ColumnName = columnName;
        }

        /// <summary>The column the button stands in.</summary>
        public string ColumnName { get; }

        /// <summary>The button's place in the column, counted from its right end (1 is the rightmost).</summary>
        public int ButtonLocation { get; protected set; } = 1;

        /// <summary>Pixels the button is moved left of its place.</summary>
        public double PixelAdjustment { get; protected set; }

        /// <summary>Whether the button shows as pressed.</summary>
        public bool Toggled { get; protected set; }

        public abstract string Tooltip { get; }

        protected abstract AdornerImageSource ImageSource { get; }

        protected virtual bool CanClickAdorner() => true;

        protected abstract void HandleClick();

        /// <summary>Where the button is drawn on the hovered row, or empty when no row is hovered.</summary>
        protected Rect ButtonBounds
        {
            get
            {
                if (Cell == null || Cell.IsColumnHeader)
                {
                    return Rect.Empty;
                }
                var row = Cell.RowBounds(false);
                var left = row.Right - (ButtonLocation * ButtonSize) - PixelAdjustment;
                return new Rect(left, row.Top + Math.Max(0, (row.Height - ButtonSize) / 2), ButtonSize, ButtonSize);
            }
        }

        public override bool OnMouseDown()
        {
            base.OnMouseDown();
            if (!ButtonBounds.Contains(MousePoint) || !CanClickAdorner())
            {
                return false;
            }
            HandleClick();
            InvalidateVisual();
            return true;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var bounds = ButtonBounds;
            if (bounds.IsEmpty)
            {
                return;
            }
            if (Toggled)
            {
                drawingContext.DrawRectangle(SystemColors.HighlightBrush, null, bounds);
            }
            drawingContext.PushOpacity(CanClickAdorner() ? 1.0 : 0.4);
            drawingContext.DrawImage(ImageSource.Image, bounds);
            drawingContext.Pop();
        }

        /// <summary>Makes the clicked row the table's selection.</summary>
        protected void SelectClickedRow() => Cell?.SelectOnlyThisRow();

        /// <summary>The channels of the table's selected rows.</summary>
        protected IEnumerable<IIOChannel> GetSelectedChannels()
        {
            var table = Cell?.SctGroupViewModel?.SctViewModel;
            if (table == null)
            {
                return Enumerable.Empty<IIOChannel>();
            }
            return table.VisibleGroups
                .SelectMany(group => group.SelectedRowRanges.SelectMany(range => range.Indices).Select(index => ChannelOf(group, index)))
                .Where(channel => channel != null).Distinct().ToList();
        }

        /// <summary>The channel of the hovered row, or null.</summary>
        protected IIOChannel GetHoveredChannel() =>
            Cell == null || Cell.IsColumnHeader ? null : ChannelOf(Cell.SctGroupViewModel, Cell.LocalRowIndex);

        /// <summary>The channel a row of the group holds: the row, or its content, offers it.</summary>
        private static IIOChannel ChannelOf(SctGroupViewModel group, int localIndex) =>
            group != null && localIndex >= 0 && localIndex < group.Rows.Count
                ? (group.Rows[localIndex] as IQueryService)?.QueryService<IIOChannel>().FirstOrDefault()
                : null;
    }
}
