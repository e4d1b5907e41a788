/*
 * Defines the sortable, localized "inherited from" column of the ancestor members table. It holds
 * untyped object values and sorts them with a custom comparer.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MocCommon.Resources;
using System.Collections.Generic;
using System.Xml.Linq;
namespace NationalInstruments.MocCommon.Design
{
    internal sealed class TypeDefinitionAncestorMembersTableInheritedFromColumn : DataColumn
    {
        public TypeDefinitionAncestorMembersTableInheritedFromColumn() : base(XName.Get("TypeDefinitionAncestorMembersTableInheritedFromColumn", SctNamespace), LocalizedStrings.TypeDefinitionAncestorMembersTable_InheritedFromColumnHeader, typeof(object), true)
        {
            // Sort order comes from QualifiedNameLastIdentifierComparer instead of a default
            // comparison of the object values.
            Comparer = new QualifiedNameLastIdentifierComparer();
        }
        public override bool IsSortable { get { return true; } }
    }
}
