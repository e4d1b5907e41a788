/*
 * Builds Structure and Connectivity table rows, and decides column visibility, for hardware
 * content. Both Create factories hand the base service a fixed set of four read-only columns, and
 * the second factory appends caller-supplied columns after them. CreateRowContents returns a
 * target row followed by its child rows when the content qualifies as a target kind, and a single
 * hardware row otherwise. ShouldShowColumn always shows the match state and hardware detection
 * columns, hides the product family and vendor name columns, and leaves every other column to the
 * base rule.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides service for creating content in System Diagram Structure and Connectivity view (SCT).
    /// </summary>
    public class HardwareSctContentService : SystemDocumentSctContentService
    {
        /// <summary>
        /// The constructor is private, so instances come only from the Create factories, and both
        /// of them put the default columns first.
        /// </summary>
        private HardwareSctContentService(KindInfo kind, IEnumerable<KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>> includedSymbols)
           :base(kind, includedSymbols)
        {
        }

        /// <summary>
        /// Create instance of <see cref="HardwareSctContentService"/>.
        /// </summary>
        /// <param name="kind">KindInfo.</param>
        /// <returns>An instance of <see cref="HardwareSctContentService"/>.</returns>
        public static ISystemDocumentSctContentService Create(KindInfo kind)
        {
            return new HardwareSctContentService(kind, DefaultColumns);
        }

        /// <summary>
        /// Create instance of <see cref="HardwareSctContentService"/>.
        /// </summary>
        /// <param name="kind">Kind of system model content.</param>
        /// <param name="additionalColumns">Additional columns to set up in SCT.</param>
        /// <returns>An instance of <see cref="HardwareSctContentService"/>.</returns>
        public static ISystemDocumentSctContentService Create(KindInfo kind, IEnumerable<KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>> additionalColumns)
        {
            // The defaults come first and the caller's columns follow in their own order. Concat
            // removes nothing, so a symbol repeated in additionalColumns reaches the base twice,
            // and a null additionalColumns makes Concat throw.
            return new HardwareSctContentService(kind, DefaultColumns.Concat(additionalColumns));
        }

        /// <summary>
        /// This is an iterator, so each read yields a new sequence of four fresh entries: model
        /// name, vendor, device name and serial number, weighted 0.3, 0.4, 0.5 and 0.6. All four
        /// are read-only.
        /// </summary>
        private static IEnumerable<KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>> DefaultColumns
        {
            get
            {
                yield return new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>
                    (
                        SystemModel.Symbols.ModelName,
                        new SystemDocumentSctColumnProperties
                        {
                            Weight = HardwareSctColumnDefinitions.ModelNameColumnWeight,
                            IsReadOnly = true,
                            DisplayName = LocalizedStrings.SymbolDisplayName_ModelName
                        }
                    );
                yield return new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>
                    (
                        DiscoverySymbols.VendorName,
                        new SystemDocumentSctColumnProperties
                        {
                            Weight = HardwareSctColumnDefinitions.VendorColumnWeight,
                            IsReadOnly = true,
                            DisplayName = LocalizedStrings.SystemDiagramCommands_VendorNameLabelTitle
                        }
                    );
                yield return new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>
                    (
                        DiscoverySymbols.HardwareAlias,
                        new SystemDocumentSctColumnProperties
                        {
                            Weight = HardwareSctColumnDefinitions.DeviceNameColumnWeight,
                            IsReadOnly = true,
                            DisplayName = LocalizedStrings.SystemDiagramCommands_DeviceName
                        }
                    );
                yield return new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>
                    (
                        DiscoverySymbols.SerialNumber,
                        new SystemDocumentSctColumnProperties
                        {
                            Weight = HardwareSctColumnDefinitions.SerialNumberColumnWeight,
                            IsReadOnly = true,
                            DisplayName = LocalizedStrings.SystemDiagramCommands_SerialNumberLabelTitle
                        }
                    );
            }
        }

        /// <summary>Creates rows.</summary>
        /// <param name="content">A system model content.</param>
        /// <param name="dataSource">A SCT data source.</param>
        /// <returns>A row content for the root and its children.</returns>
        public override IList<IRowContent> CreateRowContents(ISystemModelContent content, SystemDocumentSctDataSource dataSource)
        {
            // The kind test runs on the result of GetInternalsIfDefinedOrDesktopHost rather than
            // on content itself.
            if (content.GetInternalsIfDefinedOrDesktopHost().IsKind<TargetBaseKind>())
            {
                return CreateTargetRowContents(content, dataSource);
            }

            // Non-target content gives a one-element list. Here the path data comes from the data
            // source, whereas target rows use this service's own GetPathData.
            var row = new HardwareSctRowContent(content, dataSource, dataSource.GetPathData(content));

            return new List<IRowContent> { row };
        }

        private IList<IRowContent> CreateTargetRowContents(ISystemModelContent content, SystemDocumentSctDataSource dataSource)
        {
            var row = new TargetSctRowContent(content, dataSource, GetPathData(content));

            // The target row is always first, followed by its children in the order the row
            // exposes them. With no children, the list holds only the target row.
            var result = new[] { (IRowContent)row }.ToList();

            if (row.Children.Any())
            {
                result.AddRange(row.Children);
            }

            return result;
        }

        /// <summary>Hides columns that aren't appropriate for hardware.</summary>
        public override bool ShouldShowColumn(IDataColumn column, IFacade facade)
        {
            // These two columns are accepted before any other check, so neither the hidden-column
            // test nor the base rule can suppress them.
            if (column == HardwareSctColumnDefinitions.HardwareMatchStateColumn ||
                column == HardwareSctColumnDefinitions.HardwareDetectionColumn)
            {
                return true;
            }
            // A hidden column returns false without consulting the base rule.
            if (IsHiddenColumn(column))
            {
                return false;
            }
            return base.ShouldShowColumn(column, facade);
        }

        private bool IsHiddenColumn(IDataColumn column)
        {
            if (column == HardwareSctColumnDefinitions.HardwareProductFamilyColumn)
            {
                return true;
            }
            // Vendor name is hidden even though it is one of the default columns. It is matched by
            // its dynamic property symbol, not by column instance. A column that is not a
            // SystemDocumentSctDataColumn gives null here, which is then compared with VendorName.
            var dataColumn = column as SystemDocumentSctDataColumn;
            return dataColumn?.DynamicPropertySymbol == DiscoverySymbols.VendorName;
        }
    }
}
