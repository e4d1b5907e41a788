using System;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    // Written new (declared in no part): the view the graph view factory creates; its data context is the graph panel
    // view model, which reaches it through IGraphDataView.

    /// <summary>
    /// The graph viewer: the thumbnail graph over the active graph view, beside the plot cards.
    /// </summary>
    public partial class GraphDataView : UserControl, IDataView, IGraphDataView, IDataViewWithMode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphDataView"/> class.
        /// </summary>
        public GraphDataView()
        {
            InitializeComponent();
        }

        /// <inheritdoc />
        public PlatformVisual View => this;

        // The view's sizes, as the data view contract gives them to the probe windows (declared here so that a
        // runtime without the framework element's assembly can still load the type).
        double IDataView.Width { get => Width; set => Width = value; }
        
        double IDataView.Height { get => Height; set => Height = value; }
        
        double IDataView.MinWidth { get => MinWidth; set => MinWidth = value; }
        
        double IDataView.MinHeight { get => MinHeight; set => MinHeight = value; }

        /// <inheritdoc />
        public CardPanelView CardPanelView => CardPanel;

        /// <inheritdoc />
        public GraphThumbnail ThumbnailGraph => Thumbnail;

        /// <inheritdoc />
        public ContentControl ContentContainer => Container;

        /// <inheritdoc />
        public IGraphPanelViewModel ViewModel => DataContext as IGraphPanelViewModel;

        /// <summary>
        /// Gets or sets the graph panel's mode by its name (a <see cref="GraphViewerMode"/>); other names are ignored.
        /// </summary>
        public string CurrentMode
        {
            get => ViewModel?.CurrentMode.ToString();
            set
            {
                if (ViewModel != null && Enum.TryParse(value, out GraphViewerMode mode))
                {
                    ViewModel.CurrentMode = mode;
                }
            }
        }

        /// <inheritdoc />
        public void RefreshAxis()
        {
            ViewModel?.TimeDomainGraph?.InvalidateVisual();
            ThumbnailGraph.InvalidateVisual();
        }
    }
}
