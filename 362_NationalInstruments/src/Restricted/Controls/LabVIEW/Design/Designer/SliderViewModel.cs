using System;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Controls.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// A designer friendly implementation of NumericPointer
    /// </summary>
    public class SliderViewModel : LinearNumericPointerViewModel
    {
        #region Construction
        /// <summary>
        /// Create a new instance of this class.
        /// </summary>
        /// <param name="model">The source model.</param>
        public SliderViewModel(Element model) : base(model)
        {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Gets the URI that specifies where to load the default foreground XAML.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                var orientation = ((LinearNumericPointerModel)Model).Orientation;

                return new ResourceUri(typeof(SliderViewModel),
                    "Resources/FrontPanel/Neutral{0}Slider".FormatInvariant(orientation));
            }
        }

        /// <summary>
        /// Gets the directions in which the slider can be resized.
        /// </summary>
        public override ResizeDirections ResizeDirections
        {
            get
            {
                // Any orientation other than horizontal resizes only vertically.
                if (((LinearNumericPointerModel)Model).Orientation != SMOrientation.Horizontal)
                {
                    return ResizeDirections.Top | ResizeDirections.Bottom;
                }
                return ResizeDirections.Left | ResizeDirections.Right;
            }
        }

        /// <summary>
        /// Creates a new view for the specified type
        /// </summary>
        /// <param name="numericType">The type of the view</param>
        protected override FrameworkElement CreateViewForType(Type numericType)
        {
            // Each numeric TypeCode maps to its own slider class; any other type throws.
            switch (Type.GetTypeCode(numericType))
            {
                case TypeCode.Byte:
                    return new SliderUInt8();
                case TypeCode.SByte:
                    return new SliderInt8();
                case TypeCode.Int16:
                    return new SliderInt16();
                case TypeCode.UInt16:
                    return new SliderUInt16();
                case TypeCode.Int32:
                    return new SliderInt32();
                case TypeCode.UInt32:
                    return new SliderUInt32();
                case TypeCode.Int64:
                    return new SliderInt64();
                case TypeCode.UInt64:
                    return new SliderUInt64();
                case TypeCode.Single:
                    return new SliderSingle();
                case TypeCode.Double:
                    return new SliderDouble();
                default:
                    throw new ArgumentException("Type must be a numeric type.");
            }
        }

        /// <summary>
        /// sets up the appropriate size change behavior, etc.
        /// </summary>
        /// <param name="oldView">View that was replaced</param>
        /// <remarks>
        /// We don't have a good way of resizing only the model or only the view, thus we bind two models
        /// to the same values. PropertyChanged is called recursively every time the model changes.
        /// This is somewhat hackish for things like resizing a text label,
        /// but since we don't need the recursive property set for slider views, we can safely ignore view size changes
        /// for sliders and watch for model size changes only.
        /// </remarks>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);

            // View size changes are watched only when one axis of the view follows the model, and
            // the handler moves from the old view to the new one so a replaced view no longer
            // writes to the model.
            if (ViewSizeMode != ViewSizeMode.None)
            {
                if (oldView != PlatformVisual.NullVisual)
                {
                    oldView.AsFrameworkElement.SizeChanged -= OnViewSizeChanged;
                }
                if (View != PlatformVisual.NullVisual)
                {
                    View.AsFrameworkElement.SizeChanged += OnViewSizeChanged;
                }
            }
        }

        /// <summary>
        /// Binds the view model to the specified view (only one view at a time)
        /// </summary>
        /// <param name="view">The view (or <see cref="NationalInstruments.Core.PlatformVisual.NullVisual"/> to break the binding)</param>
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);

            if (view != PlatformVisual.NullVisual)
            {
                // Overriding the default RightFixedBehavior.
                view.AsFrameworkElement.SetValue(RightFixedBehavior.EnableRightFixedBehaviorProperty, false);
            }
        }


        /// <summary>
        /// Gets a value indicating whether or not the view size coincides with the source model size.
        /// </summary>
        public override ViewSizeMode ViewSizeMode
        {
            // A vertical slider keeps its width equal to the model and a horizontal one its
            // height, matching the single axis OnViewSizeChanged copies back.
            get
            {
                var model = (SliderModel)Model;
                if (model.Orientation == SMOrientation.Vertical)
                {
                    return ViewSizeMode.Width;
                }
                return ViewSizeMode.Height;
            }
        }

        private void OnViewSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            var frameworkElement = (FrameworkElement)sender;
            var model = Model as SliderModel;
            // Before the element is loaded, the new size sets only the width and the left edge
            // stays; after loading, the left edge moves instead.
            var shouldChangeLeft = frameworkElement.IsLoaded;
            if (model != null)
            {
                TransactionManager.TransactViewControlsSizeBehavior("Change model width/height", () =>
                {
                    var modelBounds = model.Bounds;
                    if (model.Orientation == SMOrientation.Vertical)
                    {
                        // Only a pure width change on a vertical slider is copied, so a resize
                        // along the slider's length does not feed back into the model.
                        if (LengthsAreNotEqual(modelBounds.Width, sizeChangedEventArgs.NewSize.Width) && sizeChangedEventArgs.WidthChanged && !sizeChangedEventArgs.HeightChanged)
                        {
                            var newWidth = (float)sizeChangedEventArgs.NewSize.Width;
                            if (shouldChangeLeft)
                            {
                                // For example, a width going from 20 to 30 moves the left edge 10
                                // units left.
                                var widthDelta = newWidth - (float)sizeChangedEventArgs.PreviousSize.Width;
                                // Move the left edge by the width change so that the right edge stays in place.
                                model.Bounds = new SMRect(modelBounds.Left - widthDelta, modelBounds.Y, newWidth, modelBounds.Height);
                            }
                            else
                            {
                                model.Width = newWidth;
                            }
                        }
                    }
                    if (model.Orientation == SMOrientation.Horizontal)
                    {
                        if (LengthsAreNotEqual(modelBounds.Height, sizeChangedEventArgs.NewSize.Height) && sizeChangedEventArgs.HeightChanged && !sizeChangedEventArgs.WidthChanged)
                        {
                            model.Height = (float)sizeChangedEventArgs.NewSize.Height;
                        }
                    }
                });
            }
        }

        private static bool LengthsAreNotEqual(float modelLength, double viewLength)
        {
            // Lengths closer than 0.1 count as equal, which absorbs float versus double rounding
            // and stops the model and view from updating each other again and again.
            return !(Math.Abs(modelLength - viewLength) < 0.1);
        }
        #endregion
    }
}
