/*
 * Code-behind for a launcher page that shows soft front panel tiles in a list box, built on a base
 * control that handles overlays and wrap-panel layout. InitializeTemplateParts reads the tile
 * margin and tile dimensions from resources, and both TileSize and
 * CalculateSoftFrontPanelTileMargin depend on those values. When a tile's project is not active,
 * clicking it opens the tile with NewProjectParameter instead of showing the overlay.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SoftFrontPanel.Launcher;

namespace NationalInstruments.Restricted.SoftFrontPanel.Launcher
{
    public partial class SoftFrontPanelPageControl : SupportLauncherSpeedBumpsControl<SoftFrontPanelTile>, ILauncherPageControl
    {
        public const string NewProjectParameter = "NewProject";
        public const string AddToProjectParameter = "AddToProject";

        private double _tileWidth;
        private double _tileHeight;

        public SoftFrontPanelPageControl()
        {
            InitializeComponent();

        }

        protected override ItemsControl LauncherSpeedBumpItemsControl
        {
            get { return SoftFrontPanelListBox; }
            // The base class always gets SoftFrontPanelListBox here, and any attempt to set this
            // property throws.
            set { throw new System.NotSupportedException(); }
        }
        public override ScrollViewer ParentScrollViewer { get; set; }

        /// <summary>
        /// Size (including margin) of the tile, for use with <see cref="WrapPanel"/> size computation.
        /// </summary>
        protected override Size TileSize
        {
            get
            {
                // Margins are added around the tile size from resources. For example, a 200-wide
                // tile with left and right margins of 8 gives 216. Until InitializeTemplateParts
                // runs, the tile dimensions are zero, so only the margins count.
                double tileWidth = TileMargin.Left + _tileWidth + TileMargin.Right;
                double tileHeight = TileMargin.Top + _tileHeight + TileMargin.Bottom;
                return new Size(tileWidth, tileHeight);
            }
        }

        public override Thickness TileMargin { get; set; }

        public override Thickness ItemsControlMargin { get; set; }
        public Thickness WrapPanelMargin { get; set; }

        protected override int GetIndexOfViewModel(SoftFrontPanelTile viewModel)
        {
            return SoftFrontPanelListBox.Items.IndexOf(viewModel);
        }

        protected override void InitializeTemplateParts()
        {
            //ParentScrollViewer does not have a visual parent when the templates get applied
            Loaded += (o, e) => ParentScrollViewer = VisualTreeWalker.FindAncestorOfType<ScrollViewer>(this);
            
            TileMargin = (Thickness)FindResource("TileMargin");
            // A negative right margin the size of one tile's right margin lets the last column's
            // trailing margin overhang the panel's right edge. With a right margin of 8, the
            // panel's right margin is -8.
            WrapPanelMargin = new Thickness(0, 0, TileMargin.Right * -1, 0);
            _tileWidth = (double) FindResource("SoftFrontPanelTileWidth");
            _tileHeight = (double)FindResource("SoftFrontPanelTileHeight");
        }

        protected override void ExecutedShowLeafOverlayCommand(ICommandParameter commandParameter, ICompositionHost host, DocumentEditSite documentEditSite)
        {
            var viewModel = (SoftFrontPanelTile)commandParameter.Parameter;
            // With no active project, the tile's Open command runs with NewProjectParameter, and
            // the overlay the base class would show is skipped.
            if (!viewModel.IsProjectActive)
            {
                viewModel.Open.Execute(NewProjectParameter);
            }
            else
            {
              base.ExecutedShowLeafOverlayCommand(commandParameter, host, documentEditSite);
            }
        }

        protected override bool CanExecuteShowOverlayCommand(ICommandParameter commandParameter, ICompositionHost host, DocumentEditSite documentEditSite)
        {
            return true;
        }

	    public LauncherPageViewModel Page => null;

        /// <summary>
        /// Gets a tile's margin (<see cref="SoftFrontPanelTileMarginConverter"/>): the tile margin, without its left
        /// side for a tile in the first column, so that the first column lines up with the page's edge.
        /// </summary>
        public Thickness CalculateSoftFrontPanelTileMargin(SoftFrontPanelTile tile)
        {
            // The Y component of the wrap-panel coordinates is used as the column index.
            var column = GetWrapPanelCoordinatesOfViewModel(tile).Y;
            return column == 0 ? new Thickness(0, TileMargin.Top, TileMargin.Right, TileMargin.Bottom) : TileMargin;
        }
    }
}
