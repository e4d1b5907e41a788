using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Abstract base class for <see cref="TypeDefinitionAncestorMemberMethodRowViewModel"/> and
    /// <see cref="TypeDefinitionAncestorMemberPropertyRowViewModel"/>.  Implementations of this
    /// class are responsible for displaying view model data for rows containing definition
    /// ancestor member properties and methods in the <see cref="TypeDefinitionAncestorMembersTable"/>.
    /// </summary>
    internal abstract class TypeDefinitionAncestorMemberRowViewModel : TypeDefinitionMemberRowViewModelBase
    {
        /// <summary>
        /// Base for inherited member rows; SetCellValue is a no-op so edits from the table never
        /// reach the model through the view model.
        /// </summary>
        private protected TypeDefinitionAncestorMemberRowViewModel(TypeDefinitionAncestorMemberRowContent rowContent, SctViewModel<IRowContent> sctViewModel) : base(rowContent, sctViewModel) { }
        /// <inheritdoc/>
        public override void SetCellValue(IDataColumn column, object value) { }
    }
}
