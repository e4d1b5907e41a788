/*
 * Counts conversion messages by their severity string for the report summary. It keeps two sets of
 * counts. The plain counts come from every message that a DocumentMessageFilter accepts. The
 * Filtered counts come from the rows currently in the data source, and their setters raise
 * PropertyChanged so bound views refresh. The constructor records the total row count and counts
 * all messages through EntireProjectFilter. UpdateFilteredData must be called separately to fill
 * the filtered counts. Both passes tally with the nested FilteredMessageCount.
 */
using System.ComponentModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
    internal class ConversionMessagesSeverity: INotifyPropertyChanged
    {
        /// <summary>
        /// One tally per counting pass, so every pass starts from zero rather than adding to
        /// earlier results.
        /// </summary>
        private class FilteredMessageCount
        {
            internal int ManualMessageCount;
            internal int ReviewRequiredMessageCount;
            internal int InfoMessageCount;

            public FilteredMessageCount()
            {
                ManualMessageCount = 0;
                ReviewRequiredMessageCount = 0;
                InfoMessageCount = 0;
            }

            /// <summary>
            /// The match is exact and case-sensitive, and any other severity falls through
            /// uncounted. So "info" or an empty string adds nothing, and the three counts can sum
            /// to less than the number of messages examined.
            /// </summary>
            internal void UpdateMessageSeverityCount(string severity)
            {
                switch (severity)
                {
                    case ManualFixMessage:
                        ManualMessageCount++;
                        break;
                    case ReviewRequiredMessage:
                        ReviewRequiredMessageCount++;
                        break;
                    case InfoMessage:
                        InfoMessageCount++;
                        break;
                }
            }
        }
        
        private int _filteredManualFixMessagesCount;
        private int _filteredReviewRequiredMessagesCount;
        private int _filteredInfoMessagesCount;
        private const string ManualFixMessage = "ManualFix";
        private const string ReviewRequiredMessage = "ReviewRequired";
        private const string InfoMessage = "Info";

        internal const bool DefaultSeverityStatus = true;
        internal const bool DefaultShowCompleteMessageStatus = false;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call makes raising a no-op while no handler is attached.
        /// </summary>
        protected void NotifyPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        internal ConversionMessagesSeverity(SctViewModel sctViewModel)
        {
            InitializeMessageSeverityData(sctViewModel);
            // Set after the counts are computed; this gives the same value as
            // DefaultShowCompleteMessageStatus.
            ShowCompletedMessages = false;
        }

        /// <summary>
        /// These auto-properties raise no change notification, unlike the Filtered counts below, so
        /// bindings to them do not refresh on their own.
        /// </summary>
        internal int TotalMessagesCount { get; set; }
        internal int ManualFixMessagesCount { get; set; }
        internal int ReviewRequiredMessagesCount { get; set; }
        internal int InfoMessagesCount { get; set; }
        internal bool ShowCompletedMessages { get; set; }

        internal int FilteredManualFixMessagesCount
        {
            get
            {
                return _filteredManualFixMessagesCount;
            }
            set
            {
                // Notifies only on an actual change, so recounting to the same value raises no
                // event.
                if (value != _filteredManualFixMessagesCount)
                {
                    _filteredManualFixMessagesCount = value;
                    NotifyPropertyChanged("FilteredManualFixMessagesCount");
                }
            }
        }

        internal int FilteredReviewRequiredMessagesCount
        {
            get
            {
                return _filteredReviewRequiredMessagesCount;
            }
            set
            {
                if (value != _filteredReviewRequiredMessagesCount)
                {
                    _filteredReviewRequiredMessagesCount = value;
                    NotifyPropertyChanged("FilteredReviewRequiredMessagesCount");
                }
            }
        }

        internal int FilteredInfoMessagesCount
        {
            get
            {
                return _filteredInfoMessagesCount;
            }
            set
            {
                if (value != _filteredInfoMessagesCount)
                {
                    _filteredInfoMessagesCount = value;
                    NotifyPropertyChanged("FilteredInfoMessagesCount");
                }
            }
        }

        internal void InitializeMessageSeverityData(SctViewModel sctViewModel)
        {
            // The explicit cast throws InvalidCastException for any other SctViewModel subtype.
            var messagesTableViewModel = (ConversionMessagesTableViewModel) sctViewModel;
            TotalMessagesCount = messagesTableViewModel.TotalRowCount;
            // EntireProjectFilter accepts every document name, so the initial counts cover all
            // messages.
            UpdateSeverityData(sctViewModel, new EntireProjectFilter());
        }

        internal void UpdateFilteredData(SctViewModel sctViewModel)
        {
            var conversionMessagesDataSource = ((ConversionMessagesTableViewModel) sctViewModel).ConversionMessagesDataSource;
            var filteredMessageCount = new FilteredMessageCount();
            // Both bounds are inclusive: a range of 0 to 4 visits five rows.
            for (var rowIndex = conversionMessagesDataSource.AllRowRange.StartIndex; rowIndex <= conversionMessagesDataSource.AllRowRange.EndIndex; rowIndex++)
            {
                // ToString is called on the cell value, so the severity cell must be non-null.
                var severity = conversionMessagesDataSource.GetValue(ConversionMessagesColumnManager.SeverityColumn, rowIndex).ToString();
                filteredMessageCount.UpdateMessageSeverityCount(severity);
            }
            // Each assignment goes through the notifying setter, so only the counts that changed
            // raise PropertyChanged.
            FilteredManualFixMessagesCount = filteredMessageCount.ManualMessageCount;
            FilteredReviewRequiredMessagesCount = filteredMessageCount.ReviewRequiredMessageCount;
            FilteredInfoMessagesCount = filteredMessageCount.InfoMessageCount;
        }

        internal void UpdateSeverityData(SctViewModel sctViewModel, DocumentMessageFilter documentMessageFilter)
        {
            var conversionMessagesDataSource = ((ConversionMessagesTableViewModel) sctViewModel).ConversionMessagesDataSource;
            var messageCount = new FilteredMessageCount();
            foreach (var message in conversionMessagesDataSource.AllMessages)
            {
                // Messages whose NextGenFileName the filter rejects are skipped before counting.
                if (!documentMessageFilter.ShowMessagesFromDocument(message.NextGenFileName)) continue;
                messageCount.UpdateMessageSeverityCount(message.Severity);
            }
            ManualFixMessagesCount = messageCount.ManualMessageCount;
            ReviewRequiredMessagesCount = messageCount.ReviewRequiredMessageCount;
            InfoMessagesCount = messageCount.InfoMessageCount;
        }

        /// <summary>
        /// String equality here is ordinal and case-sensitive, so "manualfix" returns false.
        /// </summary>
        internal static bool IsManualFixMessage(string severity)
        {
            return severity == ManualFixMessage;
        }

        internal static bool IsReviewRequiredMessage(string severity)
        {
            return severity == ReviewRequiredMessage;
        }

        internal static bool IsInfoMessage(string severity)
        {
            return severity == InfoMessage;
        }
    }
}
