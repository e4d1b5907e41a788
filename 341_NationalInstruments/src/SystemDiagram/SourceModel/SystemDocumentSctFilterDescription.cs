/*
 * Wraps the caller's row predicate so the filter removes any SystemDocumentSctRowContent whose
 * Hidden flag is set before the caller's predicate is checked. A null row predicate then removes
 * only hidden rows. Column filters and grouping pass through to FilterDescription unchanged.
 */
using NationalInstruments.Controls.Tables.Model;
using System;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    public class SystemDocumentSctFilterDescription : FilterDescription
    {
        public SystemDocumentSctFilterDescription(Predicate<object> rowFilter, Predicate<IDataColumn> columnFilter)
            : base(ShouldShowRow(rowFilter), columnFilter)
        {
        }

        public SystemDocumentSctFilterDescription(
            Predicate<object> rowFilter,
            Predicate<IDataColumn> columnFilter,
            GroupDescription groupDescription) : base(ShouldShowRow(rowFilter), columnFilter, groupDescription)
        {
        }

        private static Predicate<object> ShouldShowRow(Predicate<object> rowFilter)
        {
            return x => !IsHiddenRow(x) && (rowFilter == null || rowFilter(x));
        }

        private static bool IsHiddenRow(object x)
        {
            // Rows that are not SystemDocumentSctRowContent are never treated as hidden.
            return (x as SystemDocumentSctRowContent)?.Hidden ?? false;
        }
    }
}
