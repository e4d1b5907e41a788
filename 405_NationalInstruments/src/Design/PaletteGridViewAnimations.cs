using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Animation;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (351's and 381's docked unplaced-items palette control opens and closes its sub palette through them): the
    // animation of a palette grid view that opens from an anchor of its container, and the adorner that shows a sub palette.

    /// <summary>
    /// What a palette grid view's open or close animation works on.
    /// </summary>
    public interface IPaletteGridViewAnimationContext
    {
        /// <summary>Gets the element that holds the palette (its space bounds the palette's size).</summary>
        FrameworkElement Container { get; }

        /// <summary>Gets the palette that opens or closes.</summary>
        FrameworkElement Palette { get; }

        /// <summary>Gets the nesting level of the palette (0 for a palette opened from its container).</summary>
        int Level { get; }

        /// <summary>Gets the point of the container the palette opens from.</summary>
        Point Anchor { get; }
    }

    /// <summary>
    /// Makes the animations and animation contexts of palette grid views.
    /// </summary>
    public static class PaletteGridViewAnimationHelpers
    {
        /// <summary>
        /// Makes the animation that fades an element out (<paramref name="hide"/>) or in; the caller sets its duration and begins it.
        /// </summary>
        /// <param name="element">The element shown or hidden.</param>
        /// <param name="hide">True for the fade out, false for the fade in.</param>
        /// <returns>The storyboard and its opacity animation.</returns>
        public static Tuple<Storyboard, DoubleAnimation> CreateVisibilityAnimation(FrameworkElement element, bool hide)
        {
            var animation = new DoubleAnimation { To = hide ? 0.0 : 1.0, Duration = TimeSpan.FromMilliseconds(200) };
            Storyboard.SetTarget(animation, element);
            Storyboard.SetTargetProperty(animation, new PropertyPath(UIElement.OpacityProperty));
            var storyboard = new Storyboard();
            storyboard.Children.Add(animation);
            return Tuple.Create(storyboard, animation);
        }

        /// <summary>
        /// Brings an element's layout up to date, so the sizes an animation context reads are current.
        /// </summary>
        /// <param name="element">The element.</param>
        public static void UpdateFrameworkElement(FrameworkElement element)
        {
            element?.UpdateLayout();
        }

        /// <summary>
        /// Makes the context of a sub palette opening from a point of its container.
        /// </summary>
        /// <param name="container">The element that holds the palette.</param>
        /// <param name="palette">The palette.</param>
        /// <param name="level">The nesting level of the palette.</param>
        /// <param name="anchor">The point of the container the palette opens from.</param>
        /// <returns>The context.</returns>
        public static IPaletteGridViewAnimationContext CreateSubPaletteAnimationContext(FrameworkElement container, FrameworkElement palette, int level, Point anchor)
        {
            return new PaletteGridViewAnimationContext(container, palette, level, anchor);
        }

        /// <summary>
        /// Works out the size an opened palette takes: the size its content wants, within the container's height below the anchor.
        /// </summary>
        /// <param name="context">The animation context.</param>
        /// <param name="width">The width, or 0 when the palette wants none.</param>
        /// <param name="height">The height, or 0 when the palette wants none.</param>
        public static void CalculateDimensions(IPaletteGridViewAnimationContext context, out double width, out double height)
        {
            width = 0;
            height = 0;
            var palette = context?.Palette;
            if (palette == null)
            {
                return;
            }
            palette.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            width = palette.DesiredSize.Width;
            height = palette.DesiredSize.Height;
            var container = context.Container;
            if (container != null && container.ActualHeight > 0)
            {
                height = Math.Min(height, Math.Max(0, container.ActualHeight - context.Anchor.Y));
            }
        }

        private sealed class PaletteGridViewAnimationContext : IPaletteGridViewAnimationContext
        {
            public PaletteGridViewAnimationContext(FrameworkElement container, FrameworkElement palette, int level, Point anchor)
            {
                Container = container;
                Palette = palette;
                Level = level;
                Anchor = anchor;
            }

            public FrameworkElement Container { get; }

            public FrameworkElement Palette { get; }

            public int Level { get; }

            public Point Anchor { get; }
        }
    }

    /// <summary>
    /// Opens and closes palette grid views: the palette grows to its size from nothing, or shrinks back to nothing.
    /// </summary>
    public class PaletteGridViewAnimations
    {
        private Task _running = Task.CompletedTask;

        /// <summary>Gets or sets how long an opening or closing takes.</summary>
        public TimeSpan Duration { get; set; } = TimeSpan.FromMilliseconds(150);

        /// <summary>
        /// Opens (<paramref name="show"/>) or closes the palette of a context.
        /// </summary>
        /// <param name="context">The animation context.</param>
        /// <param name="show">True to open the palette, false to close it.</param>
        /// <returns>A task that completes when the palette is open or closed.</returns>
        public Task AnimateAsync(IPaletteGridViewAnimationContext context, bool show)
        {
            var palette = context?.Palette;
            if (palette == null)
            {
                return Task.CompletedTask;
            }
            double width;
            double height;
            PaletteGridViewAnimationHelpers.CalculateDimensions(context, out width, out height);
            var completion = new TaskCompletionSource<bool>();
            var widthAnimation = new DoubleAnimation(show ? 0 : width, show ? width : 0, Duration);
            var heightAnimation = new DoubleAnimation(show ? 0 : height, show ? height : 0, Duration);
            heightAnimation.Completed += (sender, e) =>
            {
                // The palette keeps its final size, not the animation's hold on it.
                palette.BeginAnimation(FrameworkElement.WidthProperty, null);
                palette.BeginAnimation(FrameworkElement.HeightProperty, null);
                palette.Width = show ? width : 0;
                palette.Height = show ? height : 0;
                completion.TrySetResult(true);
            };
            palette.BeginAnimation(FrameworkElement.WidthProperty, widthAnimation);
            palette.BeginAnimation(FrameworkElement.HeightProperty, heightAnimation);
            _running = Task.WhenAll(_running, completion.Task);
            return completion.Task;
        }

        /// <summary>
        /// Waits for the openings and closings begun to complete.
        /// </summary>
        /// <returns>A task that completes when they have.</returns>
        public Task WaitForAnimationsToCompleteAsync()
        {
            return _running;
        }
    }

    /// <summary>
    /// The adorner that shows a sub palette beside the element it opened from.
    /// </summary>
    public class SubPaletteAdorner : ContentAdorner
    {
        private readonly Func<Point> _position;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubPaletteAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The element the sub palette opens from.</param>
        /// <param name="subPalette">The sub palette shown.</param>
        /// <param name="position">Gives the point of the adorned element where the sub palette's top left corner goes.</param>
        public SubPaletteAdorner(UIElement adornedElement, FrameworkElement subPalette, Func<Point> position)
            : base(adornedElement, subPalette)
        {
            _position = position;
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            var position = _position();
            Position = new SMPoint((float)position.X, (float)position.Y);
            return base.MeasureOverride(constraint);
        }
    }
}
