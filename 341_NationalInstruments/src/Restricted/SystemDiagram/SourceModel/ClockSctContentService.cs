/*
 * Defines the table content service for clock items, which shows one row per clock and four
 * columns. Callers obtain an instance only through Create, which hands the kind and the
 * DefaultColumns sequence to the base SystemDocumentSctContentService. DefaultColumns is an
 * iterator, so its column definitions are built only when the base class enumerates it. The yield
 * order sets the column order: resource name, palette visibility, frequency and maximum frequency.
 * CreateRowContents then wraps each content item in a single ClockSctRowContent, together with
 * that item's path data from the data source.
 */
using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// SystemDocumentSctContentService for Clock.
    /// </summary>
    public class ClockSctContentService : SystemDocumentSctContentService
    {
        /// <summary>
        /// The constructor is private so that the only way to build an instance is through Create,
        /// which always supplies the default column set.
        /// </summary>
        private ClockSctContentService(KindInfo kind, IEnumerable<KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>> includedSymbols) : base(kind, includedSymbols)
        {
        }

        /// <summary>
        /// Create a SystemDocumentSctContentService.
        /// </summary>
        /// <param name="kind">Kind info provided by the SCT infrastructure.</param>
        /// <returns>The new SystemDocumentSctContentService instance.</returns>
        public static ISystemDocumentSctContentService Create(KindInfo kind)
        {
            // Because DefaultColumns is an iterator, each enumeration creates new KeyValuePair and
            // column property objects, so two services created by separate Create calls never
            // share column property instances.
            return new ClockSctContentService(kind, DefaultColumns);
        }

        /// <summary>
        /// Gets the default columns for the Clock SCT.
        /// </summary>
        /// <remarks>The columns will be shown in the same order as the enumeration provided.</remarks>
        private static IEnumerable<KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>> DefaultColumns
        {
            // The column weights differ, with 0.35 for the name, 0.5 for the palette flag and 1
            // for each frequency column.
            get
            {
                // The name column is the only one that does not set IsReadOnly, so it keeps
                // whatever default SystemDocumentSctColumnProperties gives it; the other three
                // columns explicitly set it to false.
                yield return new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>(Symbols.DefaultAliasName,
                                                                                                       new SystemDocumentSctColumnProperties()
                                                                                                       {
                                                                                                           Weight = 0.35,
                                                                                                           DisplayName = LocalizedStrings.SymbolDisplayName_ResourceName
                                                                                                       });
                // ShowInPalette is the only column that also supplies a ToolTip.
                yield return new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>(SystemDocumentSymbols.ShowInPalette,
                                                                                                       new SystemDocumentSctColumnProperties()
                                                                                                       {
                                                                                                           Weight = .5,
                                                                                                           DisplayName = LocalizedStrings.SymbolDisplayName_InPalette,
                                                                                                           ToolTip = LocalizedStrings.SctColumnToolTip_ShowInPalette,
                                                                                                           IsReadOnly = false
                                                                                                       });
                // The frequency column is editable; when the model value changes, the
                // ClockSymbolChangedService observer registered for ClockKind clamps it to the
                // minimum and maximum frequency.
                yield return new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>(ResourceSymbols.FrequencyInHz,
                                                                                                       new SystemDocumentSctColumnProperties()
                                                                                                       {
                                                                                                           Weight = 1d,
                                                                                                           DisplayName = LocalizedStrings.SymbolDisplayName_FreqInHz,
                                                                                                           IsReadOnly = false
                                                                                                       });
                // Editing the maximum frequency does not re-clamp an existing frequency, because
                // the clock observer reacts only to changes of FrequencyInHz.
                yield return new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>(ResourceSymbols.MaximumFrequency,
                                                                                                       new SystemDocumentSctColumnProperties()
                                                                                                       {
                                                                                                           Weight = 1d,
                                                                                                           DisplayName = LocalizedStrings.SymbolDisplayName_MaximumFrequency,
                                                                                                           IsReadOnly = false
                                                                                                       });
            }
        }

        /// <inheritdoc/>
        public override IList<IRowContent> CreateRowContents(ISystemModelContent content, SystemDocumentSctDataSource dataSource)
        {
            // Returns a list with exactly one row for the given content, paired with the path data
            // that the data source reports for it.
            return new List<IRowContent> { new ClockSctRowContent(content, dataSource, dataSource.GetPathData(content)) };
        }
    }
}
