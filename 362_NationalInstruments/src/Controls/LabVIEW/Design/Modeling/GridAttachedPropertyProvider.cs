/*
 * Supplies the Grid row, column, row-span and column-span attached properties, but only for
 * elements whose parent is a grid model element. Every other element gets an empty sequence.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel.Composition;
using System;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Attached property provider for the proxy.
    /// </summary>
    [Export(typeof(IAttachedPropertyProvider))]
    public class GridAttachedPropertyProvider : IAttachedPropertyProvider
    {
        /// <summary>
        /// This is an iterator, so the parent check runs only when the result is enumerated. It
        /// then yields the four fields in a fixed order, row, column, row span and column span.
        /// </summary>
        public IEnumerable<FieldInfo> GetAttachedProperties(XamlElement element)
        {
            // Only applies to children of a grid
            if (element.Parent is GridModelElement)
            {
                yield return _row.Value;
                yield return _column.Value;
                yield return _rowSpan.Value;
                yield return _columnSpan.Value;
            }
        }

        /// <summary>
        /// Lazy defers the reflection lookup until the first time it is used and then reuses the
        /// result. GetField returns null if the public field is not found.
        /// </summary>
        private static readonly Lazy<FieldInfo> _row = new Lazy<FieldInfo>(() => typeof(Grid).GetField("RowProperty"));

        private static readonly Lazy<FieldInfo> _column = new Lazy<FieldInfo>(() => typeof(Grid).GetField("ColumnProperty"));

        private static readonly Lazy<FieldInfo> _rowSpan = new Lazy<FieldInfo>(() => typeof(Grid).GetField("RowSpanProperty"));

        private static readonly Lazy<FieldInfo> _columnSpan = new Lazy<FieldInfo>(() => typeof(Grid).GetField("ColumnSpanProperty"));
    }
}
