/*
 * Applies design-time property values to a runtime NumericPointer<T, T> control and reads its
 * range back. NumericPointerViewHelper<T> implements both helper interfaces and casts the view it
 * is given to NumericPointer<T, T> once, in its constructor. Scale-level setters edit the
 * NumericScale currently on the view and assign it back to Scale. Division-level setters clone the
 * major or minor divisions, run a lambda on the clone, store the clone on the scale and then
 * reassign the scale. Custom divisions are edited in place. Range bounds are converted to the
 * runtime type of the given ValriTor before a Range<T> is built.
 */
using System;
using System.Globalization;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    partial class NumericPointerViewModel
    {
        /// <summary>
        /// Static, so every helper instance shares one converter; CreateLabelPresenter uses it to
        /// turn a presenter string into a ValuePresenter.
        /// </summary>
        private static readonly ValueFormatterConverter _converter = new ValueFormatterConverter();

        /// <summary>
        /// Helper interface to inject into the SV numeric helper class for setting numeric pointer specific properties
        /// </summary>
        protected interface ISetNumericPointerProperties
        {
            void SetCoercionMode(NumericPointerCoercionMode coercionMode);
            void SetInteractionMode(NumericPointerInteractionModes interactionMode);
            void SetMechanicalAction(MechanicalAction mechanicalAction);
            void SetScaleVisibility(Visibility visibility);
            void SetScaleLabel(object label);
            void SetScaleLabelVisibility(Visibility visibility);
            void SetLabelOrientation(RelativeOrientation orientation);
            void SetBaselineStrokeThickness(double thickness);
            void SetScaleKind(RangeScaleKind scaleKind);
            void SetMinorTickSize(Size tickSize);
            void SetMajorTickSize(Size tickSize);
            void SetMinorTickMark(TickShape tickShape);
            void SetMajorTickMark(TickShape tickShape);
            void SetMinorTickVisibility(Visibility visibility);
            void SetMajorTickVisibility(Visibility visibility);
            void SetMinorRangeDivisionsMode(RangeDivisionsMode mode);
            void SetMajorRangeDivisionsMode(RangeDivisionsMode mode);
            void SetRangeLabelsOrientation(RelativeOrientation orientation);
            void SetRangeLabelsVisibility(Visibility visibility);
            /// <summary>
            /// Bounds arrive untyped; valueType names their data type so the implementation can
            /// convert both bounds before building the range.
            /// </summary>
            void SetRange(object minimum, object maximum, NationalInstruments.DataTypes.ValriTor valueType);
            void SetPointerBrush(SMBrush brush);
            void SetBaselineStroke(SMBrush brush);
            void SetTickBrush(SMBrush brush);
            void SetLabelBrush(SMBrush brush);
            void SetLabelPresenter(string presenter);
            /// <summary>
            /// Draws the control's current appearance into the supplied context; the view model
            /// uses this to build placeholder images.
            /// </summary>
            void Render(System.Windows.Media.DrawingContext drawingContext);
        }

        /// <summary>
        /// Helper interface to inject into the ViewModel class for retrieving the Numeric Pointer Range.
        /// </summary>
        protected interface IProvideViewRange
        {
            /// <summary>
            /// The implementation casts runtimeVisual to NumericPointer&lt;T, T&gt;, so the visual
            /// must have the same closed generic type as the helper.
            /// </summary>
            IRange GetNumericPointerRange(FrameworkElement runtimeVisual);
        }

        /// <summary>
        /// Helper class for setting numeric pointer specific properties
        /// </summary>
        protected class NumericPointerViewHelper<T> : NumericControlViewHelper<T, T>, ISetNumericPointerProperties, IProvideViewRange
        {
            /// <summary>
            /// Protected so derived helpers can reach the model, for example for the typedef check
            /// in SetInteractionMode.
            /// </summary>
            protected readonly NumericPointerViewModel ViewModel;
            private readonly NumericPointer<T, T> _view;

            /// <summary>
            /// Initializes a new instance of the NumericPointerViewHelper class.
            /// </summary>
            /// <param name="viewModel">The view model in the design time.</param>
            /// <param name="view">The view.</param>
            public NumericPointerViewHelper(NumericPointerViewModel viewModel, FrameworkElement view)
                : base(viewModel, view)
            {
                // The base constructor runs first; this cast throws InvalidCastException if the
                // view is not a NumericPointer of exactly T, T.
                _view = (NumericPointer<T, T>)view;
                ViewModel = viewModel;
            }

            public void SetCoercionMode(NumericPointerCoercionMode coercionMode)
            {
                _view.CoercionMode = coercionMode;
            }

            public void SetInteractionMode(NumericPointerInteractionModes interactionMode)
            {
                // HACK: the "none" interaction mode is just zero, so checking for
                // mechanical-action is IMPOSSIBLE otherwise. So we have to special-case it. Sorry.
                // NOTE: the interaction mode is also used when performing scripting property settings.
                interactionMode = interactionMode == NumericPointerInteractionModes.None ? NumericPointerInteractionModes.AllMask : interactionMode;
                // HACK: disable mechanical action on typedefs until this is supported
                if (ViewModel.Model.IsOrPartOfTypedef())
                {
                    // Only the Drag bit is cleared and every other flag is kept. So a typedef
                    // pointer given None, which was widened to AllMask above, ends up with every
                    // mode except Drag.
                    interactionMode &= ~NumericPointerInteractionModes.Drag;
                }
                _view.InteractionMode = interactionMode;
            }

            public void SetMechanicalAction(MechanicalAction mechanicalAction)
            {
                _view.MechanicalAction = mechanicalAction;
            }

            /// <summary>
            /// The same NumericScale instance is edited and then assigned back to the view's Scale.
            /// The next five setters follow this same pattern for other scale properties.
            /// </summary>
            public void SetScaleVisibility(Visibility visibility)
            {
                var numericScale = GetNumericScale();
                numericScale.Visibility = visibility;
                _view.Scale = numericScale;
            }

            public void SetScaleLabel(object label)
            {
                var numericScale = GetNumericScale();
                numericScale.Label = label;
                _view.Scale = numericScale;
            }

            public void SetScaleLabelVisibility(Visibility visibility)
            {
                var numericScale = GetNumericScale();
                numericScale.LabelVisibility = visibility;
                _view.Scale = numericScale;
            }

            public void SetLabelOrientation(RelativeOrientation orientation)
            {
                var numericScale = GetNumericScale();
                numericScale.LabelOrientation = orientation;
                _view.Scale = numericScale;
            }

            public void SetBaselineStrokeThickness(double thickness)
            {
                var numericScale = GetNumericScale();
                numericScale.BaselineStrokeThickness = thickness;
                _view.Scale = numericScale;
            }

            public void SetScaleKind(RangeScaleKind scaleKind)
            {
                var numericScale = GetNumericScale();
                numericScale.ScaleKind = scaleKind;
                _view.Scale = numericScale;
            }

            /// <summary>
            /// Minor-division setters work on a clone of MinorDivisions; the out parameter hands
            /// back the scale the clone came from, so the clone is stored on that same scale.
            /// </summary>
            public void SetMinorTickSize(Size tickSize)
            {
                NumericScale numericScale;
                RangeDivisions clonedRangeDivisions = GetClonedRangeDivisions(out numericScale);
                SetPropertyOnRangeDivisions(division => division.TickSize = tickSize, clonedRangeDivisions, numericScale);
            }

            /// <summary>
            /// Major-division setters clone MajorDivisions instead, as a RangeLabeledDivisions, and
            /// write the clone back to MajorDivisions.
            /// </summary>
            public void SetMajorTickSize(Size tickSize)
            {
                NumericScale numericScale;
                RangeLabeledDivisions clonedRangeLabeledDivisions = GetClonedRangeLabeledDivisions(out numericScale);
                SetPropertyOnRangeLabeledDivisions(division => division.TickSize = tickSize, clonedRangeLabeledDivisions, numericScale);
            }

            public void SetMinorTickMark(TickShape tickShape)
            {
                NumericScale numericScale;
                RangeDivisions clonedRangeDivisions = GetClonedRangeDivisions(out numericScale);
                SetPropertyOnRangeDivisions(division => division.TickMark = tickShape, clonedRangeDivisions, numericScale);
            }

            public void SetMajorTickMark(TickShape tickShape)
            {
                NumericScale numericScale;
                RangeLabeledDivisions clonedRangeLabeledDivisions = GetClonedRangeLabeledDivisions(out numericScale);
                SetPropertyOnRangeLabeledDivisions(division => division.TickMark = tickShape, clonedRangeLabeledDivisions, numericScale);
            }

            public void SetMinorTickVisibility(Visibility visibility)
            {
                NumericScale numericScale;
                RangeDivisions clonedRangeDivisions = GetClonedRangeDivisions(out numericScale);
                SetPropertyOnRangeDivisions(division => division.TickVisibility = visibility, clonedRangeDivisions, numericScale);
            }

            public void SetMajorTickVisibility(Visibility visibility)
            {
                NumericScale numericScale;
                RangeLabeledDivisions clonedRangeLabeledDivisions = GetClonedRangeLabeledDivisions(out numericScale);
                SetPropertyOnRangeLabeledDivisions(division => division.TickVisibility = visibility, clonedRangeLabeledDivisions, numericScale);
            }

            public void SetMinorRangeDivisionsMode(RangeDivisionsMode mode)
            {
                NumericScale numericScale;
                RangeDivisions clonedRangeDivisions = GetClonedRangeDivisions(out numericScale);
                SetPropertyOnRangeDivisions(division => division.Mode = mode, clonedRangeDivisions, numericScale);
            }

            public void SetMajorRangeDivisionsMode(RangeDivisionsMode mode)
            {
                NumericScale numericScale;
                RangeLabeledDivisions clonedRangeLabeledDivisions = GetClonedRangeLabeledDivisions(out numericScale);
                SetPropertyOnRangeLabeledDivisions(division => division.Mode = mode, clonedRangeLabeledDivisions, numericScale);
            }

            /// <summary>
            /// Label orientation and visibility exist only on the labeled major divisions, so there
            /// is no minor counterpart for these two setters.
            /// </summary>
            public void SetRangeLabelsOrientation(RelativeOrientation orientation)
            {
                NumericScale numericScale;
                RangeLabeledDivisions clonedRangeLabeledDivisions = GetClonedRangeLabeledDivisions(out numericScale);
                SetPropertyOnRangeLabeledDivisions(division => division.LabelOrientation = orientation, clonedRangeLabeledDivisions, numericScale);
            }

            public void SetRangeLabelsVisibility(Visibility visibility)
            {
                NumericScale numericScale;
                RangeLabeledDivisions clonedRangeLabeledDivisions = GetClonedRangeLabeledDivisions(out numericScale);
                SetPropertyOnRangeLabeledDivisions(division => division.LabelVisibility = visibility, clonedRangeLabeledDivisions, numericScale);
            }

            public void SetRange(object minimum, object maximum, NationalInstruments.DataTypes.ValriTor valueType)
            {
                // The value is first converted to the runtime type for valueType and then unboxed
                // to T. The unboxing throws unless that runtime type is T. Example: a double 2.5
                // with an Int32 value type becomes Int32 2, because Convert rounds halves to even.
                // The invariant culture keeps string input such as "1.5" independent of the user's
                // locale.
                var convertedMinimum = (T)Convert.ChangeType(minimum, NationalInstruments.DataTypes.PFTypes.ValriTorToRuntimeType(valueType), CultureInfo.InvariantCulture);
                var convertedMaximum = (T)Convert.ChangeType(maximum, NationalInstruments.DataTypes.PFTypes.ValriTorToRuntimeType(valueType), CultureInfo.InvariantCulture);
                _view.Range = new Range<T>(convertedMinimum, convertedMaximum);
            }

            public void SetPointerBrush(SMBrush brush)
            {
                // A null brush clears the pointer brush; otherwise the brush's AsBrush is used.
                _view.PointerBrush = (brush != null) ? brush.AsBrush : null;
            }

            public void SetBaselineStroke(SMBrush brush)
            {
                var numericScale = GetNumericScale();
                numericScale.BaselineStroke = (brush != null) ? brush.AsBrush : null;
                _view.Scale = numericScale;
            }

            public void SetTickBrush(SMBrush brush)
            {
                // Converted once and shared by all three division kinds below.
                var newTickBrush = (brush != null) ? brush.AsBrush : null;
                NumericScale numericScale;
                var clonedRangeLabeledDivisions = GetClonedRangeLabeledDivisions(out numericScale);
                SetPropertyOnRangeLabeledDivisions(division => division.TickBrush = newTickBrush, clonedRangeLabeledDivisions, numericScale);

                // GetClonedRangeDivisions refetches the scale from the view, which is the instance
                // just reassigned above, so the major change is kept.
                var clonedRangeDivisions = GetClonedRangeDivisions(out numericScale);
                SetPropertyOnRangeDivisions(division => division.TickBrush = newTickBrush, clonedRangeDivisions, numericScale);

                // Custom divisions get the brush directly; no clone is made and Scale is not
                // reassigned for them.
                SetPropertyOnCustomDivisions(division => division.TickBrush = newTickBrush, numericScale);
            }

            public void SetLabelBrush(SMBrush brush)
            {
                NumericScale numericScale;
                var clonedRangeLabeledDivisions = GetClonedRangeLabeledDivisions(out numericScale);
                // Minor divisions are left untouched here; only the major and custom divisions
                // receive the label brush.
                SetPropertyOnRangeLabeledDivisions(division => division.LabelBrush = brush?.AsBrush, clonedRangeLabeledDivisions, numericScale);
                SetPropertyOnCustomDivisions(division => division.LabelBrush = brush?.AsBrush, numericScale);
            }

            public void SetLabelPresenter(string presenter)
            {
                NumericScale numericScale;
                var clonedRangeLabeledDivisions = GetClonedRangeLabeledDivisions(out numericScale);
                // CreateLabelPresenter runs inside the lambda, so a fresh presenter is built for
                // this call. An empty string gives a null presenter.
                SetPropertyOnRangeLabeledDivisions(division => division.LabelPresenter = CreateLabelPresenter(presenter), clonedRangeLabeledDivisions, numericScale);
            }

            /// <summary>
            /// The rectangle sits at the origin with the control's RenderSize. If the control has
            /// not been laid out, that size is zero and nothing visible is drawn.
            /// </summary>
            public void Render(System.Windows.Media.DrawingContext drawingContext)
            {
                // The control draws itself into the context at its rendered size.
                drawingContext.DrawRectangle(new System.Windows.Media.VisualBrush(_view), null, new Rect(_view.RenderSize));
            }

            /// <returns>An IRange associated with the runtime visual.</returns>
            public IRange GetNumericPointerRange(FrameworkElement runtimeVisual)
            {
                // Reads the Range dependency property of the given visual, not of _view. This lets
                // the caller ask about any visual of this type.
                return (IRange)((NumericPointer<T, T>)runtimeVisual).Range;
            }

            /// <returns>A ValuePresenter instance.</returns>
            protected virtual ValuePresenter CreateLabelPresenter(string presenter)
            {
                // An empty string short-circuits to null instead of being passed to the converter.
                // The method is virtual so derived helpers can build presenters differently.
                if (presenter.IsEmpty())
                    return null;
                // The cast throws if the converter returns something other than a ValuePresenter.
                return (ValuePresenter)_converter.ConvertFrom(presenter);
            }

            private NumericScale GetNumericScale()
            {
                var numericScale = _view.Scale as NumericScale;
                // Reports an assertion failure when the view's Scale is not a NumericScale; every
                // setter that touches the scale depends on this type.
                Log.Assert(2151875059u, numericScale != null, "NumericPointerViewModel assertion failure");
                return numericScale;
            }

            private RangeLabeledDivisions GetClonedRangeLabeledDivisions(out NumericScale scale)
            {
                scale = GetNumericScale();
                // Cloning means the lambda never edits the divisions object the scale currently
                // holds; the change takes effect only when the clone is stored back.
                // MajorDivisions must be a RangeLabeledDivisions, or the cast throws.
                return (RangeLabeledDivisions)scale.MajorDivisions.Clone();
            }

            private void SetPropertyOnRangeLabeledDivisions(Action<RangeLabeledDivisions> action,
                RangeLabeledDivisions divisions, NumericScale scale)
            {
                // The action runs before the divisions are stored, so the scale receives the fully
                // modified clone in one assignment.
                action(divisions);
                scale.MajorDivisions = divisions;
                // The view is given the scale again after its divisions are replaced, just as the
                // scale-level setters do.
                _view.Scale = scale;
            }

            private RangeDivisions GetClonedRangeDivisions(out NumericScale scale)
            {
                scale = GetNumericScale();
                // Minor divisions are cast to the unlabeled RangeDivisions type, which is why
                // label settings only go through the major path.
                return (RangeDivisions)scale.MinorDivisions.Clone();
            }

            private void SetPropertyOnRangeDivisions(Action<RangeDivisions> action,
                RangeDivisions divisions, NumericScale scale)
            {
                action(divisions);
                scale.MinorDivisions = divisions;
                _view.Scale = scale;
            }

            private static void SetPropertyOnCustomDivisions(Action<CustomDivision> action,
                NumericScale scale)
            {
                // Runs the action on each custom division object in the scale's CustomDivisions
                // collection.
                scale.CustomDivisions.SafeForEach(action);
            }
        }
    }
}
