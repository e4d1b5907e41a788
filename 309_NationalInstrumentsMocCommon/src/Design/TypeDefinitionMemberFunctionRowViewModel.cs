using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The view model responsible for displaying a type definition member function in the TypeDefinitionMemberListControl.
    /// </summary>
    internal sealed class TypeDefinitionMemberFunctionRowViewModel : TypeDefinitionMemberRowViewModel
    {
        /// <summary>
        /// Gets the member function row content.
        /// </summary>
        /// <value>The member function row content.</value>
        public new TypeDefinitionMemberFunctionRowContent MemberFunctionRowContent => (TypeDefinitionMemberFunctionRowContent)RowContent;

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeDefinitionMemberFunctionRowViewModel" /> class.
        /// </summary>
        /// <param name="rowContent">The row content represented by this view model.</param>
        /// <param name="sctViewModel">The SCT view model.</param>
        public TypeDefinitionMemberFunctionRowViewModel(TypeDefinitionMemberFunctionRowContent rowContent, SctViewModel<IRowContent> sctViewModel)
            : base(rowContent, sctViewModel)
        {
        }

        /// <inheritdoc />
        internal override bool CanEditUnderlyingContent
        {
            get { return true; }
        }

        /// <summary>
        /// The document is opened synchronously, so the returned task is already complete.
        /// </summary>
        internal override Task EditUnderlyingContentAsync()
        {
            // Opens the VI.
            MemberFunctionRowContent.MemberFunctionViewModel.OpenDocument();
            return Task.CompletedTask;
        }

        internal override async Task<Envoy> GetMemberEnvoyAsync()
        {
            // The selected call target's envoy (null without a selected target).
            return MemberFunctionRowContent.MemberFunction.SelectedMethodCallTarget?.QualifiedTarget;
        }

        /// <summary>
        /// Overrides the property to provide access to the icon for this member view model.
        /// </summary>
        /// <value>The small image.</value>
        public override ImageSource SmallImageSource => (ImageSource)ResourceHelpers.LoadImage(typeof(TypeDefinitionMemberRowViewModel), "Resources/VI_16x16.xml");

        /// <summary>
        /// Gets the overrides column icon.
        /// </summary>
        /// <value>The overrides column icon.</value>
        internal ImageSource OverridesColumnIcon
        {
            get
            {
                // The cast assumes the concrete TypeDefinitionMemberItemDataSource, which is the
                // type that exposes the overrides column.
                IDataColumn overridesColumnKey = ((TypeDefinitionMemberItemDataSource)MemberFunctionRowContent.DataSource).OverridesColumnDescriptor.Column;
                // The icon shows only for a non-empty QualifiedName, the same rule the overrides
                // tooltip uses; null or empty gives no icon.
                if (GetCellValue(overridesColumnKey) is QualifiedName overridesQualifiedName && !overridesQualifiedName.IsEmpty)
                {
                    return (ImageSource)ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/ClassIcon.xml");
                }
                return null;
            }
        }

        public override object GetToolTip(IDataColumn column)
        {
            if (column is TypeDefinitionMemberListAccessScopeColumn)
            {
                // Access scope is shown by combo box. So we don't need tool tip.
                return null;
            }
            else if (column is TypeDefinitionMembersTableOverridesColumn)
            {
                // The tooltip reads the cell's value rather than the model, so it always matches
                // what the overrides column shows.
                IDataColumn overridesColumnKey = ((TypeDefinitionMemberItemDataSource)MemberFunctionRowContent.DataSource).OverridesColumnDescriptor.Column;
                QualifiedName overridesQualifiedName;

                if (GetCellValue(overridesColumnKey) is QualifiedName tempOverridesQualifiedName && !tempOverridesQualifiedName.IsEmpty)
                {
                    overridesQualifiedName = tempOverridesQualifiedName;
                }
                else
                {
                    return null;
                }

                // The overridden function is shown by its user-visible qualified name.
                return overridesQualifiedName.ToUserVisibleString();
            }
            else
            {
                // Name column and Path column are the same stuff.
                // Both of them show the parent class and member function name.
                return MemberFunctionRowContent.MemberFunction.Target.ToUserVisibleString();
            }
        }
    }
}
