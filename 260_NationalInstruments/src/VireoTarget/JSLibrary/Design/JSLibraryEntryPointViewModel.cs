/*
 * View model for an entry point row that adds parameters and fills the configuration pane.
 * AddParameter builds a parameter with an Int32 data type and a unique name inside one user
 * transaction. It attaches the parameter to the entry point and commits, then reports the
 * addition. The configuration pane gets the base content plus a text box for the JavaScript
 * global, placed in the function prototype group.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Shell;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    public class JSLibraryEntryPointViewModel : ExternalLibraryEntryPointViewModel
    {
        public JSLibraryEntryPointViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource, ContentSctViewModel tableViewModel)
            : base(rowContent, dataSource, tableViewModel)
        {
        }

        internal JSLibraryParameter AddParameter()
        {
            // "arg" is only the base name; the entry point turns it into a name not yet used by
            // its parameters.
            return AddParameter("arg");
        }

        internal JSLibraryParameter AddParameter(string name)
        {
            JSLibraryParameter newParameter;
            JSLibraryParameterDataType newParameterDataType;
            // Creating the parameter, setting its type and name, and attaching it share one user
            // transaction, so a single undo removes the whole addition.
            using (var transaction = EntryPoint.TransactionManager.BeginTransaction("Add library entry point parameter", TransactionPurpose.User))
            {
                newParameter = JSLibraryParameter.Create(ElementCreateInfo.ForNew);

                // New parameters always start as Int32, which is also the default of the numeric
                // category.
                newParameterDataType = JSLibraryParameterDataType.CreateDefault(ElementCreateInfo.ForNew, JSTypes.Int32);
                newParameter.ParameterDataType = newParameterDataType;

                // The name is made unique before the parameter is attached, so the new parameter
                // is not compared against its own name.
                var parameterName = EntryPoint.GenerateUniqueParameterName(name);
                newParameter.Name = parameterName;

                EntryPoint.AddParameter(newParameter);
                // If anything above throws, Commit is skipped and disposing the transaction ends
                // it uncommitted, so nothing is reported below.
                transaction.Commit();
            }
            // Runs only after a successful commit and reports the identifiers of the new parameter
            // and its entry point together with the chosen data type.
            JSLibraryEntryPoint.ReportParameterCeipData("JSLibrary:AddParameter", newParameter.Identifier, EntryPoint.Identifier, newParameterDataType);
            return newParameter;
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content comes first so the additions below extend the configuration pane built
            // by the base class.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ExternalLibraryCommands.FunctionPrototypeGroupCommand))
                {
                    context.Add(JSSourceTableCommands.JavaScriptGlobalCommand, TextBoxFactory.ForConfigurationPane);
                }
            }
        }
    }
}
