/*
 * Builds the layered images that draw a DSP integration node: a harness background, a ring around
 * the inner icon, a light cover behind the ring, and the target icon itself. The node subclasses
 * read DspIcon first and pass its width and height to GetHarnessRing and GetHarnessRingBackground,
 * so the ring and cover are sized to whatever icon was resolved. The shared harness thickness
 * constants set how far the icon and cover are inset and how much the ring grows, which keeps the
 * layers lined up with each other.
 */
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceView;
using Assets = NationalInstruments.Design.StockAssets;
using MocResource = NationalInstruments.MocCommon.MocCommonResource;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Abstract View Model for the Dsp integration nodes.
    /// </summary>
    public abstract class DspIntegrationNodeViewModel : MocMethodCallViewModel
    {
        protected DspIntegrationNodeViewModel(MocCommonMethodCall element) : base(element)
        { }

        /// <summary>
        /// Harness border widths in pixels, shared by the ring size, the cover margin and the icon
        /// margin; changing one value moves all three layers together.
        /// </summary>
        public const int HarnessTopThickness = 23;
        public const int HarnessSideThickness = 4;
        public const int HarnessBottomThickness = 4;
        public const int PaddingFactor = 3;

        /// <summary>
        /// Returning false means the user can never swap the template for these nodes.
        /// </summary>
        public override bool CanChangeTemplate
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the icon data for the background
        /// </summary>
        protected NineGridData HarnessBorder
        {
            get
            {
                const int leftRightThickness = 7;
                const int bottomThickness = 7;

                // The top slice uses HarnessTopThickness, so the header band of the background
                // image is kept unstretched at the same height as the ring's top inset.
                var result = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof (MocResource),
                            "Resources/Diagram/Nodes/DSPIN_Harness"),
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Slicing = new SMThickness(leftRightThickness, HarnessTopThickness, leftRightThickness, bottomThickness),
                };

                return result;
            }
        }

        /// <summary>
        /// Gets the icon data for the border
        /// </summary>
        /// <param name="size">The size of the harness.</param>
        protected NineGridData GetHarnessRing(SMSize size)
        {
            // Slicing insets for the ring image; the top slice of 26 is larger than the 23-pixel
            // header offset used for its size.
            const int leftRightThickness = 7;
            const int topThickness = 26;
            const int bottomThickness = 7;

            // The ring wraps the given size with the harness borders, for example a 50 by 50 icon
            // gives a ring 58 wide (50 + 4 + 4) and 77 tall (50 + 23 + 4).
            NineGridData result = new ViewModelImageData(this)
            {
                ImageUri = new ResourceUri(typeof (MocResource),
                        "Resources/Diagram/Nodes/DSPIN_HarnessRing"),
                Slicing = new SMThickness(leftRightThickness, topThickness, leftRightThickness, bottomThickness),
                Height = size.Height + HarnessTopThickness + HarnessBottomThickness,
                Width = size.Width + HarnessSideThickness + HarnessSideThickness,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Top,
            };
            
            return result;
        }

        /// <summary>
        /// Gets the icon data for a cover drawn behind the harness
        /// </summary>
        /// <param name="size">The size of the background harness.</param>
        protected NineGridData GetHarnessRingBackground(SMSize size)
        {
            var result = Assets.GetLightPrimitiveRectangle(this);
            // The left and top margins are one pixel less than the icon's inset, so the cover
            // reaches one pixel further left and up than the icon, under the ring's inner edge.
            result.Margin = new SMThickness(HarnessSideThickness - 1, HarnessTopThickness - 1, HarnessSideThickness, HarnessBottomThickness);
            result.Slicing = new SMThickness(7);
            result.Height = size.Height;
            result.Width = size.Width;
            result.HorizontalAlignment = HorizontalAlignment.Center;
            result.VerticalAlignment = VerticalAlignment.Top;

            return result;
        }

        /// <summary>
        /// Gets the widespread DSP icon 
        /// </summary>
        protected NineGridData DspIcon
        {
            get
            {
                var result = new ViewModelImageData(this)
                {
                    Margin = new SMThickness(HarnessSideThickness, HarnessTopThickness, HarnessSideThickness, HarnessBottomThickness),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Top
                };

                // The icon size comes from the image itself when one is found, so the ring and
                // cover follow the image's real dimensions.
                result.ImageSource = this.GetTargetIcon();
                if(result.ImageSource != null)
                {
                    result.Width = (float)result.ImageSource.Width;
                    result.Height = (float)result.ImageSource.Height;
                }

                // When no usable icon is found, a fixed 50 by 50 unresolved image is used, so the
                // ring still gets a nonzero size.
                if(!result.IsValid)
                {
                    result.ImageUri = new ResourceUri(typeof(MethodCallViewModel), "SourceModel/Designer/Resources/UnresolvedSubVI");
                    result.Width = 50;
                    result.Height = 50;
                    return result;
                }

                return result;
            }
        }
    }
}
