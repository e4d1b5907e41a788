/*
 * Works out and applies new sizes for boolean switches and buttons on a WPF design surface when
 * their content, font, orientation or content visibility changes. Content parts are found by name
 * in the live control's visual tree (GetContentElements walks it with FindChildByName) and
 * measured before and after the change. The size difference is then scaled by switch shape and
 * orientation. Some entry points return the result to the caller through out values or a
 * SizeWithMinimums. The others write it into the model through UpdateSize, which sets every
 * changed value inside one TransactViewControlsSizeBehavior call. Several methods change the live
 * control (content or visibility) between the two measurements, so the order of those steps
 * decides the deltas.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// BooleanResizeHelper
    /// </summary>
    internal static class BooleanResizeHelper
    {
        /// <summary>
        /// Count of content slots (true and false) sharing an old-style switch's sliding axis; a
        /// change in one content's slot size is doubled to get the control's change.
        /// </summary>
        private const int ContentCount = 2;
        /// <summary>
        /// Share of its half of the control that one content may fill along a horizontal switch.
        /// Dividing content size by it gives the needed slot size, e.g. content 17 needs a 20 slot,
        /// so a 40 wide control.
        /// </summary>
        private const double MaxContentWidthToControlWidthRatioForHorizontalSwitch = .85;
        /// <summary>
        /// Same share for the vertical axis; GetDeltaSizeCore also uses it for widths, which gives
        /// the same result only while both ratios are equal.
        /// </summary>
        private const double MaxContentHeightToControlHeightRatioForVerticalSwitch = .85;

        /// <summary>
        /// Calculate the new width and height for switch
        /// </summary>
        /// <param name="switchModel">Switch Model</param>
        /// <param name="booleanElement">Switch Elemnet</param>
        /// <param name="content">String content</param>
        /// <param name="updateTrueContent">flag to update true content</param>
        /// <param name="currentControlWidth">current control width</param>
        /// <param name="currentControlHeight">current control height</param>
        /// <param name="currentControlMinWidth">current control min width</param>
        /// <param name="currentControlMinHeight">current control min heigth</param>
        public static bool CalculateNewSizeForSwitchWhenContentUpdated(BooleanSwitchModel switchModel,
            Switch booleanElement,
            object content,
            bool updateTrueContent,
            out double currentControlWidth,
            out double currentControlHeight,
            out double currentControlMinWidth,
            out double currentControlMinHeight)
        {
            // Outs are zeroed first so every return path assigns them; on a true result they stay
            // zero and no size was worked out.
            currentControlWidth = 0;
            currentControlHeight = 0;
            currentControlMinWidth = 0;
            currentControlMinHeight = 0;

            // True is returned without touching the control when either argument is null.
            if (switchModel == null || booleanElement == null)
            {
                return true;
            }

            FrameworkElement trueContentElement;
            FrameworkElement falseContentElement;

            // Swapping the out arguments makes trueContentElement always the side being edited and
            // falseContentElement the other side, so from here on the names mean edited and
            // unedited, not the true and false states.
            if (updateTrueContent)
            {
                GetContentElements(booleanElement, out trueContentElement, out falseContentElement);
            }
            else
            {
                GetContentElements(booleanElement, out falseContentElement, out trueContentElement);
            }

            // The property written matches the edited side, so the content lands on the same side
            // that is measured below.
            DependencyProperty valueProperty = updateTrueContent ? BooleanContentButton.TrueContentProperty : BooleanContentButton.FalseContentProperty;

            // If either template part is not found, the content is still set but no resize is
            // computed and true is returned.
            if (trueContentElement == null
                || falseContentElement == null)
            {
                booleanElement.SetValue(valueProperty, content);
                return true;
            }

            // Size of the edited side before the change, margins included, so it can be compared
            // with DesiredSize, which also includes margins. Despite its name it is not a maximum.
            Size maxContentOriginalSize = new Size(trueContentElement.ActualWidth + trueContentElement.Margin.Left + trueContentElement.Margin.Right,
                trueContentElement.ActualHeight + trueContentElement.Margin.Top + trueContentElement.Margin.Bottom);

            // Size of the unedited side before the change, margins included; despite its name it
            // is not a minimum.
            Size minContentOriginalSize = new Size(falseContentElement.ActualWidth + falseContentElement.Margin.Left + falseContentElement.Margin.Right,
                falseContentElement.ActualHeight + falseContentElement.Margin.Top + falseContentElement.Margin.Bottom);

            // Largest width and height of the two contents before the change; this baseline drives
            // the minimum-size deltas.
            double maxContentWidthOriginal = Math.Max(maxContentOriginalSize.Width, minContentOriginalSize.Width);
            double maxContentHeightOriginal = Math.Max(maxContentOriginalSize.Height, minContentOriginalSize.Height);

            // Record current switch information
            currentControlWidth = booleanElement.ActualWidth;
            currentControlHeight = booleanElement.ActualHeight;
            // Minimums come from the element, not the model, so the outs are element values plus
            // deltas.
            currentControlMinWidth = booleanElement.MinWidth;
            currentControlMinHeight = booleanElement.MinHeight;

            // The original sizes must be read before this line. Setting the content and forcing a
            // layout pass regenerates the template part so it can be measured.
            booleanElement.SetValue(valueProperty, content);
            booleanElement.UpdateLayout();

            // Only the edited part is re-measured, with unlimited space so its natural size is not
            // clipped by the current control size. The other side keeps the DesiredSize from the
            // layout pass.
            trueContentElement.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));

            Size newTrueContentSize = trueContentElement.DesiredSize;
            double maxContentWidth = Math.Max(newTrueContentSize.Width, falseContentElement.DesiredSize.Width);
            double maxContentHeight = Math.Max(newTrueContentSize.Height, falseContentElement.DesiredSize.Height);
            double newContentWidth = newTrueContentSize.Width;
            // Width change of the edited side alone (used by Rectangle); height change is that of
            // the tallest content, used by every shape.
            double deltaWidth = newContentWidth - maxContentOriginalSize.Width;
            double deltaHeight = maxContentHeight - maxContentHeightOriginal;

            // Shapes other than OldStyle and Rectangle leave the recorded sizes as they are and
            // still return false.
            switch (switchModel.Shape)
            {
                case SwitchShape.OldStyle:
                    if (switchModel.Orientation == SMOrientation.Horizontal)
                    {
                        // Each content gets half the width and may fill 85% of it. Example: width
                        // 100 allows 42.5; new content 51 overflows by 8.5, /0.85 = 10 per slot,
                        // ×2 = 20, giving width 120, where 120/2×0.85 = 51 again.
                        double maxControlContentWidth = currentControlWidth / 2 * MaxContentWidthToControlWidthRatioForHorizontalSwitch;

                        // Width only grows here; a shrinking content leaves the current width
                        // unchanged.
                        if (newContentWidth > maxControlContentWidth)
                        {
                            currentControlWidth += (newContentWidth - maxControlContentWidth) / MaxContentWidthToControlWidthRatioForHorizontalSwitch * ContentCount;
                        }

                        // Minimum width follows the change of the widest content through the same
                        // scaling and may go down. Example: widest grows 34→51, so 17/0.85×2 = 40.
                        double minDiff = maxContentWidth - maxContentWidthOriginal;
                        currentControlMinWidth += minDiff / MaxContentWidthToControlWidthRatioForHorizontalSwitch * ContentCount;

                        // Across the sliding axis the contents overlap, so height follows the
                        // tallest content directly.
                        currentControlHeight += deltaHeight;
                        currentControlMinHeight += deltaHeight;
                    }
                    else
                    {
                        // Vertical mirror of the branch above, except that the overflow test uses
                        // the taller of both contents rather than the edited side's own size.
                        double maxControlContentHeight = currentControlHeight / 2 * MaxContentHeightToControlHeightRatioForVerticalSwitch;

                        if (maxContentHeight > maxControlContentHeight)
                        {
                            currentControlHeight += (maxContentHeight - maxControlContentHeight) / MaxContentHeightToControlHeightRatioForVerticalSwitch * ContentCount;
                        }

                        double minDiff = maxContentHeight - maxContentHeightOriginal;
                        currentControlMinHeight += minDiff / MaxContentHeightToControlHeightRatioForVerticalSwitch * ContentCount;

                        // Across a vertical switch, width follows the widest content change with
                        // no scaling.
                        currentControlWidth += maxContentWidth - maxContentWidthOriginal;
                        currentControlMinWidth += maxContentWidth - maxContentWidthOriginal;
                    }

                    break;
                case SwitchShape.Rectangle:
                    // Rectangle contents sit side by side: width moves by the edited side's own
                    // change, height by the tallest content's change.
                    currentControlWidth += deltaWidth;
                    currentControlMinWidth += deltaWidth;

                    currentControlHeight += deltaHeight;
                    currentControlMinHeight += deltaHeight;
                    break;
            }

            // False means the outs hold proposed sizes. The model is not written here, although
            // the element's content property has already changed.
            return false;
        }

        /// <summary>
        /// Update switch size when the size of contents are updated
        /// </summary>
        /// <param name="switchModel">Switch model</param>
        internal static void UpdateSwitchSizeWithFontChanges(this BooleanSwitchModel switchModel, SMFont oldFont)
        {
            // A null model is ignored without resizing.
            if (switchModel == null)
            {
                return;
            }

            double deltaTrueContentWidth = 0, deltaTrueContentHeight = 0;

            // Only content that is shown (Visible) counts. For any other visibility the delta
            // stays 0, so a font change leaves that side's size alone.
            if (switchModel.ContentVisibility == Visibility.Visible)
            {
                // Measures the same content text under the old and new font; the difference is the
                // change caused by the font alone.
                Size oldTrueContentSize = FontSettingHelpers.CalculateMinSize(switchModel.TrueContent, oldFont);
                Size newTrueContentSize = FontSettingHelpers.CalculateMinSize(switchModel.TrueContent, switchModel.Font);

                deltaTrueContentWidth = newTrueContentSize.Width - oldTrueContentSize.Width;
                deltaTrueContentHeight = newTrueContentSize.Height - oldTrueContentSize.Height;
            }

            double deltaFalseContentWidth = 0, deltaFalseContentHeight = 0;

            // The false side is gated by its own visibility property, independently of the true
            // side.
            if (switchModel.FalseContentVisibility == Visibility.Visible)
            {
                Size oldFalseContentSize = FontSettingHelpers.CalculateMinSize(switchModel.FalseContent, oldFont);
                Size newFalseContentSize = FontSettingHelpers.CalculateMinSize(switchModel.FalseContent, switchModel.Font);

                deltaFalseContentWidth = newFalseContentSize.Width - oldFalseContentSize.Width;
                deltaFalseContentHeight = newFalseContentSize.Height - oldFalseContentSize.Height;
            }

            // Starts from the model's stored size, not the live control's actual size.
            double newWidth = switchModel.Width;
            double newHeight = switchModel.Height;
            double newMinWidth = switchModel.MinWidth;
            double newMinHeight = switchModel.MinHeight;

            double deltaWidth = 0;
            double deltaHeight = 0;

            switch (switchModel.Shape)
            {
                case SwitchShape.Rectangle:
                    // Rectangle contents sit side by side, so width changes add, then round away
                    // from zero. Example: 3.5 + 1.0 = 4.5 → 5.
                    deltaWidth = (float)Math.Round(deltaTrueContentWidth + deltaFalseContentWidth, MidpointRounding.AwayFromZero);
                    // If both heights grew, the larger growth wins; otherwise the smaller value
                    // wins, so +2 and -3 give -3 and the control shrinks.
                    deltaHeight = (float)Math.Round((deltaTrueContentHeight >= 0 && deltaFalseContentHeight >= 0) ? Math.Max(deltaTrueContentHeight, deltaFalseContentHeight) : Math.Min(deltaTrueContentHeight, deltaFalseContentHeight), MidpointRounding.AwayFromZero);

                    newWidth += deltaWidth;
                    newMinWidth += deltaWidth;
                    newHeight += deltaHeight;
                    newMinHeight += deltaHeight;

                    break;
                case SwitchShape.OldStyle:
                    if (switchModel.Orientation == SMOrientation.Horizontal)
                    {
                        // Per-content width change is chosen as for heights, then doubled for the
                        // two slots; unlike the content-update path there is no 0.85 division.
                        deltaWidth = (float)Math.Round((deltaTrueContentWidth >= 0 && deltaFalseContentWidth >= 0) ? Math.Max(deltaTrueContentWidth, deltaFalseContentWidth) : Math.Min(deltaTrueContentWidth, deltaFalseContentWidth), MidpointRounding.AwayFromZero) * ContentCount;
                        // Growth larger than the slack between width and minimum snaps width to
                        // the new minimum. Example: width 60, min 50, delta 14 gives min 64 and
                        // width 64; delta 6 gives min 56, width 60. A negative delta only lowers
                        // the minimum.
                        if (deltaWidth > newWidth - newMinWidth)
                        {
                            newMinWidth += deltaWidth;
                            newWidth = newMinWidth;
                        }
                        else
                        {
                            newMinWidth += deltaWidth;
                        }
                        deltaHeight = (float)Math.Round((deltaTrueContentHeight >= 0 && deltaFalseContentHeight >= 0) ? Math.Max(deltaTrueContentHeight, deltaFalseContentHeight) : Math.Min(deltaTrueContentHeight, deltaFalseContentHeight), MidpointRounding.AwayFromZero);
                        newHeight += deltaHeight;
                        newMinHeight += deltaHeight;
                    }
                    else
                    {
                        // Vertical old style: width follows the chosen per-content change
                        // directly, while height gets the doubled change and the same slack rule
                        // as the horizontal width.
                        deltaWidth = (float)Math.Round((deltaTrueContentWidth >= 0 && deltaFalseContentWidth >= 0) ? Math.Max(deltaTrueContentWidth, deltaFalseContentWidth) : Math.Min(deltaTrueContentWidth, deltaFalseContentWidth), MidpointRounding.AwayFromZero);
                        newWidth += deltaWidth;
                        newMinWidth += deltaWidth;
                        deltaHeight = (float)Math.Round((deltaTrueContentHeight >= 0 && deltaFalseContentHeight >= 0) ? Math.Max(deltaTrueContentHeight, deltaFalseContentHeight) : Math.Min(deltaTrueContentHeight, deltaFalseContentHeight), MidpointRounding.AwayFromZero) * ContentCount;
                        if (deltaHeight > newHeight - newMinHeight)
                        {
                            newMinHeight += deltaHeight;
                            newHeight = newMinHeight;
                        }
                        else
                        {
                            newMinHeight += deltaHeight;
                        }
                    }
                    break;
                // Slider and any other shapes leave the model unchanged.
                default:
                    return;
            }

            // The current left and top are passed back, so the control keeps its position.
            UpdateSize(switchModel, newWidth, newHeight, switchModel.Left, switchModel.Top, newMinWidth, newMinHeight);
        }

        /// <summary>
        /// Gets the desired control size based on the content elements size and switch orientation
        /// </summary>
        /// <param name="switchModel">Target switch model.</param>
        /// <param name="booleanSwitch">Switch control instance.</param>
        /// <param name="updatedOrientation">New switch orientation</param>
        /// <returns>The desired size of the switch.</returns>
        internal static SizeWithMinimums GetUpdatedSliderSwitchSizeForOrientationChange(BooleanSwitchModel switchModel, Switch booleanSwitch, SMOrientation updatedOrientation)
        {
            // Without a live control, the model's height and width (and their minimums) are
            // swapped as a plain 90° rotation.
            if (booleanSwitch == null)
            {
                return InvertDimensionSizes(switchModel);
            }

            // These use ActualWidth/ActualHeight without margins, unlike the content-update path.
            Size trueContentSize = GetContentElementSize(booleanSwitch, ContentElement.TrueElement);
            Size falseContentSize = GetContentElementSize(booleanSwitch, ContentElement.FalseElement);

            // Size.Empty marks a template part that could not be found; the rotation fallback is
            // used then.
            if (trueContentSize.IsEmpty || falseContentSize.IsEmpty)
            {
                return InvertDimensionSizes(switchModel);
            }

            // Per axis, the larger of the two contents, rounded up to whole units.
            double maximumContentWidth = Math.Ceiling(Math.Max(trueContentSize.Width, falseContentSize.Width));
            double maximumContentHeight = Math.Ceiling(Math.Max(trueContentSize.Height, falseContentSize.Height));
            Size maximumContentElementSize = new Size(maximumContentWidth, maximumContentHeight);

            Size currerenreVoize = new Size(booleanSwitch.ActualWidth, booleanSwitch.ActualHeight);

            return GetOrientationChangeResizeInformation(updatedOrientation, currerenreVoize, maximumContentElementSize);
        }

        /// <summary>
        /// Get the resize information based on orientation
        /// </summary>
        /// <param name="updatedOrientation">new orientation</param>
        /// <param name="currentSwitchSize">current switch size</param>
        /// <param name="maximumContentElementSize">max content width</param>
        /// <returns>the calculated resize infromation</returns>
        private static SizeWithMinimums GetOrientationChangeResizeInformation(SMOrientation updatedOrientation, Size currentSwitchSize, Size maximumContentElementSize)
        {
            // Any orientation other than Vertical gets the horizontal rules.
            SizeWithMinimums desiredControlSize = updatedOrientation == SMOrientation.Vertical ?
                GetVerticalOrientationResizeInformation(currentSwitchSize, maximumContentElementSize) :
                GetHorizontalOrientationResizeInformation(currentSwitchSize, maximumContentElementSize);
            return desiredControlSize;
        }

        /// <summary>
        /// GetVerticalOrientationResizeInformation
        /// </summary>
        /// <param name="currentSwitchSize">current switch size</param>
        /// <param name="maximumContentElementSize">max content width</param>
        /// <returns>resize information</returns>
        private static SizeWithMinimums GetVerticalOrientationResizeInformation(Size currentSwitchSize, Size maximumContentElementSize)
        {
            // A nonzero content width adds 5 units of spacing to the width-side sums below.
            bool isMitterSet = maximumContentElementSize.Width > 0;

            // Stacked contents each fill 85% of half the height. Example: content height 10 gives
            // 23.5, so the 24 floor wins.
            double hightByContent = maximumContentElementSize.Height * 2 / MaxContentHeightToControlHeightRatioForVerticalSwitch;
            double minimumSwitchHeight = Math.Max(24, hightByContent);
            double minimumSwitchWidth = 12 + maximumContentElementSize.Width;
            if (isMitterSet)
            {
                minimumSwitchWidth += 5;
            }

            // Carries the old cross-axis padding (old height minus content height) over to the new
            // width, with the content width in place of the height.
            double residualHeight = currentSwitchSize.Height - maximumContentElementSize.Height + maximumContentElementSize.Width;
            if (isMitterSet)
            {
                residualHeight += 5;
            }

            // Example from 100×30 with 20×10 content: minimum width 12+20+5 = 37, residual
            // 30−10+20+5 = 45, so the new width is 45 and the new height max(100, 24) = 100.
            double desiredControlHeight = Math.Max(residualHeight, minimumSwitchWidth);
            double desiredControlWidth = Math.Max(currentSwitchSize.Width, minimumSwitchHeight);

            // The constructor takes width, height, minWidth, minHeight, as in
            // CalculateSwitchSizes, so desiredControlHeight here becomes the new width and
            // desiredControlWidth the new height.
            return new SizeWithMinimums(desiredControlHeight, desiredControlWidth, minimumSwitchWidth, minimumSwitchHeight);
        }

        /// <summary>
        /// GetHorizontalOrientationResizeInformation
        /// </summary>
        /// <param name="currentSwitchSize">current swtitch size</param>
        /// <param name="maximumContentElementSize">max content width</param>
        /// <returns>Resize information</returns>
        private static SizeWithMinimums GetHorizontalOrientationResizeInformation(Size currentSwitchSize, Size maximumContentElementSize)
        {
            // Side-by-side contents each fill 85% of half the width; the minimum width never drops
            // below 24.
            double widthByContent = maximumContentElementSize.Width * 2 / MaxContentWidthToControlWidthRatioForHorizontalSwitch;
            double minimumSwitchWidth = Math.Max(24, widthByContent);
            double minimumSwitchHeight = 8 + maximumContentElementSize.Height;

            // Old width minus content width (and minus spacing) is the cross-axis padding carried
            // into the new height.
            double residualWidth = currentSwitchSize.Width - maximumContentElementSize.Width;

            if (maximumContentElementSize.Width > 0)
            {
                residualWidth -= 5;
            }

            // Example from 45×100 with 20×10 content: minimum width 47.06, so width max(100,
            // 47.06) = 100; height max(45−20−5+10, 18) = 30, which undoes the vertical example.
            double desiredControlWidth = Math.Max(currentSwitchSize.Height, minimumSwitchWidth);
            double desiredControlHeight = Math.Max(residualWidth + maximumContentElementSize.Height, minimumSwitchHeight);

            return new SizeWithMinimums(desiredControlWidth, desiredControlHeight, minimumSwitchWidth, minimumSwitchHeight);
        }

        /// <summary>
        /// GetContentElementSize
        /// </summary>
        /// <param name="booleanSwitch">object instance</param>
        /// <param name="contentElement">content template element</param>
        /// <returns>size</returns>
        private static Size GetContentElementSize(Switch booleanSwitch, ContentElement contentElement)
        {
            // Both parts are looked up on every call and only one is kept, so each call walks the
            // visual tree.
            FrameworkElement trueContent, falseContent;
            GetContentElements(booleanSwitch, out trueContent, out falseContent);
            FrameworkElement targetElement = contentElement == ContentElement.TrueElement ? trueContent : falseContent;
            // Size.Empty, not 0×0, signals a missing part so callers can tell it apart with
            // IsEmpty.
            if (targetElement == null)
            {
                return Size.Empty;
            }

            return new Size(targetElement.ActualWidth, targetElement.ActualHeight);
        }

        /// <summary>
        /// Updates switch size when display mode is toggled.
        /// </summary>
        /// <param name="switchModel">Target switch model.</param>
        /// <param name="booleanSwitch">Switch control instance.</param>
        /// <param name="isRolledBack">bool indicating is transaction is rolling back</param>
        internal static void UpdateSwitchSizeWhenTogglingContentVisibility(BooleanSwitchModel switchModel, Switch booleanSwitch, bool isRolledBack)
        {
            // Null inputs and slider-shaped switches are left alone.
            if (!IsValidInputForTogglingContentVisibility(switchModel, booleanSwitch))
            {
                return;
            }

            // On rollback only the element's visibilities are resynced to the model and no size is
            // written.
            if (isRolledBack)
            {
                booleanSwitch.ApplyBooleanSwitchContentVisibilityFromSwitchModel(switchModel);
                return;
            }

            // Order matters: measure with the old visibility, copy the model's visibility onto the
            // element, then measure again. Measuring after the copy only would give zero deltas.
            Tuple<Size, Size> previousContentElementSizes = GetDesiredContentElementSize(booleanSwitch);
            booleanSwitch.ApplyBooleanSwitchContentVisibilityFromSwitchModel(switchModel);
            Tuple<Size, Size> currentContentElementSizes = GetDesiredContentElementSize(booleanSwitch);

            SizeWithMinimums desiedSizes = CalculateSwitchSizes(switchModel, booleanSwitch, previousContentElementSizes, currentContentElementSizes);

            TransactModelSizeChanges(switchModel, desiedSizes);
        }

        /// <summary>
        /// IsValidInputForTogglingContentVisibility
        /// </summary>
        /// <param name="switchModel">switch model</param>
        /// <param name="booleanSwitch">switch element</param>
        /// <returns>true or false value</returns>
        private static bool IsValidInputForTogglingContentVisibility(BooleanSwitchModel switchModel, Switch booleanSwitch)
        {
            if (switchModel == null || booleanSwitch == null)
            {
                return false;
            }
            return switchModel.Shape != SwitchShape.Slider;
        }

        /// <summary>
        /// ApplyBooleanSwitchContentVisibilityFromSwitchModel
        /// </summary>
        /// <param name="booleanSwitch">boolean switch value</param>
        /// <param name="switchModel">boolean switch model</param>
        private static void ApplyBooleanSwitchContentVisibilityFromSwitchModel(this Switch booleanSwitch, BooleanSwitchModel switchModel)
        {
            // Both visibilities are copied every time, whichever one changed.
            booleanSwitch.ContentVisibility = switchModel.ContentVisibility;
            booleanSwitch.FalseContentVisibility = switchModel.FalseContentVisibility;
        }

        /// <summary>
        /// CalculateSwitchSizes
        /// </summary>
        /// <param name="switchModel">model instance</param>
        /// <param name="booleanSwitch">element instance</param>
        /// <param name="oldSizes">old sizes</param>
        /// <param name="newSizes">new size</param>
        /// <returns>resizing factors</returns>
        private static SizeWithMinimums CalculateSwitchSizes(BooleanSwitchModel switchModel, Switch booleanSwitch, Tuple<Size, Size> oldSizes, Tuple<Size, Size> newSizes)
        {
            // Deltas stay zero when the shape is not Rectangle and the orientation is neither
            // horizontal nor vertical.
            double widthDelta = 0;
            double minWidthDelta = 0;
            double heightDelta = 0;
            double minHeightDelta = 0;

            // Tallest content before and after the toggle.
            double oldContentMax = Math.Max(GetTrueContentHeight(oldSizes), GetFalseContentHeight(oldSizes));
            double newContentMax = Math.Max(GetTrueContentHeight(newSizes), GetFalseContentHeight(newSizes));

            // Rectangle contents sit side by side, so widths add. Example: true 30 and false 25
            // give 55; collapsing false measures it as 0×0, so the sum is 30 and width changes by
            // -25.
            if (switchModel.Shape == SwitchShape.Rectangle)
            {
                double oldContentSum = GetTrueContentWidth(oldSizes) + GetFalseContentWidth(oldSizes);
                double newContentSum = GetTrueContentWidth(newSizes) + GetFalseContentWidth(newSizes);

                widthDelta = Math.Round(newContentSum - oldContentSum, MidpointRounding.AwayFromZero);
                minWidthDelta = widthDelta;

                heightDelta = Math.Round(newContentMax - oldContentMax, MidpointRounding.AwayFromZero);
                minHeightDelta = heightDelta;
            }
            else if (switchModel.Orientation == SMOrientation.Horizontal)
            {
                // Width grows only if the widest new content overflows 85% of half the current
                // width. The minimum follows the widest content's change, scaled and doubled, and
                // may shrink.
                widthDelta = GetDeltaWidth(booleanSwitch.ActualWidth, newSizes);
                minWidthDelta = GetDeltaMinWidth(oldSizes, newSizes);

                heightDelta = Math.Round(newContentMax - oldContentMax, MidpointRounding.AwayFromZero);
                minHeightDelta = heightDelta;
            }
            else if (switchModel.Orientation == SMOrientation.Vertical)
            {
                // Despite the names, these hold the widest content before and after; across a
                // vertical switch width follows them directly.
                double oldContentMin = Math.Max(GetTrueContentWidth(oldSizes), GetFalseContentWidth(oldSizes));
                double newContentMin = Math.Max(GetTrueContentWidth(newSizes), GetFalseContentWidth(newSizes));

                widthDelta = Math.Round(newContentMin - oldContentMin, MidpointRounding.AwayFromZero);
                minWidthDelta = widthDelta;

                heightDelta = GetDeltaHeight(booleanSwitch.ActualHeight, newSizes);
                minHeightDelta = GetDeltaMinHeight(oldSizes, newSizes);
            }

            // Deltas are applied to the live element's actual and minimum sizes, not to the
            // model's stored values.
            double desiredControlWidth = booleanSwitch.ActualWidth + widthDelta;
            double desiredControlHeight = booleanSwitch.ActualHeight + heightDelta;
            double desiredMinimumWidth = booleanSwitch.MinWidth + minWidthDelta;
            double desiredMinimumHeight = booleanSwitch.MinHeight + minHeightDelta;

            return new SizeWithMinimums(desiredControlWidth, desiredControlHeight, desiredMinimumWidth, desiredMinimumHeight);
        }

        /// <summary>
        /// InvertDimensionSizes
        /// </summary>
        /// <param name="model">model being inverted</param>
        private static SizeWithMinimums InvertDimensionSizes(VisualModel model)
        {
            // Model sizes are floats; the result swaps height with width and minHeight with
            // minWidth.
            float updatedHeight = model.Height;
            float updatedWidth = model.Width;
            float updatedMinHeight = model.MinHeight;
            float updatedMinWidth = model.MinWidth;

            return new SizeWithMinimums(updatedHeight, updatedWidth, updatedMinHeight, updatedMinWidth);
        }

        /// <summary>
        /// TransactModelSizeChanges
        /// </summary>
        /// <param name="switchModel">model instance</param>
        /// <param name="desiredModelSizes">desired size</param>
        private static void TransactModelSizeChanges(BooleanSwitchModel switchModel, SizeWithMinimums desiredModelSizes)
        {
            // Position is passed unchanged, so only sizes move.
            UpdateSize(switchModel, desiredModelSizes.Width, desiredModelSizes.Height, switchModel.Left, switchModel.Top, desiredModelSizes.MinWidth, desiredModelSizes.MinHeight);
        }

        /// <summary>
        /// GetDeltaWidth
        /// </summary>
        /// <param name="actualControlWidth">old actual width</param>
        /// <param name="newSizes">new sizes</param>
        private static double GetDeltaWidth(double actualControlWidth, Tuple<Size, Size> newSizes)
        {
            // Widest content after the change, checked against the current control width.
            double newContentWidth = Math.Max(GetTrueContentWidth(newSizes), GetFalseContentWidth(newSizes));

            return GetDeltaSizeCore(actualControlWidth, newContentWidth);
        }

        /// <summary>
        /// GetDeltaHeight
        /// </summary>
        /// <param name="actualControHeight">actual control height</param>
        /// <param name="newSizes">new sizes</param>
        private static double GetDeltaHeight(double actualControHeight, Tuple<Size, Size> newSizes)
        {
            // Tallest content after the change, checked against the current control height.
            double newContentHeight = Math.Max(GetTrueContentHeight(newSizes), GetFalseContentHeight(newSizes));

            return GetDeltaSizeCore(actualControHeight, newContentHeight);
        }

        /// <summary>
        /// GetDeltaSizeCore
        /// </summary>
        /// <param name="actualControSize">actual control size</param>
        /// <param name="newContentSize">new content size</param>
        private static double GetDeltaSizeCore(double actualControSize, double newContentSize)
        {
            // Example: size 100 allows 42.5; content 51 gives (8.5/0.85)×2 = 20. Content that fits
            // returns 0, so the control never shrinks along this axis.
            double maxControlContentSize = (actualControSize / 2) * MaxContentHeightToControlHeightRatioForVerticalSwitch;

            if (newContentSize > maxControlContentSize)
            {
                return Math.Round((newContentSize - maxControlContentSize) / MaxContentHeightToControlHeightRatioForVerticalSwitch * ContentCount, MidpointRounding.AwayFromZero);
            }
            return 0;
        }

        /// <summary>
        /// GetDeltaMinWidth
        /// </summary>
        /// <param name="oldSizes">old size</param>
        /// <param name="newSizes">new size</param>
        private static double GetDeltaMinWidth(Tuple<Size, Size> oldSizes, Tuple<Size, Size> newSizes)
        {
            double oldContentMin = Math.Max(GetTrueContentWidth(oldSizes), GetFalseContentWidth(oldSizes));
            double newContentMin = Math.Max(GetTrueContentWidth(newSizes), GetFalseContentWidth(newSizes));

            // Can be negative. Example: widest content 34 going to 0 gives -34/0.85×2 = -80;
            // UpdateSize later keeps the minimum at 0 or more.
            return Math.Round((newContentMin - oldContentMin) / MaxContentWidthToControlWidthRatioForHorizontalSwitch * ContentCount, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// GetDeltaMinHeight
        /// </summary>
        /// <param name="oldSizes">old size</param>
        /// <param name="newSizes">new size</param>
        private static double GetDeltaMinHeight(Tuple<Size, Size> oldSizes, Tuple<Size, Size> newSizes)
        {
            double oldContentMin = Math.Max(GetTrueContentHeight(oldSizes), GetFalseContentHeight(oldSizes));
            double newContentMin = Math.Max(GetTrueContentHeight(newSizes), GetFalseContentHeight(newSizes));

            // Same scaling for heights, used by vertical switches.
            return Math.Round((newContentMin - oldContentMin) / MaxContentHeightToControlHeightRatioForVerticalSwitch * ContentCount, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// GetDesiredContentElementSize
        /// </summary>
        /// <param name="booleanSwitch">switch element</param>
        /// <returns>a tuple of size</returns>
        private static Tuple<Size, Size> GetDesiredContentElementSize(ContentControl booleanSwitch)
        {
            // Stays 0×0 when either part is missing, so the before and after measurements are
            // equal and the deltas cancel.
            Size trueContentDesiredSize = new Size(0d, 0d);
            Size falseContentDesiredSize = new Size(0d, 0d);
            FrameworkElement trueContent, falseContent;
            GetContentElements(booleanSwitch, out trueContent, out falseContent);

            if (trueContent != null
                && falseContent != null)
            {
                // Unlimited space gives the natural size including margins; a collapsed part
                // measures 0×0, which is how hiding content shrinks the control.
                trueContent.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                falseContent.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));

                trueContentDesiredSize = trueContent.DesiredSize;
                falseContentDesiredSize = falseContent.DesiredSize;
            }

            return new Tuple<Size, Size>(trueContentDesiredSize, falseContentDesiredSize);
        }

        /// <summary>
        /// GetTrueContentWidth
        /// </summary>
        /// <param name="sizes">size</param>
        private static double GetTrueContentWidth(Tuple<Size, Size> sizes)
        {
            // Item1 is the true content and Item2 the false content, in the order
            // GetDesiredContentElementSize builds the tuple.
            return sizes.Item1.Width;
        }

        /// <summary>
        /// GetTrueContentHeight
        /// </summary>
        /// <param name="sizes">size</param>
        private static double GetTrueContentHeight(Tuple<Size, Size> sizes)
        {
            return sizes.Item1.Height;
        }

        /// <summary>
        /// GetFalseContentWidth
        /// </summary>
        /// <param name="sizes">size</param>
        private static double GetFalseContentWidth(Tuple<Size, Size> sizes)
        {
            return sizes.Item2.Width;
        }

        /// <summary>
        /// GetFalseContentHeight
        /// </summary>
        /// <param name="sizes">size</param>
        private static double GetFalseContentHeight(Tuple<Size, Size> sizes)
        {
            return sizes.Item2.Height;
        }

        /// <summary>
        /// Updates control content.
        /// </summary>
        /// <param name="model">Target model.</param>
        /// <param name="booleanElement">Switch control instance.</param>
        /// <param name="content">Content to set.</param>
        public static void UpdateContent(VisualModel model, ContentControl booleanElement, object content)
        {
            // A null element makes the call do nothing, not even set the content.
            if (booleanElement == null)
            {
                return;
            }

            // Early exit for anything that's not a button or switch.
            BooleanButtonModel booleanButtonModel = model as BooleanButtonModel;
            // Non-button boolean controls, and buttons whose content is an image, only get the new
            // content; no resize is done.
            if ((booleanButtonModel == null && model is BooleanControlModel) || (booleanButtonModel != null && booleanButtonModel.Content is ImageModel))
            {
                booleanElement.SetValue(ContentControl.ContentProperty, content);
                return;
            }

            // Other elements that are not BooleanButton are left untouched, and their content is
            // not set.
            BooleanButton booleanButton = booleanElement as BooleanButton;
            if (booleanButton == null)
            {
                return;
            }

            // Get the current size of the inner content.
            booleanButton.SetValue(ContentControl.ContentProperty, content);
            // The forced layout arranges the new content inside the current button size, so
            // ActualWidth/ActualHeight below are the clipped size, not the size before the change.
            booleanButton.UpdateLayout();
            FrameworkElement trueContentElement, falseContentElement;
            GetContentElements(booleanButton, out trueContentElement, out falseContentElement);
            // Without the content presenter no size can be measured, but the content stays set.
            if (trueContentElement == null)
            {
                return;
            }

            // Arranged size of the new content within the current button.
            Size oldContentSize = new Size(trueContentElement.ActualWidth, trueContentElement.ActualHeight);

            // Get the desired content size.
            trueContentElement.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            Size desiredContentSize = new Size(trueContentElement.DesiredSize.Width, trueContentElement.DesiredSize.Height);

            // Base is the button's actual size, not the model's.
            double newWidth = booleanButton.ActualWidth;
            double newHeight = booleanButton.ActualHeight;
            // Growth happens only when the desired content is bigger than its arranged size, and
            // then only by the content's own growth.
            if (desiredContentSize.Width > oldContentSize.Width)
            {
                newWidth += desiredContentSize.Width - oldContentSize.Width;
            }

            if (desiredContentSize.Height > oldContentSize.Height)
            {
                newHeight += desiredContentSize.Height - oldContentSize.Height;
            }

            // Minimums are the content's own desired size with a floor of 13 per axis. Example:
            // desired 8×20 gives minimums 13×20.
            UpdateSize(model, newWidth, newHeight, model.Left, model.Top,
                Math.Max(desiredContentSize.Width, 13), Math.Max(desiredContentSize.Height, 13));
        }

        /// <summary>
        /// Finds framework element by name.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="name">Name to find.</param>
        private static FrameworkElement FindChildByName(FrameworkElement parent, string name)
        {
            // Depth-first search: each child's name is checked before its subtree, and the first
            // ordinal (case-sensitive) match wins. Null is returned if none is found.
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; ++i)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (String.CompareOrdinal(((FrameworkElement)child).Name, name) == 0)
                {
                    return (FrameworkElement)child;
                }

                FrameworkElement childElement = FindChildByName((FrameworkElement)child, name);
                if (childElement != null)
                {
                    return childElement;
                }
            }

            return null;
        }

        /// <summary>
        /// For switches, looks up the true and false content parts; for buttons, looks up the
        /// single content presenter and gives null for the false part. Any other control or null
        /// gives two nulls.
        /// </summary>
        internal static void GetContentElements(ContentControl booleanButton, out FrameworkElement trueContentElement, out FrameworkElement falseContentElement)
        {
            trueContentElement = null;
            falseContentElement = null;
            if (booleanButton != null)
            {
                // The switch test runs first, so a control passing both type tests is treated as a
                // switch.
                if (booleanButton is BooleanContentButton)
                {
                    InteractiveTemplateBehavior behavior = InteractiveTemplateBehavior.GetInteractiveTemplateManager(booleanButton);
                    string switchContent = LocalizationHelpers.NotLocalized("PART_ContentTrue");
                    string falseSwitchContent = LocalizationHelpers.NotLocalized("PART_ContentFalse");
                    // When a template behavior is attached and not in interactive mode, the
                    // rendered text parts are searched instead; with no behavior the interactive
                    // names are kept.
                    if (behavior != null && !behavior.IsInInteractiveMode)
                    {
                        switchContent = LocalizationHelpers.NotLocalized("PART_RenderedTextElement");
                        falseSwitchContent = LocalizationHelpers.NotLocalized("PART_FalseRenderedTextElement");
                    }

                    trueContentElement = BooleanResizeHelper.FindChildByName(booleanButton, switchContent);
                    falseContentElement = BooleanResizeHelper.FindChildByName(booleanButton, falseSwitchContent);
                }
                else if (booleanButton is BooleanButton)
                {
                    InteractiveTemplateBehavior behavior = InteractiveTemplateBehavior.GetInteractiveTemplateManager(booleanButton);
                    string buttonContent = LocalizationHelpers.NotLocalized("PART_InteractiveContentPresenter");
                    if (behavior != null && !behavior.IsInInteractiveMode)
                    {
                        buttonContent = LocalizationHelpers.NotLocalized("PART_ContentPresenter");
                    }

                    trueContentElement = BooleanResizeHelper.FindChildByName(booleanButton, buttonContent);
                    // Buttons have a single content part, so callers must handle a null false
                    // element.
                    falseContentElement = null;
                }
            }
        }

        /// <summary>
        /// Transactionally set model height and width.
        /// </summary>
        /// <param name="model">Target model.</param>
        /// <param name="width">Model new width.</param>
        /// <param name="height">Model new height.</param>
        /// <param name="left">Model left.</param>
        /// <param name="top">Model new top.</param>
        /// <param name="minWidth">Model new min width.</param>
        /// <param name="minHeight">Model new min height.</param>
        private static void UpdateSize(VisualModel model, double width, double height, double left, double top, double minWidth, double minHeight)
        {
            // A width or height that is zero or negative skips the whole update, including
            // position and minimums.
            if (height > 0 && width > 0)
            {
                // All changed values are set inside one transaction call.
                model.TransactionManager.TransactViewControlsSizeBehavior("Update boolean button switchModel size", () =>
                {
                    // The raw width is compared but the width written is raised to the minimum.
                    // Example: width 40 with minimum 50 writes 50.
                    if (width != model.Width)
                    {
                        model.Width = (float)Math.Max(width, minWidth);
                    }

                    if (height != model.Height)
                    {
                        model.Height = (float)Math.Max(height, minHeight);
                    }

                    // Position is written only when it differs from the model.
                    if (left != model.Left)
                    {
                        model.Left = (float)left;
                    }

                    if (top != model.Top)
                    {
                        model.Top = (float)top;
                    }

                    if (minWidth != model.MinWidth)
                    {
                        // Minimums are clamped at 0 because the deltas that built them can be
                        // negative.
                        model.MinWidth = Math.Max((float)minWidth, 0);
                    }

                    if (minHeight != model.MinHeight)
                    {
                        model.MinHeight = Math.Max((float)minHeight, 0);
                    }
                });
            }
        }

        /// <summary>
        /// Chooses which content part GetContentElementSize returns.
        /// </summary>
        private enum ContentElement
        {
            TrueElement,
            FalseElement
        }
    }
}
