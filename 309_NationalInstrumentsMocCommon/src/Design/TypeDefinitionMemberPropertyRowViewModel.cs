/*
 * Table row view model for a member property row. It gives typed access to the row content and
 * shows a property icon loaded from a resource image.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using System.Windows.Media;

namespace NationalInstruments.MocCommon.Design
{
	internal sealed class TypeDefinitionMemberPropertyRowViewModel : TypeDefinitionMemberRowViewModel
	{
		/// <summary>
		/// The cast holds because the constructor accepts only a property row content.
		/// </summary>
		public TypeDefinitionMemberPropertyRowContent MemberPropertyRowContent => (TypeDefinitionMemberPropertyRowContent)RowContent;

		public TypeDefinitionMemberPropertyRowViewModel(TypeDefinitionMemberPropertyRowContent rowContent, SctViewModel<IRowContent> sctViewModel)
			: base(rowContent, sctViewModel)
		{
		}

		/// <inheritdoc/>
		public override ImageSource SmallImageSource => ResourceHelpers.LoadImage(typeof(TypeDefinitionMemberRowViewModel), "Resources/MemberProperty_16x16.png");
	}
}
