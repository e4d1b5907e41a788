using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement;
using NationalInstruments.Analysis.Design.TestPanel.Resources;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Helper class that provides utilities to allow for the selection of multiple data values
    /// </summary>
    public class SignalRingItem
    {
        /// <summary>
        /// Data held in a file bigger than this many bytes is shown but cannot be chosen.
        /// </summary>
        private const ulong FileSizeLimit = 9000000;

        /// <summary>
        /// Public Constructor
        /// </summary>
        /// <param name="element">the IDataElement object that is associated with the RingItem</param>
        /// <param name="terminalInfo">the IDataTerminalInfo object that is associated with the RingItem</param>
        public SignalRingItem(IDataElement element, IDataTerminalInfo terminalInfo)
        {
            DataElement = element;
            TerminalInfo = terminalInfo;
        }

        /// <summary>
        /// Getter/Setter for the DataElement token in the SignalRingItem
        /// </summary>
        public IDataElement DataElement
        {
            get;
            private set;
        }

        /// <summary>
        /// Getter/Setter for the TerminalInfo token in the SignalRingItem
        /// </summary>
        public IDataTerminalInfo TerminalInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the custom DisplayName that will be shown in the SignalDropdown ButtonGallery
        /// </summary>
        public string DisplayName
        {
            get
            {
                string tooltip;
                string displayName = GetDisplayNameAndTooltip(out tooltip);

                // Items taken from an array get their index added to the name so elements of the
                // same data can be told apart.
                if (IsIndexedData)
                {
                    string arrayElementString =
                    string.Format(CultureInfo.CurrentCulture, TPStrings.TP_PlotDataItemNameFormat, ArrayElementIndex);
                    displayName += arrayElementString;
                }
                return displayName;
            }
        }

        public bool IsEnabled
        {
            get
            {
                // An hack to solve the issue in analysis -- CAR895213.
                // Compare the file size with the file size limit. If it is larger, force
                // to disable the click capability of the menu to avoid NullReferenceException.
                // From the testing, it appears the file of size larger than 9000000
                // can cause this out of memory issue.
                IFileBackedData fileBackedData = DataElement.QueryService<IFileBackedData>().FirstOrDefault();
                // Data not held in a file is always enabled.
                return (fileBackedData == null || fileBackedData.FileSize <= FileSizeLimit);
            }
        }

        /// <summary>
        /// Used for sample data (the data items created on assigning scales and from
        /// the input port menu from test panel)
        /// </summary>
        public bool IsSampleData { get; set; }
        public bool IsIndexedData { get; set; }
        public int ArrayElementIndex { get; set; }

        private string GetDisplayNameAndTooltip(out string tooltip)
        {
            // Sample data is shown by its bare name, with no timestamp.
            if (IsSampleData)
            {
                tooltip = DataElement.Name;
                return tooltip;
            }

            ITimingMetadata timingMetadata = DataElement.QueryService<ITimingMetadata>().FirstOrDefault();
            string displayString;
            if (timingMetadata != null)
            {
                // The timestamp is shown in local time, formatted with the current culture.
                displayString = DataElement.Name + " (" + timingMetadata.Timestamp.ToLocalTime() + ")";
            }
            else
            {
                displayString = DataElement.Name + TPStrings.TP_UnknownTimeStamp;
            }

            tooltip = displayString;
            return displayString;
        }
    }
}
