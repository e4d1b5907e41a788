/*
 * Defines the Information group of the distribution editor, which holds build-level metadata
 * commands such as version details and a description. The group has a fixed id, weight and
 * localized title, and offers no add button or add dialog. To build its command content, it takes
 * the editor view model of the document's first editor. Only while the distribution document edit
 * control is active does it add a two-column version group and a description text box, both inside
 * the document's information content scope.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.ComponentEditor.Design;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// InformationDistributionGroupViewModel contains the taskbar contents for the Information group.
    /// It is used to set build level metadata for distributions, including version information
    /// and product/company info.
    /// </summary>
    public class InformationDistributionGroupViewModel : DistributionGroupViewModel
    {
        /// <summary>
        /// Unique ID for this group.
        /// </summary>
        public const string UniqueId = "InformationDistributionGroupViewModel";

        internal static string CompanyAndProductGroupCommandName = "CompanyAndProductCommands";
        /// <summary>
        /// Name of the command group that holds the version commands; it is passed with the default
        /// weight of 0.2 when that group is created.
        /// </summary>
        internal static string VersionGroupCommandName = "VersionCommands";

        /// <summary>
        /// The weight constant used by the countrol
        /// </summary>
        public const double WeightConstant = 0.5;

        /// <summary>
        /// The default weight for the Information Group command
        /// </summary>
        public const double InformationDistributionGroupCommandsDefaultWeight = 0.2;

        /// <inheritdoc/>
        public override string GroupId
        {
            get
            {
                return UniqueId;
            }
        }

        /// <inheritdoc/>
        public override double Weight
        {
            get
            {
                return WeightConstant;
            }
        }

        /// <inheritdoc/>
        public override string DisplayName
        {
            get
            {
                return Resources.LocalizedStrings.DistributionDocument_InformationTitle;
            }
        }

        /// <inheritdoc />
        public override ICommandEx AddButtonCommand { get { return null; } }

        /// <inheritdoc/>
        public override FilteredTreeViewDialogViewModel CreateAddDialogViewModel(DocumentEditSite editSite, DistributionViewModel distribution)
        {
            // No add dialog is built for this group, in line with its null AddButtonCommand.
            return null;
        }

        /// <inheritdoc />
        protected override void CreateCommandContentForDistributionDocument(ICommandPresentationContext context, DistributionDocument document)
        {
            var distributionEditorViewModel = GetDistributionEditorViewModel(document);
            // Without an editor view model there is nothing to bind the commands to, so no content
            // is added.
            if (distributionEditorViewModel == null)
            {
                return;
            }

            // Information commands appear only while the distribution document edit control is the
            // active one; other edit controls get none from this group.
            if (document.ActiveEditControl is DistributionDocumentEditControl)
            {
                AddDistributionDocumentInformationCommands(context, distributionEditorViewModel);
            }
        }

        private static void AddDistributionDocumentInformationCommands(ICommandPresentationContext context, DistributionEditorViewModel distributionEditorViewModel)
        {
            using (context.AddDistributionDocumentInformationContent())
            {
                // The version group's using block closes before the description is added, so the
                // description text box sits outside the two-column version rows but still inside
                // the information content scope.
                using (context.AddGroup(DistributionCommands.CreateSimpleInformationGroupCommand(VersionGroupCommandName, InformationDistributionGroupCommandsDefaultWeight),
                    DistributionVisualFactories.DistributionGroupDoubleColumnRow))
                {
                    if (distributionEditorViewModel != null)
                    {
                        ComponentCommands.AddVersionCommands(context, distributionEditorViewModel.DistributionViewModel);
                    }
                }

                AddNewEditorViewModelCommandContent(distributionEditorViewModel, context, DistributionCommands.DistributionDescriptionCommand, DistributionVisualFactories.DescriptionTextBoxFactoryForDistributionGroup);
            }
        }

        private static void AddNewEditorViewModelCommandContent(DistributionEditorViewModel distributionEditorViewModel, ICommandPresentationContext context, ICommandEx command, ICommandVisualFactory factory)
        {
            // The command is bound to the editor view model, so that model is its parameter;
            // AddViewModelCommandContent binds the output view model instead.
            var fullyBound = new ShellCommandInstance(command);
            fullyBound.SetParameter(distributionEditorViewModel);
            context.Add(fullyBound, factory);
        }

        private static DistributionEditorViewModel GetDistributionEditorViewModel(DistributionDocument document)
        {
            // Yields null when the document has no editors; a first editor whose view model is not
            // a DistributionEditorViewModel makes the cast throw.
            return (DistributionEditorViewModel)document.Editors.FirstOrDefault()?.ViewModel;
        }
    }
}
