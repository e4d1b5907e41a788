/*
 * A member path column that shows the member name header and is flagged as a live data column.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MocCommon.Resources;

namespace NationalInstruments.MocCommon.Design
{
	internal sealed class TypeDefinitionMemberPathColumn : PathColumn
	{
		public override string DisplayName => LocalizedStrings.TypeDefinitionMemberEditor_MemberName;

		public override bool LiveDataColumn => true;
	}
}
