/*
 * A sortable members table column with a localized header and object values, named after its own
 * class in SctNamespace and ordered with a QualifiedNameLastIdentifierComparer.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MocCommon.Resources;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Design
{
    internal sealed class TypeDefinitionMembersTableOverridesColumn : DataColumn
    {
        public TypeDefinitionMembersTableOverridesColumn() : base(
            XName.Get(nameof(TypeDefinitionMembersTableOverridesColumn), SctNamespace),
            LocalizedStrings.TypeDefinitionMembersTable_OverridesColumnHeader,
            typeof(object),
            true)
        {
            Comparer = new QualifiedNameLastIdentifierComparer();
        }

        public override bool IsSortable
        {
            get { return true; }
        }
    }
}
