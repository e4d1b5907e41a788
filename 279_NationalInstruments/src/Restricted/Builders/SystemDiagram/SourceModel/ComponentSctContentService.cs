/*
 * Provides SCT content for component items. The base class gets no extra dynamic property columns.
 * Each content item produces one row, built from its associated envoy and its path data in the
 * data source. Five component columns are always shown, and every other column follows the base
 * class rule.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Builders.SystemDiagram.SourceModel
{
    /// <summary>
    /// SCT content service for Component
    /// </summary>
    internal class ComponentSctContentService : SoftwareSctContentService
    {
        /// <inheritdoc/>
        public ComponentSctContentService(KindInfo kind)
            : base(kind, Enumerable.Empty<KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>>())
        {
        }

        /// <inheritdoc/>
        public override bool HasRowContent => true;
        
        /// <inheritdoc/>
        public override IList<IRowContent> CreateRowContents(ISystemModelContent content, SystemDocumentSctDataSource dataSource)
        {
            // The content for the Component Build tables
            var envoy = content.GetAssociatedEnvoy();
            // Exactly one row is created per content item. It combines the envoy, the content, the
            // data source and the path data looked up for that content.
            return new List<IRowContent>()
            {
                new ComponentProcessSctRowContent(envoy, content, dataSource, dataSource.GetPathData(content))
            };
        }
        
        /// <inheritdoc/>>
        public override bool ShouldShowColumn(IDataColumn column, IFacade facade)
        {
            // Don't let the base class cloak these columns, so we always show them.
            if (column == ComponentsColumnManager.TypeColumn ||
                column == ComponentsColumnManager.SubTypeColumn ||
                column == ComponentsColumnManager.VersionColumn ||
                column == ComponentsColumnManager.ActiveConfigurationColumn ||
                column == ComponentsColumnManager.PackageSourceColumn)
            {
                // Columns are compared by reference with the static columns of
                // ComponentsColumnManager. A match returns true before the base class can hide the
                // column.
                return true;
            }

            // Every other column, including the other component columns, gets the base class
            // decision.
            return base.ShouldShowColumn(column, facade);
        }
    }
}
