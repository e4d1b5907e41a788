/*
 * Supplies the small icon for property rows in the ancestor members table. Cell edits are ignored
 * by the base row view model, so this subclass only adds the image.
 */
using System.Windows.Media;
namespace NationalInstruments.MocCommon.Design
{
    internal sealed class TypeDefinitionAncestorMemberPropertyRowViewModel
        : TypeDefinitionAncestorMemberRowViewModel
    {
        public TypeDefinitionAncestorMemberPropertyRowViewModel(TypeDefinitionAncestorMemberPropertyRowContent rowContent, NationalInstruments.Controls.Tables.ViewModel.SctViewModel<NationalInstruments.Controls.Tables.Model.IRowContent> sctViewModel) : base(rowContent, sctViewModel) { }
        public override ImageSource SmallImageSource
        {
            // The resource path is resolved against the base
            // TypeDefinitionAncestorMemberRowViewModel type, not this subclass.
            get { return ResourceHelpers.LoadImage(typeof(TypeDefinitionAncestorMemberRowViewModel), "Resources/MemberProperty_16x16.png"); }
        }
    }
}
