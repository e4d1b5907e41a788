using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System.Windows;
using MethodCallViewModel = NationalInstruments.Design.MethodCallViewModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for an FPGA DSPIN integration node and a Host DSPIN integration node
    /// </summary>
    public abstract class DspIntegrationNodeViewModel : MocMethodCallViewModel
    {
        /// <summary>
        /// Harness border thicknesses in pixels, shared by the ring, its background and the icon
        /// margins so that all the layers line up.
        /// </summary>
        public const int HarnessTopThickness = 23;
        public const int HarnessSideThickness = 4;
        public const int HarnessBottomThickness = 4;
        public const int PaddingFactor = 3;

        /// <summary>
        /// Constructs a <see cref="DspIntegrationNodeViewModel"/> from a <see cref="MocCommonMethodCall"/>.
        /// </summary>
        /// <param name="element">Backing <see cref="MocCommonMethodCall"/>.</param>
        protected DspIntegrationNodeViewModel(MocCommonMethodCall element) : base(element)
        {
        }

        /// <inheritdoc />
        public override bool CanChangeTemplate => false;

        /// <summary>
        /// The harness border of a DSPIN Node.
        /// </summary>
        protected NineGridData HarnessBorder
        {
            get
            {
                // The top slice uses HarnessTopThickness, 23, so the top band of the nine-grid
                // keeps its height while the middle stretches.
                var imageCornerSize = 7;  // special case where corner size is [7 23 7 7] px.
                var bottomCornerSize = 7;
                return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/DSPIN_Harness"),
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Slicing = new SMThickness(imageCornerSize, HarnessTopThickness, imageCornerSize, bottomCornerSize)
                };
            }
        }

        /// <summary>
        /// The highlightable side banding of the harness.
        /// </summary>
        protected NineGridData GetHarnessRing(SMSize size)
        {
            var imageCornerSize = 7;
            // The top slice here is 26, not the 23 used for the border, so the ring's top band is
            // sliced differently from the border image.
            var imageBottomPadding = 26;  // special case where padding is [7 26 7 7] px.
            var imageBottomCornerSize = 7;
            return new ViewModelImageData(this)
            {
                ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/DSPIN_HarnessRing"),
                Height = size.Height + HarnessTopThickness + HarnessBottomThickness,
                Width = size.Width + HarnessSideThickness + HarnessSideThickness,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Top,
                Slicing = new SMThickness(imageCornerSize, imageBottomPadding, imageCornerSize, imageBottomCornerSize)
            };
        }
        /// <summary>
        /// The highlightable background of the harness.
        /// </summary>
        protected NineGridData GetHarnessRingBackground(SMSize size)
        {
            var background = StockAssets.GetLightPrimitiveRectangle(this);
            // Left and top margins are one pixel smaller than the harness, so the background
            // starts one pixel up and to the left under the border.
            background.Margin = new SMThickness(HarnessSideThickness - 1, HarnessTopThickness - 1, HarnessSideThickness, HarnessBottomThickness);
            background.Slicing = new SMThickness(7);
            background.Height = size.Height;
            background.Width = size.Width;
            background.HorizontalAlignment = HorizontalAlignment.Center;
            background.VerticalAlignment = VerticalAlignment.Top;
            return background;
        }
        
        /// <summary>
        /// The actual icon with fpga/host specific content.
        /// </summary>
        protected NineGridData DspIcon
        {
            get
            {
                var iconViewModel = new ViewModelImageData(this)
                {
                    Margin = new SMThickness(HarnessSideThickness, HarnessTopThickness, HarnessSideThickness, HarnessBottomThickness),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Top,
                    ImageSource = this.GetTargetIcon()
                };

                // The size is taken from the image only when one is present; otherwise the width
                // and height are left unset.
                if (iconViewModel.ImageSource != null)
                {
                    iconViewModel.Width = (float)iconViewModel.ImageSource.Width;
                    iconViewModel.Height = (float)iconViewModel.ImageSource.Height;
                }
                
                // Check the validity of the icon.  if it's invalid use the unresolved sub vi icon.
                if (!iconViewModel.IsValid)
                {
                    // The unresolved icon is always given a fixed 50x50 size, so the harness
                    // around it keeps a known size.
                    iconViewModel.ImageUri = new ResourceUri(typeof(MethodCallViewModel), "SourceModel/Designer/Resources/UnresolvedSubVI");
                    iconViewModel.Width = 50;
                    iconViewModel.Height = 50;
                }
                return iconViewModel;
            }
        }
    }
}
