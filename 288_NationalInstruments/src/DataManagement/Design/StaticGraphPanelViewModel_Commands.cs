/*
 * Declares the fields, commands and properties behind the static graph view model: cached data in
 * both layouts, debounce flags with their locks, readers and range data for the thumbnail and main
 * graphs, and the columns-as-plots command pair.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    partial class StaticGraphPanelViewModel
    {
        #region Fields

        /// <summary>
        /// The maximum number of plots shown on the graph.
        /// </summary>
        private const int MaximumPlotCount = 1000;

        private readonly IDataElement _dataElement;
        private readonly IEnumerable<IDataElement> _groupSubDataElements;
        /// <summary>
        /// _data holds the loaded layout and _transposedData the columns-as-plots layout.
        /// CurrentDisplayData reads and writes whichever one is active.
        /// </summary>
        private object _data;
        private object _transposedData;
        /// <summary>
        /// Tells DataProcessed when to unsubscribe. ReloadThumbnailRangeDataAsync clears it, and
        /// DataProcessed sets it.
        /// </summary>
        private bool _secondDataProcessingCall;
        /// <summary>
        /// False until the first DataProcessed pass with thumbnail data. After that, each pass
        /// restores the saved ThumbnailRange.
        /// </summary>
        private bool _needToRecoverRange;
        private CardPanelViewModel _cardPanelViewModel;
        private bool _showMessageForColumnsAsPlotsOption;
        private bool _showWarningForTooManyPlots;
        private bool _showWarningForTooManyPlotsAfterTransposed;
        /// <summary>
        /// Each pending flag is read and written only under its own lock object declared below.
        /// </summary>
        private bool _thumbnailDelayFetchPending;
        private Range<double> _thumbnailSelectedRange;
        private bool _mainGraphDelayFetchPending;
        /// <summary>
        /// Padding share used by MainGraphDelayFetchRangeDataAsync. A value of 0.3 on a span of 10
        /// adds 3 on each side.
        /// </summary>
        private double _offscreenBufferSpaceRatio = 0.3;
        private readonly object _thumbnailDelayFetchLock = new object();
        private readonly object _mainGraphDelayFetchLock = new object();

        /// <summary>
        /// IDs and command details for group command.
        /// </summary>
        private static readonly ICommandEx _array2DGroupCommand = new ShellRelayCommand
         {
             UniqueId = "NI.DataCommands:2DNumericArrayGroupCommand",
             LabelTitle = LocalizedStrings.Array2DNumeric,
             Weight = 16
         };

        /// <summary>
        /// IDs and command details for the toggle 2D array commands.
        /// </summary>
        internal static readonly ICommandEx TreatColumnsAsPlotsCommand = new ShellRelayCommand(SetTreatColumnsAsPlots, CanSetTreatColumnsAsPlots)
        {
            UniqueId = "NI.DataCommands:TreatColumnsAsPlotsCommand",             LabelTitle = LocalizedStrings.TreatColumnsAsPlots,
            UIType = "checkBox",
            Weight = 17
        };

        #endregion Fields

        #region Properties

        private RangeData RangeData { get; set; }

        private DecimatedDataBlockReader ThumbnailRangeReader { get; set; }

        /// <summary>
        /// The share of the selected range that is additionally fetched on each side of the main graph.
        /// </summary>
        internal double OffscreenBufferSpaceRatio
        {
            private get { return _offscreenBufferSpaceRatio; }
            set { _offscreenBufferSpaceRatio = value; }
        }

        internal DecimatedDataBlockReader MainGraphRangeReader { get; set; }

        internal GraphRangeData ThumbnailRangeData { get; set; }

        internal GraphRangeData MainGraphRangeData { get; set; }

        private GraphRangeData OldMainGraphRangeData { get; set; }

        /// <summary>
        /// Guards the swap of the main and previous main range data, and the graph source, in
        /// UpdateMainGraphRangeData.
        /// </summary>
        private object MainGraphLock { get; } = new object();

        #endregion Properties
    }
}
