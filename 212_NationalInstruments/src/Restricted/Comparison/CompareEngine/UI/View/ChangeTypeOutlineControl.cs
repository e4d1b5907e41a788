/*
 * Draws an outline control around an adorned element to mark the kind of change made to it. It
 * extends ObjectOutlineControl and keeps the adorned element and its modifier, both given at
 * construction and read-only after that. It pins both offsets to zero. While measuring, it scales
 * the margins of two template parts by the view model's zoom level before the base measure runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Shell;
using Border = System.Windows.Controls.Border;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Represents a border around the UIElement indicating some type change on it.
    /// </summary>
    public class ChangeTypeOutlineControl : ObjectOutlineControl, IAdornedElementModifierOwner
    {
        static ChangeTypeOutlineControl()
        {
            // Overrides the default style key so WPF uses the style keyed to this type rather than
            // the base control's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ChangeTypeOutlineControl), new FrameworkPropertyMetadata(typeof(ChangeTypeOutlineControl)));
        }

        /// <summary>
        /// The view model, document, popup flag and adorner layer go to the base class; only the
        /// adorned element and modifier are stored here.
        /// </summary>
        public ChangeTypeOutlineControl(OneSideObjectViewModel viewModel, Document document, bool isPopupOnClickPosition, AdornerLayer adornerLayer, UIElement adornedElement, IAdornedElementModifier adornedElementModifier) : base(viewModel, document, isPopupOnClickPosition, adornerLayer)
        {
            AdornedElement = adornedElement;
            AdornedElementModifier = adornedElementModifier;
        }

        public UIElement AdornedElement { get; }
        public IAdornedElementModifier AdornedElementModifier { get; }

        /// <summary>
        /// Both offset overrides return zero in place of whatever the base class computes.
        /// </summary>
        public override double LeftOffset
        {
            get
            {
                return 0;
            }
        }

        public override double TopOffset
        {
            get
            {
                return 0;
            }
        }

        #region ChangeTypeControl 间隔

        /// <summary>
        /// These margins are in unscaled units and MeasureOverride multiplies each by ZoomLevel; at
        /// zoom 2 the image grid gets left 6, top 12, right 8 and bottom 12.
        /// </summary>
        public static double LeftMargin
        {
            get { return 3; }
        }

        public static double RightMargin
        {
            get { return 4; }
        }

        public static double TopMargin
        {
            get { return 6; }
        }

        public static double BottomMargin
        {
            get { return 6; }
        }

        public static double ChangeTypeIconWidth
        {
            get { return 16; }
        }

        #endregion

        protected override Size MeasureOverride(Size availableSize)
        {
            // Scale the image grid's margin to the zoom level.
            var imageGrid = (Grid)GetTemplateChild("PART_ImageGrid");
            // If the template is not applied yet (GetTemplateChild gives null) or DataContext is
            // not a OneSideObjectViewModel, the margins are left unchanged.
            var viewModel = DataContext as OneSideObjectViewModel;
            if (imageGrid != null && viewModel != null)
            {
                imageGrid.Margin = new Thickness(LeftMargin * viewModel.ZoomLevel, TopMargin * viewModel.ZoomLevel,
                    RightMargin * viewModel.ZoomLevel, BottomMargin * viewModel.ZoomLevel);
            }

            // resize the mask border's margin changing simulate border thickness scale to zoom level
            var maskBorder = (Border)GetTemplateChild("PART_MaskBorder");
            if (maskBorder != null && viewModel != null)
            {
                // Setting the mask border's margin to the zoom level on every side stands in for a
                // border whose thickness scales with zoom; at zoom 1.5 each side is 1.5.
                maskBorder.Margin = new Thickness(viewModel.ZoomLevel, viewModel.ZoomLevel, viewModel.ZoomLevel, viewModel.ZoomLevel);
            }

            // The margins are set before the base measure so that this measure pass already uses
            // them.
            return base.MeasureOverride(availableSize);
        }
    }
}
