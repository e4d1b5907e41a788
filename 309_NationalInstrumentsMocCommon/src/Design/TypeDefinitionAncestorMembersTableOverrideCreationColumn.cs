/*
 * Defines the sortable override creation column of the ancestor members table. It holds
 * MemberOverrideAvailability values and has a null header.
 */
using NationalInstruments.Controls.Tables.Model;
using System.Xml.Linq;
namespace NationalInstruments.MocCommon.Design
{
    internal sealed class TypeDefinitionAncestorMembersTableOverrideCreationColumn : DataColumn
    {
        public TypeDefinitionAncestorMembersTableOverrideCreationColumn() : base(XName.Get("TypeDefinitionAncestorMembersTableOverrideCreationColumn", SctNamespace), null, typeof(MemberOverrideAvailability), true) { }
        public override bool IsSortable { get { return true; } }
        /// <summary>
        /// Both this property and IsSortable return true unconditionally.
        /// </summary>
        public override bool LiveDataColumn { get { return true; } }
    }
}
