using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    // Written new (declared in no part): the service a kind registers (the process service builders of 341, 023
    // and 279) to give its contents their rows in a system document's table; its members are those that
    // SystemDocumentSctContentService implements and the data source and rows call.

    /// <summary>
    /// Makes the table rows of a kind's system model contents, and tells which columns they fill.
    /// </summary>
    public interface ISystemDocumentSctContentService
    {
        /// <summary>Gets the kind the service is registered for.</summary>
        KindInfo Kind { get; }

        /// <summary>Gets whether the kind's contents get rows.</summary>
        bool HasRowContent { get; }

        /// <summary>Gets the symbols shown as columns, with their column settings.</summary>
        IReadOnlyDictionary<DynamicPropertySymbol, SystemDocumentSctColumnProperties> IncludedSymbols { get; }

        /// <summary>Gets the symbols never shown as columns.</summary>
        IEnumerable<DynamicPropertySymbol> ExcludedSymbols { get; }

        /// <summary>Gets the path of a content's row in the table's tree.</summary>
        /// <param name="content">The content.</param>
        /// <returns>The path.</returns>
        PathData GetPathData(ISystemModelContent content);

        /// <summary>Makes the rows of a content.</summary>
        /// <param name="content">The content.</param>
        /// <param name="dataSource">The table's data source.</param>
        /// <returns>The rows (none when the kind's contents get no rows).</returns>
        IList<IRowContent> CreateRowContents(ISystemModelContent content, SystemDocumentSctDataSource dataSource);

        /// <summary>Gets whether a column is shown for the kind's rows.</summary>
        /// <param name="column">The column.</param>
        /// <param name="facade">The document's system model facade.</param>
        /// <returns>True to show it.</returns>
        bool ShouldShowColumn(IDataColumn column, IFacade facade);
    }
}
