/*
 * Supplies the table content service for software. It declares one editable ShowInDiagram column
 * and reports that it creates no row content of its own. Path data comes from a provider on the
 * content when one exists. Otherwise the base service computes it. Derived classes can pass their
 * own column set through the protected constructor. Create always passes DefaultColumns.
 */
using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This SCT content shows all software on a machine
    /// </summary>
    public class SoftwareSctContentService : SystemDocumentSctContentService
    {
        /// <summary>Creates a new instance of the SoftwareSctContentService class.</summary>
        public static ISystemDocumentSctContentService Create(KindInfo kind)
        {
            // Create is the only public way in, because the constructor is protected.
            return new SoftwareSctContentService(kind, DefaultColumns);
        }

        /// <summary>Initializes a new instance of the SoftwareSctContentService class.</summary>
        protected SoftwareSctContentService(
            KindInfo kind,
            IEnumerable<KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>> includedSymbols)
            : base(kind, includedSymbols)
        {
        }

        /// <summary>
        /// This property builds a new list on every read. Its one column, ShowInDiagram, is
        /// editable, and its weight of 0.60 sets its relative width.
        /// </summary>
        private static IEnumerable<KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>> DefaultColumns =>
            new List<KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>>
            {
                new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>(
                    SystemDocumentSymbols.ShowInDiagram,
                    new SystemDocumentSctColumnProperties
                    {
                        Weight = 0.60,
                        IsReadOnly = false,
                        DisplayName = LocalizedStrings.SymbolDisplayName_InDiagram,
                        ToolTip = LocalizedStrings.SctColumnToolTip_ShowInDiagram
                    })
            };

        /// <inheritdoc/>
        public override bool HasRowContent => false;

        /// <inheritdoc/>
        public override PathData GetPathData(ISystemModelContent content)
        {
            // A null result from the provider falls back to the base path data.
            return SystemDocumentSctContentUtilities.GetPathDataFromProvider(content) ?? base.GetPathData(content);
        }
    }
}
