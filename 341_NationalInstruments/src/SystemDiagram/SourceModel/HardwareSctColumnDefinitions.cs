using System.Xml.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>This class defines the column to show on the Structure and Connectivity view.</summary>
    public static class HardwareSctColumnDefinitions
    {
        // weights are only relevant when automatically sizing the table to the width of the view
        /// <summary>Weight of product family column</summary>
        public const double ProductFamilyColumnWeight = 0.2;
        /// <summary>Weight of product name column</summary>
        public const double ModelNameColumnWeight = 0.3;
        /// <summary>Weight of vendor column</summary>
        public const double VendorColumnWeight = 0.4;
        /// <summary>Weight of device name column</summary>
        public const double DeviceNameColumnWeight = 0.5;
        /// <summary>Weight of serial number column</summary>
        public const double SerialNumberColumnWeight = 0.6;
        /// <summary>Weight of match state column</summary>
        public const double MatchStateColumnWeight = 0.7;
        /// <summary>Weight of hardware detection column</summary>
        public const double HardwareDetectionColumnWeight = 0.8;

        /// <summary>SCT column for the product family name symbol.</summary>
        public static readonly DataColumn HardwareProductFamilyColumn = new DataColumn(
            XName.Get("HardwareProductFamily", DataColumn.SctNamespace),
            LocalizedStrings.SymbolDisplayName_ProductFamilyName,
            typeof(string),
            true)
            {
                Weight = ProductFamilyColumnWeight,
            };

        /// <summary>SCT column for the hardware match state.</summary>
        public static readonly DataColumn HardwareMatchStateColumn = new DataColumn(
            XName.Get("HardwareMatchState", DataColumn.SctNamespace),
            LocalizedStrings.SctColumnHeader_MatchStateIcon,
            typeof(HardwareMatchStates),
            true)
            {
                Weight = MatchStateColumnWeight,
                ToolTip = LocalizedStrings.SctColumnToolTip_MatchStateIcon
            };

        /// <summary>SCT column for the hardware detection.</summary>
        public static readonly DataColumn HardwareDetectionColumn = new DataColumn(
            XName.Get("HardwareDetection", DataColumn.SctNamespace),
            LocalizedStrings.SctColumnHeader_HardwareDetection,
            typeof(HardwareDetection),
            true)
            {
                Weight = HardwareDetectionColumnWeight,
            };
    }
}
