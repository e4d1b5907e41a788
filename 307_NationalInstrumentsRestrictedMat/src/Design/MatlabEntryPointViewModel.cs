using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.FunctionPrototype;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Represents a Matlab entry point within a table.
    /// </summary>
    public class MatlabEntryPointViewModel : ExternalLibraryEntryPointViewModel
    {
        /// <summary>
        /// This string specifies a unique id for Matlab entry points.
        /// </summary>
        private const string MatlabEntryPointViewModelUniqueIdPrefix = "NI.MatlabInterface:MatlabEntryPointViewModel";

        /// <summary>
        /// The group command for the function prototype.
        /// </summary>
        public static readonly ICommandEx FunctionPrototypeGroupCommand =
            new ShellRelayCommand
            {
                LabelTitle = LocalizedStrings.FunctionPrototypeGroupTitle,
                UniqueId = MatlabEntryPointViewModelUniqueIdPrefix + "FunctionPrototypeGroupCommand",
                Weight = 0.3f
            };

        /// <summary>
        /// The command to configure a Matlab Prototype.
        /// </summary>
        public static readonly ICommandEx MatlabPrototypeCommand =
            new ShellSelectionRelayCommand(null, UpdateMatlabPrototype)
            {
                UniqueId = MatlabEntryPointViewModelUniqueIdPrefix + "MatlabPrototypeCommand",
                UIType = "textBox"
            };

        /// <summary>
        /// Creates the the configuration group that contains various commands to configure external library members.
        /// </summary>
        /// <param name="context">The presentation context used to add commands.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                // The prototype appears as unlabeled static text, trimmed with an ellipsis when it
                // is too long.
                using (context.AddGroup(ExternalLibraryCommands.FunctionPrototypeGroupCommand))
                {
                    context.Add(
                        MatlabPrototypeCommand,
                        new StaticTextFactory
                        {
                            CreateLabel = false,
                            TextTrimming = TextTrimming.CharacterEllipsis
                        }
                        );
                }

                // Adds the entry point's user documentation content inside the same configuration
                // pane.
                context.AddUserCreatedDocumentationCommandContent(EntryPoint);
            }
        }

        /// <summary>
        /// Gets the Matlab entry point.
        /// </summary>
        public MatlabEntryPoint MatlabEntryPoint
        {
            get { return (MatlabEntryPoint)EntryPoint; }
        }

        /// <summary>
        /// Gets the function prototype.
        /// </summary>
        public string FunctionPrototype
        {
            get { return MatlabEntryPoint.FunctionPrototype; }
        }

        /// <summary>
        /// Called when updating the UI based on a selection change.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The current selection.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site.</param>
        /// <returns><c>true</c> if the command is added.</returns>
        private static bool UpdateMatlabPrototype(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site
        )
        {
            // Selected rows that are not entry points are ignored.
            IEnumerable<MatlabEntryPointViewModel> entryPoints = selection.OfType<MatlabEntryPointViewModel>();
            // Reduces the selected entry points' prototypes to one common value for the single
            // text box.
            string commonFunctionPrototype = entryPoints.GetCommonItem(entryPoint => entryPoint.FunctionPrototype);
            TextCommandParameter.SetText(parameter, commonFunctionPrototype);
            // Always returns true, so the command is added for any selection.
            return true;
        }

        /// <summary>
        /// Adds one parameter as a single undoable transaction. The name starts from "arg" and is
        /// made unique among this entry point's parameters by GenerateUniqueParameterName.
        /// </summary>
        public void AddMatlabParameter()
        {
            using (IActiveTransaction transaction = MatlabEntryPoint.TransactionManager.BeginTransaction(
                    LocalizationHelpers.NotLocalized("Add matlab parameter: "))
            )
            {
                string name = "arg";
                // The row content observing this entry point reacts in ComponentAdded. It adds the
                // parameter's row and refreshes the prototype cell.
                MatlabEntryPoint.AddParameter(MatlabEntryPoint.GenerateUniqueParameterName(name));
                // Commits before the using block disposes the transaction.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Initializes a new instance of the MatlabEntryPointViewModel class.
        /// </summary>
        /// <param name="rowContent">The corresponding RowContent.</param>
        /// <param name="dataSource">The data source containing this </param>
        /// <param name="tableViewModel">The parent table view model.</param>
        public MatlabEntryPointViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource,
            ContentTableViewModel tableViewModel)
            : base(rowContent, dataSource, tableViewModel)
        {
        }
    }
}
