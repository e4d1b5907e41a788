using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NationalInstruments.SourceModel.Designer
{
/// <summary>
/// Renders the gridlines behind the edit canvas
/// </summary>
/// <remarks>
/// Rules:
///   -without an explicit gridline spacing, grid lines are twice the spacing of the snapping.
///   -always have 0,0 aligned, even if it's offscreen
///
/// The lines are only rebuilt when the size or the offset of the edit panel changes.
/// </remarks>
public class GridCanvas : Panel
{
    // custom Panel
    List<Line> _lines;
    Size _lastSize;
    Point _lastOffset;
    bool _initialized;
    OffsetCanvas _hookedPanel;

    /// <summary>
    /// Subscription happens once, and only after a designer is found. Until then, every arrange
    /// pass tries again.
    /// </summary>
    private void Initialize()
    {
        if (!_initialized)
        {
            DesignerEditControl designer = DesignerEditControl.GetDesigner(this);
            if (designer != null)
            {
                _initialized = true;
                designer.EditPanelChanged += EditPanelChanged;
                // Called directly so the current edit panel is hooked without waiting for it to
                // change.
                EditPanelChanged(designer, null);
            }
        }
    }

    /// <summary>
    /// Only an OffsetCanvas is hooked. For any other edit panel, ArrangeOverride uses a zero
    /// offset.
    /// </summary>
    void EditPanelChanged(object sender, EventArgs e)
    {
        DesignerEditControl designer = (DesignerEditControl)sender;
        OffsetCanvas panel = designer.EditPanel as OffsetCanvas;
        if (_hookedPanel != null)
        {
            _hookedPanel.OffsetChanged -= OffsetChanged;
        }
        _hookedPanel = panel;
        if(panel != null)
        {
            panel.OffsetChanged += OffsetChanged;
        }
    }

    void OffsetChanged(object sender, OffsetChangedEventsArgs e)
    {
        // Re-arranging is enough, because ArrangeOverride compares the new offset with _lastOffset
        // and rebuilds the lines.
        InvalidateArrange();
    }


    #region Overridden base methods
    /// <summary>
    /// Arranges child elements within a System.Windows.Controls.Panel.
    /// </summary>
    /// <param name="finalSize">The final System.Windows.Size that is used to arrange child elements.</param>
    /// <returns>An System.Windows.Size that represents the 
    /// size that the panel should use to arrange its child elements.</returns>
    protected override Size ArrangeOverride(Size finalSize)
    {
        Initialize();

        Point translate = new Point();
        
        DesignerEditControl designer = DesignerEditControl.GetDesigner(this);
        OffsetCanvas _panel = (designer != null ? designer.EditPanel as OffsetCanvas : null);
        if (_panel != null)
        {
            translate = _panel.Offset;
        }

        //only render if absolutely neccisary. otherwise, we'll get flickering
        if (finalSize.Width != _lastSize.Width || finalSize.Height != _lastSize.Height
            || translate != _lastOffset)
        {
            // This records what was drawn, so an arrange pass with the same size and offset adds
            // no lines.
            _lastSize.Width = finalSize.Width;
            _lastSize.Height = finalSize.Height;
            _lastOffset = translate;
            
            // Only lines this panel created are removed. Other children stay.
            if (_lines != null)
            {
                foreach (Line line in _lines)
                {
                    Children.Remove(line);
                }
                _lines = null;
            }
            _lines = new List<Line>();

            // note that we double the snap spacing for gridlines, so the lowest setting is 28 pixels this way.

            Size gridSpacing = new Size(28, 28);
            Size snapSpacing;
            Point origin = new Point(0, 0);

            if (designer != null)
            {
                if (designer.EditPanel != null)
                {
                    snapSpacing = DesignerSurfaceProperties.GetSnapToGridSize(designer.EditPanel);
                    gridSpacing = DesignerSurfaceProperties.GetGridlineSpacing(designer.EditPanel);

                    // If either gridline dimension is zero, both come from the snap spacing, with
                    // 14 used for any zero dimension, and are then doubled. For example, snap 10x0
                    // gives 20x28.
                    if (gridSpacing.Width == 0 || gridSpacing.Height == 0)
                    {
                        gridSpacing = snapSpacing;

                        if (gridSpacing.Width == 0)
                        {
                            gridSpacing.Width = 14;
                        }
                        if (gridSpacing.Height == 0)
                        {
                            gridSpacing.Height = 14;
                        }

                        gridSpacing.Width *= 2;
                        gridSpacing.Height *= 2;
                    }
                }

                // The offset is moved by whole spacings into [-spacing, 0], so the first line sits
                // at or before the edge and the lines stay aligned to the offset. For example,
                // offset 65 with spacing 28 gives 37, 9, -19, so lines fall at -19, 9, 37 and so
                // on. Without a designer, the origin stays at 0,0 and the spacing stays at 28.
                origin = translate;
                while (origin.X > 0)
                {
                    origin.X -= gridSpacing.Width;
                }
                while (origin.Y > 0)
                {
                    origin.Y -= gridSpacing.Height;
                }

                while (origin.X < -gridSpacing.Width)
                {
                    origin.X += gridSpacing.Width;
                }
                while (origin.Y < -gridSpacing.Height)
                {
                    origin.Y += gridSpacing.Height;
                }
            }

            // These are the vertical lines, spanning the full height.
            for (double x = origin.X; x < finalSize.Width; x += gridSpacing.Width)
            {
                var line = new Line();
                line.Stroke = new SolidColorBrush(Colors.LightGray);
                line.StrokeThickness = .8;
                line.X1 = x;
                line.X2 = x;
                line.Y1 = 0;
                line.Y2 = finalSize.Height;
                Children.Add(line);
                _lines.Add(line);
            }

            // These are the horizontal lines, spanning the full width.
            for (double y = origin.Y; y < finalSize.Height; y += gridSpacing.Height)
            {
                var line = new Line();
                line.Stroke = new SolidColorBrush(Colors.LightGray);
                line.Y1 = y;
                line.Y2 = y;
                line.X1 = 0;
                line.X2 = finalSize.Width;
                Children.Add(line);
                _lines.Add(line);
            }
        }

        //return the size we're given
        return base.ArrangeOverride(finalSize);
    }
    #endregion
}
}
