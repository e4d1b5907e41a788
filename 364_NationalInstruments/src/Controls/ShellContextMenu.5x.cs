/*
 * Keeps a context menu and a companion Visual shown above it on screen by shifting the menu's
 * offsets up by the Visual's height. When the menu opens at the mouse point, UpdateMenuPosition
 * turns that placement into a Relative placement with the mouse position as its offsets. Each
 * write to an offset then runs OnOffsetChanged, which subtracts the Visual's height, scaled
 * through the placement target's transform and limited by the space above the point on its screen.
 * The two updating flags stop these callbacks from acting on the menu's own writes. Item and
 * command calls are passed to the ContextMenu's Items collection and to a PopupMenuManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Controls
{
    /// <summary>
    ///     Context menu class to be used when the popup needs to take into account the relative size and position of the
    ///     visual component - in which case a <see cref="Popup" /> replacement is needed to remain on screen.
    /// </summary>
    public class ShellContextMenu : ContextMenu, ICommandSourceParent, ICommandSourceEx
    {
        #region Properties

        /// <summary>
        ///     The <see cref="FrameworkElement" /> that is being show in a popup above the context menu.
        /// </summary>
        public static readonly DependencyProperty VisualProperty = DependencyProperty.Register("Visual",
            typeof(FrameworkElement), typeof(ShellContextMenu),
            new PropertyMetadata(null, OnVisualChanged));

        /// <summary>
        /// Each flag is true only while this class writes the matching offset itself, so the change
        /// callback that write raises returns without shifting the offset a second time.
        /// </summary>
        private bool _updatingVerticalOffset;
        private bool _updatingHorizontalOffset;

        /// <summary>
        /// Hooks placement and placement-target changes to repositioning, and routes both offset
        /// properties to one callback, with a flag telling it which axis changed.
        /// </summary>
        static ShellContextMenu()
        {
            PlacementProperty.OverrideMetadata(typeof(ShellContextMenu),
                new FrameworkPropertyMetadata(OnPlacementOrPlacementTargetChanged));
            PlacementTargetProperty.OverrideMetadata(typeof(ShellContextMenu),
                new FrameworkPropertyMetadata(OnPlacementOrPlacementTargetChanged));
            VerticalOffsetProperty.OverrideMetadata(typeof(ShellContextMenu),
                new FrameworkPropertyMetadata((d, e) => OnOffsetChanged(d, e, true)));
            HorizontalOffsetProperty.OverrideMetadata(typeof(ShellContextMenu),
                new FrameworkPropertyMetadata((d, e) => OnOffsetChanged(d, e, false)));
        }

        private static void OnVisualChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var shellContextMenu = (ShellContextMenu)d;
            var element = (FrameworkElement)e.OldValue;
            var newElement = (FrameworkElement)e.NewValue;
            var oldHeight = element?.Height ?? 0;
            var newHeight = newElement?.Height ?? 0;
            // Moves the menu by the change in height so the new Visual still ends at the menu's
            // top: old height 40, new height 100, offset 200 gives 140. The flag keeps
            // OnOffsetChanged from subtracting the height again.
            shellContextMenu._updatingVerticalOffset = true;
            shellContextMenu.VerticalOffset = shellContextMenu.VerticalOffset + oldHeight - newHeight;
            shellContextMenu._updatingVerticalOffset = false;
        }

        /// <summary>
        ///     The <see cref="FrameworkElement" /> that is being show in a popup above the context menu.
        /// </summary>
        // PRQA S 3060 1
        public FrameworkElement Visual
        {
            get => GetValue(VisualProperty) as FrameworkElement;
            set => SetValue(VisualProperty, value);
        }

        private static void OnOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e, bool vertical)
        {
            var shellContextMenu = (ShellContextMenu)d;
            var offset = (double)e.NewValue;

            // Avoid recursive calls when we modify VerticalOffset / HorizontalOffset within the CoerceValueCallback
            if (shellContextMenu._updatingVerticalOffset && vertical)
            {
                return;
            }

            if (shellContextMenu._updatingHorizontalOffset && !vertical)
            {
                return;
            }

            // Without a Visual there is nothing to make room for, so the offset is left as
            // written.
            if (shellContextMenu.Visual == null)
            {
                return;
            }

            // Find the real distance to the root visual
            var visual =
                (FrameworkElement)
                VisualTreeWalker.GetRootVisual((PlatformVisual)shellContextMenu.PlacementTarget);
            var matrix = shellContextMenu.PlacementTarget.TransformToVisual(visual) as MatrixTransform;
            var scale = 1.0;
            var largestVectorFactor = 1.0;
            if (matrix != null)
            {
                // Scale is the length of the transform's first column, and the factor is its
                // cosine or sine part for this axis. With no rotation and a scale of 2 (M11 = 2,
                // M12 = 0), scale is 2, the vertical factor is 1 and the horizontal factor is 0.
                var a = matrix.Matrix.M11;
                var b = matrix.Matrix.M12;
                scale = Math.Sqrt(a * a + b * b);
                largestVectorFactor = vertical ? a / scale : b / scale;
                // A zero factor means this axis takes no share of the shift, so a horizontal
                // change under an unrotated transform returns here unchanged.
                if (largestVectorFactor == 0)
                {
                    return;
                }
            }

            // Find out how tall the visual is
            var height = shellContextMenu.Visual.Height;

            // If minimum ADJUSTED comes before the visual height, we need to modify the 'height'
            var mousePoint = shellContextMenu.PlacementTarget.PointToScreen(new Point(
                shellContextMenu.HorizontalOffset, shellContextMenu.VerticalOffset));
            var menuMsucScreen = PlatformScreen.ScreenFromPoint((SMPoint)mousePoint,
                PlatformMonitorDefaultBehavior.DefaultToNearest);
            var dpiScale = menuMsucScreen.DpiScale;
            var minimumForHeight = height;
            if (menuMsucScreen != null)
            {
                // Space above the point in device-independent units: a screen Y of 300, a screen
                // top of 0 and a DPI scale of 1.5 give 200.
                minimumForHeight = (mousePoint.Y - menuMsucScreen.Bounds.Top) / dpiScale;
            }

            // Limits the shift to that space so the menu is not pushed off the top of the screen:
            // a Visual 250 tall with 200 of space shifts by 200.
            if (minimumForHeight < height)
            {
                height = minimumForHeight;
            }

            if (vertical)
            {
                // Writes offset minus height / scale * factor under the flag: offset 500, height
                // 200, scale 1 and factor 1 give 300.
                shellContextMenu._updatingVerticalOffset = true;
                shellContextMenu.VerticalOffset = shellContextMenu.Visual != null
                    ? offset - height / scale * largestVectorFactor
                    : offset;
                shellContextMenu._updatingVerticalOffset = false;
            }
            else
            {
                shellContextMenu._updatingHorizontalOffset = true;
                shellContextMenu.HorizontalOffset = shellContextMenu.Visual != null
                    ? offset - height / scale * largestVectorFactor
                    : offset;
                shellContextMenu._updatingHorizontalOffset = false;
            }
        }

        private static void OnPlacementOrPlacementTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpdateMenuPosition(((ShellContextMenu)d));
        }

        // Manually convert MousePoint placement to a Relative one since Relative seems to work for top-left adjustment
        private static void UpdateMenuPosition(ShellContextMenu menu)
        {
            // Works only for MousePoint placement with both a Visual and a target. The horizontal
            // offset is written first, so the vertical adjustment reads the updated horizontal
            // offset. Switching to Relative raises this callback again, but the MousePoint check
            // then fails, so it does not run a second time.
            if ((menu.Visual != null) && (menu.Placement == PlacementMode.MousePoint) &&
                (menu.PlacementTarget != null))
            {
                var position = PlatformMouse.GetPosition((PlatformVisual)menu.PlacementTarget);
                menu.HorizontalOffset = position.X;
                menu.VerticalOffset = position.Y;
                menu.Placement = PlacementMode.Relative;
            }
        }

        #endregion

        #region ICommandSourceParent

        /// <inheritdoc />
        public void AddItem(ICommandSourceEx item)
        {
            // The ICommandSourceEx item itself goes into Items, which is why the explicit Items
            // property can cast every entry back.
            Items.Add(item);
        }

        /// <inheritdoc />
        public void InsertItem(ICommandSourceEx item, int insertIndex)
        {
            Items.Insert(insertIndex, item);
        }

        /// <inheritdoc />
        public void RemoveItem(ICommandSourceEx item)
        {
            Items.Remove(item);
        }

        /// <inheritdoc cref="ICommandSourceEx" />
        public string Label => Command != null ? ((ICommandEx)Command).LabelTitle : string.Empty;


        /// <inheritdoc />
        IEnumerable<ICommandSourceEx> ICommandSourceParent.Items => Items.Cast<ICommandSourceEx>();

        #endregion

        #region ICommandSourceEx

        /// <inheritdoc />
        public ICommand Command { get; set; }

        /// <inheritdoc />
        public object CommandParameter { get; set; }

        /// <inheritdoc />
        public IInputElement CommandTarget { get; set; }

        #endregion

        /// <inheritdoc />
        public void AddCommands(PlatformVisual source, IViewModel viewModel, IEnumerable<ICommandEx> commands)
        {
            // A new PopupMenuManager is built for this menu, the source and a single view model,
            // and it is given the commands to add.
            var popupMenuManager = new PopupMenuManager(this, source, new[] { viewModel });
            popupMenuManager.AddCommands(commands);
        }
    }
}
