using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;

// Written new (declared in no part; the ancestor member table's source table view model makes it, its column property
// provider reads its override command and inherited-from glyph): the row view model of an inherited member function.
namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The row of an inherited member function: it offers to create the class's override of the function (when the class
    /// may override it) and shows the ancestor the function comes from.
    /// </summary>
    internal sealed class TypeDefinitionAncestorMemberFunctionRowViewModel : TypeDefinitionAncestorMemberRowViewModel
    {
        public TypeDefinitionAncestorMemberFunctionRowViewModel(TypeDefinitionAncestorMemberFunctionRowContent rowContent, SctViewModel<IRowContent> sctViewModel)
            : base(rowContent, sctViewModel)
        {
            CreateOverrideCommand = new RelayCommand(_ => CreateOverrideAsync().IgnoreAwait(nameof(CreateOverrideCommand)), _ => CanCreateOverride);
        }

        /// <summary>Gets the row's content.</summary>
        public TypeDefinitionAncestorMemberFunctionRowContent AncestorMemberFunctionRowContent => (TypeDefinitionAncestorMemberFunctionRowContent)RowContent;

        /// <summary>Gets the command that creates the class's override of the function.</summary>
        public ICommand CreateOverrideCommand { get; }

        /// <inheritdoc />
        public override ImageSource SmallImageSource => (ImageSource)ResourceHelpers.LoadImage(typeof(TypeDefinitionMemberRowViewModel), "Resources/VI_16x16.xml");

        /// <summary>Gets the glyph of the inherited-from cell: the class icon when the ancestor is known.</summary>
        internal ImageSource InheritedFromColumnIcon
        {
            get
            {
                var ancestorName = AncestorMemberFunctionRowContent.AncestorMemberFunction.AncestorName;
                return ancestorName != null && !ancestorName.IsEmpty
                    ? (ImageSource)ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/ClassIcon.xml")
                    : null;
            }
        }

        private bool CanCreateOverride =>
            ((TypeDefinitionAncestorMemberPathData)AncestorMemberFunctionRowContent.Path).MemberOverrideAvailability.CanCreateOverride();

        /// <inheritdoc />
        public override object GetToolTip(IDataColumn column)
        {
            if (column is TypeDefinitionMemberListAccessScopeColumn)
            {
                return null;
            }
            if (column is TypeDefinitionAncestorMembersTableInheritedFromColumn)
            {
                return AncestorMemberFunctionRowContent.AncestorMemberFunction.AncestorName?.ToUserVisibleString();
            }
            return AncestorMemberFunctionRowContent.AncestorMemberFunction.MemberName;
        }

        // Creates the override through the member creators (in their order of precedence), as the override dialog does.
        private async System.Threading.Tasks.Task CreateOverrideAsync()
        {
            var dataSource = (TypeDefinitionAncestorMemberItemDataSource)AncestorMemberFunctionRowContent.DataSource;
            var method = dataSource.GetOverridableMethod(AncestorMemberFunctionRowContent.AncestorMemberFunction.MemberName);
            if (method == null)
            {
                return;
            }
            var typeDefinition = dataSource.TypeDefinition;
            var memberCreators = typeDefinition.Host.GetSharedExportedValues<ITypeDefinitionMemberCreator>().OrderBy(creator => creator.RelativeImportance);
            var lockedSourceFiles = await typeDefinition.AddOverridesForSelectedMethodsAsync(new[] { method.OverrideInfo }, memberCreators);
            foreach (var lockedSourceFile in lockedSourceFiles)
            {
                lockedSourceFile.Dispose();
            }
        }
    }
}
