/*
 * Row view-model for one entry-point parameter in the library editor table. It shows the
 * parameter's name, deletes it inside a user transaction and fills the configuration pane header
 * with parameter commands. The entry point view-model's Delete calls this Delete for each child
 * parameter before it removes the entry point itself.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>View-model for parameter row.</summary>
    public class ExternalLibraryParameterViewModel : ExternalLibraryTableRowViewModel
    {
        /// <summary>Gets the parameter.</summary>
        public ExternalLibraryParameter Parameter => ParameterRowContent.Parameter;

        /// <summary>Gets the <see cref="ExternalLibraryParameterRowContent"/> for this parameter.</summary>
        public ExternalLibraryParameterRowContent ParameterRowContent => (ExternalLibraryParameterRowContent)RowContent;

        /// <inheritdoc/>
        public override string Name => Parameter.Name;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalLibraryParameterViewModel"/> class.
        /// </summary>
        public ExternalLibraryParameterViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource, ContentSctViewModel sctViewModel) : base(rowContent, dataSource, sctViewModel)
        {
        }

        /// <inheritdoc/>
        public override void Delete()
        {
            // The transaction manager comes from the library that owns the parent entry point.
            // `at` is null-checked before Commit.
            using (IActiveTransaction at = ParameterRowContent.EntryPointRowContent.EntryPoint.LibraryDefinition.TransactionManager.BeginTransactionIfNecessary("Delete parameter rows", TransactionPurpose.User))
            {
                // The row leaves its parent's children first; then the parameter is removed from
                // its entry point in the model.
                Parent.Children.Remove(this);
                Parameter.EntryPoint.RemoveParameter(Parameter);
                at?.Commit();
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Header commands must be added while this scope is open; disposing it closes the
            // header.
            using (context.AddConfigurationPaneHeaderContent())
            {
                context.AddConfigurationHeaderContent(ExternalLibraryCommands.EditParameterIconCommand,  ExternalLibraryCommands.ParameterNameCommand, ExternalLibraryCommands.ParameterTypeNameCommand);
            }
        }
    }
}
