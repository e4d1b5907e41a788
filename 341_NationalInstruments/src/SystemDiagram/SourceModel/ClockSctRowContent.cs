using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Class to specify editing behavior for the source model root API table view.
    /// </summary>
    public class ClockSctRowContent : SystemDocumentSctRowContent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClockSctRowContent"/> class.
        /// </summary>
        /// <param name="systemModelContent">The configuration content.</param>
        /// <param name="dataSource">The <see cref="SystemDocumentSctDataSource"/></param>
        /// <param name="path">The <see cref="PathData"/> associated with this data source.</param>
        public ClockSctRowContent(
            ISystemModelContent systemModelContent,
            SystemDocumentSctDataSource dataSource,
            PathData path)
            : base(systemModelContent, dataSource, path)
        {
        }

        /// <inheritdoc />
        public override bool IsEditable(IDataColumn column)
        {
            // Only table columns get clock rules; any other column falls back to the base
            // behavior.
            if (column is SystemDocumentSctDataColumn sctColumn)
            {
                if (SystemDocumentSctContentUtilities.DoesColumnMatchSymbol(column, SystemDocumentSymbols.ShowInPalette))
                {
                    return true;
                }

                // A property column is editable only when the clock lists its symbol name among
                // its configurable properties; a missing list makes it read-only.
                return SystemModelContent.CheckValue<IEnumerable<string>>(ResourceSymbols.ConfigurableClockProperties,
                     value => value != null && value.Contains(sctColumn.DynamicPropertySymbol.Name));
            }

            return base.IsEditable(column);
        }
    }
}
