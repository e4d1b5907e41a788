using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (351's property node, register event callback and unbundle/bundle controls derive from it; 351's property
    // node visitor and context help hit-test it; 212's icon screen capture finds it in an editor): the list view of a node,
    // a header over one row a terminal, each row drawn at its terminal's hotspot, with the terminal under the mouse
    // highlighted and a click on a row handled by the derived view.

    /// <summary>
    /// The view model of a terminal that a node's list view shows as a row.
    /// </summary>
    public interface IListViewTerminalViewModel
    {
        /// <summary>Gets the commands that switch what the terminal stands for (offered in the row's drop-down).</summary>
        IEnumerable<ICommandEx> SwitchCommands { get; }
    }

    public partial class NodeTerminalViewModel : IListViewTerminalViewModel
    {
        /// <summary>Gets the commands that switch what the terminal stands for: none by default.</summary>
        public virtual IEnumerable<ICommandEx> SwitchCommands => Enumerable.Empty<ICommandEx>();
    }

    /// <summary>
    /// The list view of a node: a header with the node's image over a row for each of its terminals.
    /// </summary>
    public class NodeListViewControl : DiagramControl
    {
        /// <summary>Identifies the <see cref="ImageSource"/> dependency property.</summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register(
            nameof(ImageSource), typeof(ImageSource), typeof(NodeListViewControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>Identifies the <see cref="IsDropDownOpen"/> dependency property.</summary>
        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register(
            nameof(IsDropDownOpen), typeof(bool), typeof(NodeListViewControl), new FrameworkPropertyMetadata(false));

        private IListViewTerminalViewModel _mouseOverTerminal;

        /// <summary>Initializes a new instance of the <see cref="NodeListViewControl"/> class.</summary>
        public NodeListViewControl()
        {
            MouseMove += (sender, e) => ProcessMouseMove(new UIPosition(this, e));
            MouseLeave += (sender, e) => MouseOverTerminal = null;
            PreviewMouseLeftButtonDown += (sender, e) => e.Handled = ProcessMouseLeftButtonDown(new UIPosition(this, e));
        }

        /// <summary>Gets or sets the image shown in the header.</summary>
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        /// <summary>Gets or sets whether a drop-down of the list view is open.</summary>
        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>Gets or sets whether the user may change which terminal a row stands for.</summary>
        public bool CanChangeMatchedTerminals { get; set; } = true;

        /// <summary>Gets or sets whether the user may reorder the rows.</summary>
        public bool CanReorderChunks { get; set; } = true;

        /// <summary>Gets or sets the terminal whose row the mouse is over (highlighted), or null.</summary>
        public IListViewTerminalViewModel MouseOverTerminal
        {
            get
            {
                return _mouseOverTerminal;
            }

            set
            {
                if (_mouseOverTerminal != value)
                {
                    _mouseOverTerminal = value;
                    InvalidateVisual();
                }
            }
        }

        /// <summary>Gets or sets the terminal whose row was last clicked, or null.</summary>
        public IListViewTerminalViewModel MouseClickTerminal { get; set; }

        /// <summary>Gets the width of the view's border.</summary>
        public double BorderSize => 1;

        /// <summary>Gets the brush of the border and of the lines between the header and the rows.</summary>
        public PlatformBrush DividerBrush => PlatformBrushes.NIHighlightBrush;

        /// <summary>Gets the horizontal place of the rows' handles (their text starts past it).</summary>
        protected virtual double HandleXPosition => BorderSize + 4;

        /// <summary>Gets the part of the header its content (the image) is drawn in: the header band above the first row.</summary>
        protected virtual Rect HeaderContentRect => new Rect(HandleXPosition, 0, Math.Max(ActualWidth - (2 * HandleXPosition), 0), FirstRowTop);

        /// <summary>Gets whether the row of a terminal under the mouse is highlighted also where the terminal stands in a
        /// group of rows: false by default.</summary>
        protected virtual bool CanHighlightTerminalInChunk => false;

        /// <summary>Gets the terminals shown as rows, in order, with their view models.</summary>
        protected IEnumerable<Tuple<NodeTerminal, IListViewTerminalViewModel>> Rows
        {
            get
            {
                var viewModel = ViewModel as ElementViewModel;
                var node = viewModel?.Model as Node;
                if (node == null)
                {
                    return Enumerable.Empty<Tuple<NodeTerminal, IListViewTerminalViewModel>>();
                }
                return node.Components.OfType<NodeTerminal>()
                    .OrderBy(terminal => terminal.Hotspot.Y)
                    .Select(terminal => Tuple.Create(terminal, viewModel.EditControl?.TryGetViewModelForModel(terminal) as IListViewTerminalViewModel))
                    .ToList();
            }
        }

        private double FirstRowTop => Rows.Select(row => (double)RowRect(row.Item1).Top).DefaultIfEmpty(ActualHeight).Min();

        /// <summary>
        /// Returns the view model of the terminal whose row is at a position, or null.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>The terminal's view model, or null.</returns>
        public IListViewTerminalViewModel HitTestTerminal(UIPosition position)
        {
            if (position == UIPosition.InvalidPosition)
            {
                return null;
            }
            var point = position.GetPosition(new PlatformVisual(this));
            return Rows.FirstOrDefault(row => RowRect(row.Item1).Contains(point))?.Item2;
        }

        /// <summary>Handles a mouse move: the row under the mouse is highlighted.</summary>
        /// <param name="position">The mouse position.</param>
        protected virtual void ProcessMouseMove(UIPosition position)
        {
            MouseOverTerminal = HitTestTerminal(position);
        }

        /// <summary>Handles a press of the left button; nothing by default.</summary>
        /// <param name="position">The mouse position.</param>
        /// <returns>Whether the press was handled.</returns>
        protected virtual bool ProcessMouseLeftButtonDown(UIPosition position)
        {
            return false;
        }

        /// <summary>Opens a menu of commands under the view (a row's switch commands).</summary>
        /// <param name="commands">The commands.</param>
        protected void CreatePopupForCommands(IEnumerable<ICommandEx> commands)
        {
            var menu = new ContextMenu { PlacementTarget = this, Placement = PlacementMode.MousePoint };
            foreach (var command in commands)
            {
                menu.Items.Add(new MenuItem { Header = command.LabelTitle, Command = command, CommandTarget = this });
            }
            if (menu.Items.Count > 0)
            {
                menu.Closed += (sender, e) => IsDropDownOpen = false;
                IsDropDownOpen = true;
                menu.IsOpen = true;
            }
        }

        /// <summary>Returns the width the header's content wants: its image's at the header's height, with the handles.</summary>
        /// <returns>The width.</returns>
        protected virtual double MeasureHeaderWidth()
        {
            var image = ImageSource;
            if (image == null)
            {
                return 2 * HandleXPosition;
            }
            var size = SizeToConstraintMaintainAspectRatio(new Size(image.Width, image.Height), new Size(double.PositiveInfinity, Math.Max(HeaderContentRect.Height - 4, 0)));
            return size.Width + (2 * HandleXPosition);
        }

        /// <summary>Draws the header: its content in <see cref="HeaderContentRect"/>.</summary>
        /// <param name="drawingContext">The drawing context.</param>
        protected virtual void RenderHeader(DrawingContext drawingContext)
        {
            RenderHeaderContent(drawingContext, HeaderContentRect);
        }

        /// <summary>Draws the header's content: the image, centred and fitted to the rectangle's height.</summary>
        /// <param name="drawingContext">The drawing context.</param>
        /// <param name="contentRect">Where the content goes.</param>
        protected virtual void RenderHeaderContent(DrawingContext drawingContext, Rect contentRect)
        {
            var image = ImageSource;
            if (image == null || contentRect.Height <= 4)
            {
                return;
            }
            var size = SizeToConstraintMaintainAspectRatio(new Size(image.Width, image.Height), new Size(contentRect.Width, contentRect.Height - 4));
            drawingContext.DrawImage(image, new Rect(
                contentRect.Left + ((contentRect.Width - size.Width) / 2), contentRect.Top + ((contentRect.Height - size.Height) / 2), size.Width, size.Height));
        }

        /// <summary>Draws the glyph of the highlighted row; nothing by default.</summary>
        /// <param name="highlightTerminal">The terminal of the row.</param>
        /// <param name="invertColors">Whether the row is drawn in inverted colors.</param>
        /// <param name="drawingContext">The drawing context.</param>
        /// <param name="highlightRect">The row's rectangle.</param>
        protected virtual void DrawMouseOverGlyph(IListViewTerminalViewModel highlightTerminal, bool invertColors, DrawingContext drawingContext, SMRect highlightRect)
        {
        }

        /// <summary>Returns the drop-down arrow drawn at the right of a row.</summary>
        /// <param name="invertColors">Whether the arrow is drawn in inverted colors.</param>
        /// <returns>The arrow's render data.</returns>
        protected NineGridData GetDropDownArrow(bool invertColors)
        {
            return new ArrowRenderData(invertColors ? PlatformBrushes.White : PlatformBrushes.Text)
            {
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0, 0, 4, 0)
            };
        }

        /// <summary>Returns how a row's text is aligned: toward the side its terminal stands on.</summary>
        /// <param name="drawLeft">Whether the terminal stands on the left (an input).</param>
        /// <returns>The alignment.</returns>
        protected virtual TextAlignment GetTerminalTextAlignment(bool drawLeft)
        {
            return drawLeft ? TextAlignment.Left : TextAlignment.Right;
        }

        /// <summary>Draws a text in a rectangle, cut to its width.</summary>
        /// <param name="drawingContext">The drawing context.</param>
        /// <param name="text">The text.</param>
        /// <param name="rect">The rectangle.</param>
        /// <param name="fontFamily">The font.</param>
        /// <param name="alignment">The alignment in the rectangle.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="weight">The font weight.</param>
        protected void DrawText(DrawingContext drawingContext, string text, Rect rect, FontFamily fontFamily, TextAlignment alignment, PlatformBrush brush, FontWeight weight)
        {
            if (string.IsNullOrEmpty(text) || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            var formatted = new FormattedText(text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                new Typeface(fontFamily, FontStyles.Normal, weight, FontStretches.Normal), 11, brush)
            {
                MaxTextWidth = rect.Width,
                MaxLineCount = 1,
                Trimming = TextTrimming.CharacterEllipsis,
                TextAlignment = alignment
            };
            drawingContext.DrawText(formatted, new Point(rect.Left, rect.Top + Math.Max((rect.Height - formatted.Height) / 2, 0)));
        }

        /// <summary>Returns the largest size of an aspect ratio that fits a constraint.</summary>
        /// <param name="size">The size whose aspect ratio is kept.</param>
        /// <param name="constraint">The constraint (infinite for none in a direction).</param>
        /// <returns>The size.</returns>
        protected static Size SizeToConstraintMaintainAspectRatio(Size size, Size constraint)
        {
            if (size.Width <= 0 || size.Height <= 0)
            {
                return new Size();
            }
            var scale = Math.Min(constraint.Width / size.Width, constraint.Height / size.Height);
            if (double.IsInfinity(scale))
            {
                return size;
            }
            return new Size(size.Width * scale, size.Height * scale);
        }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            var bounds = new Rect(RenderSize);
            drawingContext.DrawRectangle(PlatformBrushes.White, new Pen(DividerBrush, BorderSize), bounds);
            RenderHeader(drawingContext);
            var fontFamily = new FontFamily(StockDiagramGeometries.DiagramFontFamilyName);
            foreach (var row in Rows)
            {
                var rect = (Rect)RowRect(row.Item1);
                var drawLeft = row.Item1.Direction == Direction.Input;
                var highlighted = row.Item2 != null && row.Item2 == MouseOverTerminal;
                if (highlighted)
                {
                    drawingContext.DrawRectangle(DividerBrush, null, rect);
                    DrawMouseOverGlyph(row.Item2, true, drawingContext, RowRect(row.Item1));
                }
                var textRect = new Rect(rect.Left + HandleXPosition, rect.Top, Math.Max(rect.Width - (2 * HandleXPosition), 0), rect.Height);
                DrawText(drawingContext, row.Item1.Documentation?.InstanceName, textRect, fontFamily, GetTerminalTextAlignment(drawLeft),
                    highlighted ? PlatformBrushes.White : PlatformBrushes.Text, FontWeights.Normal);
            }
        }

        private SMRect RowRect(NodeTerminal terminal)
        {
            var top = terminal.Hotspot.Y - TerminalHotspots.LargeTerminalHotspotOffset;
            return new SMRect(BorderSize, top, Math.Max(ActualWidth - (2 * BorderSize), 0), TerminalHotspots.LargeTerminalSize);
        }

        /// <summary>The small drop-down arrow of a row: a triangle pointing down.</summary>
        private sealed class ArrowRenderData : NineGridData
        {
            private readonly PlatformBrush _brush;

            public ArrowRenderData(PlatformBrush brush)
            {
                _brush = brush;
                Width = 7;
                Height = 4;
            }

            public override void Render(PlatformVisual forWho, DrawingContext drawingContext, SMSize renderSize)
            {
                var rect = ComputeArrangeRect(forWho, new SMRect(0, 0, renderSize.Width, renderSize.Height));
                var geometry = new StreamGeometry();
                using (var context = geometry.Open())
                {
                    context.BeginFigure(new Point(rect.Left, rect.Top), true, true);
                    context.LineTo(new Point(rect.Right, rect.Top), false, false);
                    context.LineTo(new Point(rect.Left + (rect.Width / 2), rect.Bottom), false, false);
                }
                drawingContext.DrawGeometry(_brush, null, geometry);
            }
        }
    }
}
