/*
 * Backs the market segment chooser. It holds the current selection as an object, offers each
 * user-selectable segment with one shared select command, and toggles the selection when that
 * command runs. The confirm command stays disabled while the selection is Unspecified. Confirming
 * writes the choice to the market segment preference and raises Finished. Each warning flag is
 * derived from the selection, and every selection change raises change notifications for all three
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Resources;
using NationalInstruments.Restricted.LabVIEW.Application;
using NationalInstruments.Restricted.LabVIEW.Launcher;
using NationalInstruments.Shell;

namespace NationalInstruments.LabVIEW.Launcher.MarketSegment
{
    /// <summary>
    /// ViewModel for the Market Segment Chooser
    /// </summary>
    internal class ChooserViewModel : ViewModelBase
    {
        /// <summary>
        /// CommandLimiter lets commands with this id, and with the hyperlink id below, run while
        /// the chooser is visible. It blocks every other command then.
        /// </summary>
        internal const string SelectMarketSegmentCommandGuid = "{3853c4ad-e970-43f8-92f5-1ac422c1da1c}";
        internal const string OpenWarningMessageHyperlink = "{721704F2-5087-4AF8-AA48-2E38F7366112}";

        /// <summary>
        /// Raised after confirmation even when no preference could be found to store the choice.
        /// </summary>
        internal event EventHandler Finished;

        public ICommandEx ConfirmMarketSegmentSelectionCommand { get; }

        /// <summary>
        /// Only the constructor and the select command set this. A change raises notifications for
        /// this property and then for all warning flags.
        /// </summary>
        public object SelectedMarketSegment
        {
            get { return _selectedMarketSegment; }
            private set
            {
                // With object operands this test compares references, not enum values.
                if (value != _selectedMarketSegment)
                {
                    _selectedMarketSegment = value;

                    NotifyPropertyChanged(nameof(SelectedMarketSegment));

                    NotifyWarningChanged();
                }
            }
        }

        /// <summary>
        /// A new sequence of display items is built on every read, and each item gets the same
        /// select command instance.
        /// </summary>
        public IEnumerable<MarketSegmentDisplayInfo> MarketSegments
        {
            get
            {
                return
                    MarketSegmentOptionHelper.GetUserSelectableValues()
                        .Select(segment => new MarketSegmentDisplayInfo(segment, _selectMarketSegmentCommand));
            }
        }

        #region Warning Messages

        /// <summary>
        /// Shown only when Wireless is picked in a product other than Comms. In Comms, Wireless is
        /// the preselected default, so no warning appears.
        /// </summary>
        public bool ShowCommsRecommendedWarning
        {
            get
            {
                return LabVIEWProductManager.Product != LabVIEWProduct.Comms
                    && SelectedMarketSegment.Equals(MarketSegmentOption.Wireless);
            }
        }

        public object CommsRecommenededWarning { get; }

        public bool ShowNxgNotRecommendedForSmartMachines
        {
            get
            {
                return SelectedMarketSegment.Equals(MarketSegmentOption.SmartMachines);
            }
        }

        public object NotRecommendedForSmartMachinesWarning { get; }

        public bool ShowNxgNotRecommendedForTeaching
        {
            get
            {
                return SelectedMarketSegment.Equals(MarketSegmentOption.Teach);
            }
        }

        public object NotRecommendedForTeachingWarning { get; }

        #endregion

        /// <summary>
        /// Starting at Unspecified keeps the confirm command disabled until a segment is chosen.
        /// </summary>
        object _selectedMarketSegment = MarketSegmentOption.Unspecified;
        ICompositionHost _host;
        readonly ShellRelayCommand _selectMarketSegmentCommand;

        public ChooserViewModel(ICompositionHost host)
        {
            _host = host;

            // Preselecting Wireless in Comms enables confirmation right away. The setter raises
            // its notifications even before the commands below exist.
            if (LabVIEWProductManager.Product == LabVIEWProduct.Comms)
            {
                SelectedMarketSegment = MarketSegmentOption.Wireless;
            }

            _selectMarketSegmentCommand = new ShellRelayCommand(HandleSelectMarketSegment)
            {
                UniqueId = SelectMarketSegmentCommandGuid
            };

            ConfirmMarketSegmentSelectionCommand = new RelayCommandEx(
                HandleConfirmMarketSegmentSelection,
                CanConfirmMarketSegmentSelection);

            CommsRecommenededWarning = new WarningMessage
            {
                Title = LocalizedStrings.MarketSegmentChooser_CommsRecommendedTitle,
                Body = LocalizedStrings.MarketSegmentChooser_CommsRecommendedBody,
                ShowLearnMore = true,
                ShowDownloadLabVIEW = false,
                ShowRoadmap = false
            };

            NotRecommendedForSmartMachinesWarning = new WarningMessage
            {
                Title = LocalizedStrings.MarketSegmentChooser_NxgNotRecommendedForSmartMachinesTitle,
                Body = LocalizedStrings.MarketSegmentChooser_NxgNotRecommendedForSmartMachinesBody,
                ShowLearnMore = false,
                ShowDownloadLabVIEW = true,
                ShowRoadmap = true
            };

            NotRecommendedForTeachingWarning = new WarningMessage
            {
                Title = LocalizedStrings.MarketSegmentChooser_NxgNotRecommendedForTeachingTitle,
                Body = LocalizedStrings.MarketSegmentChooser_NxgNotRecommendedForTeachingBody,
                ShowLearnMore = false,
                ShowDownloadLabVIEW = true,
                ShowRoadmap = true
            };
        }

        /// <summary>
        /// Example: Unspecified gives false, and Teach gives true.
        /// </summary>
        bool CanConfirmMarketSegmentSelection(object notUsed)
        {
            return !SelectedMarketSegment.Equals(MarketSegmentOption.Unspecified);
        }

        /// <summary>
        /// The cast assumes the selection holds a MarketSegmentOption, which it does for the enum
        /// values set in this class.
        /// </summary>
        void HandleConfirmMarketSegmentSelection(object notUsed)
        {
            var preference = MarketSegmentPreference.GetFrom(_host);

            // With no preference available the choice is not stored, but Finished is still raised
            // below.
            if (preference != null)
            {
                preference.MarketSegment = (MarketSegmentOption)SelectedMarketSegment;
            }

            Finished?.Invoke(this, EventArgs.Empty);
        }

        void HandleSelectMarketSegment(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            object parameterSegment = parameter.Parameter;

            // Picking the segment that is already selected clears it. If Wireless is selected,
            // Wireless again gives Unspecified and disables confirmation, while Teach gives Teach.
            SelectedMarketSegment = parameterSegment.Equals(SelectedMarketSegment)
                ? MarketSegmentOption.Unspecified
                : parameterSegment;
        }

        // If only one warning changes, the others must be changed as well.
        void NotifyWarningChanged()
        {
            // All three flags read the same selection, so each can change at once and all are
            // raised together.
            NotifyPropertyChanged(nameof(ShowCommsRecommendedWarning));
            NotifyPropertyChanged(nameof(ShowNxgNotRecommendedForSmartMachines));
            NotifyPropertyChanged(nameof(ShowNxgNotRecommendedForTeaching));
        }

        /// <summary>
        /// Holds the text of one chooser warning and which of the three links it shows. Each
        /// instance has its own hyperlink command, but they all share one UniqueId, so
        /// CommandLimiter lets them through.
        /// </summary>
        private sealed class WarningMessage
        {
            private static readonly Uri _learnMoreUri = new Uri("https://www.vendor.example/en-us/shop/labview/how-do-i-use-labview-to-design-a-wireless-communications-system.html");
            private static readonly Uri _downloadLabVIEWUri = new Uri("https://www.vendor.example/en-us/shop/labview/download.html");
            private static readonly Uri _roadmapeUri = new Uri("https://www.vendor.example/en-us/shop/labview/compare-labview-nxg-and-labview.html");

            public Uri LearnMoreUri => _learnMoreUri;

            public Uri DownloadLabVIEWUri => _downloadLabVIEWUri;

            public Uri RoadmapUri => _roadmapeUri;

            public ICommandEx OpenHyperlink { get; }

            public string Title { get; set; }

            public string Body { get; set; }

            public bool ShowLearnMore { get; set; }

            public bool ShowDownloadLabVIEW { get; set; }

            public bool ShowRoadmap { get; set; }

            public WarningMessage()
            {
                OpenHyperlink = new ShellRelayCommand(HandleOpenHyperLink)
                {
                    UniqueId = OpenWarningMessageHyperlink,
                };
            }

            private void HandleOpenHyperLink(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
            {
                // The command parameter must be a Uri; any other type makes the cast throw.
                LaunchProductWebRequestHelpers.LaunchProductWebRequest(host, (Uri)(parameter.Parameter));
            }
        }
    }
}
