/*
 * Builds the view model for a create-control node: it draws the node's icon and adds a
 * configuration-pane combo box that lists the type definitions found on the node's target.
 * Choosing an entry runs SwitchTypeDefinition, which points every selected create-control node at
 * the chosen envoy inside one user transaction. CanSwitchTypeDefinition preselects the entry that
 * all selected nodes share and leaves it blank when they differ. A node's current choice is read
 * through TargetEnvoy, taken from its dependencies.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.Editing;
using NationalInstruments.Linking;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the CreateControlNode
    /// </summary>
    public class CreateControlNodeViewModel : NodeViewModel
    {
        /// <summary>
        /// Prefix for the unique ids of the commands built here, so each id stays distinct.
        /// </summary>
        private const string _uniqueIdPrefix = "NI.CreateControlNodeViewModel:";

        /// <summary>
        /// Static, so every instance shares one group command.
        /// </summary>
        private static ICommandEx TypeSelectionGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.CreateControlNode_ChooseControlGroupLabel,
            UniqueId = _uniqueIdPrefix + "TypeSelectionGroupCommand"
        };

        /// <summary>
        /// For MEF instantiation of NodeViewModels
        /// </summary>
        /// <param name="node">The node being displayed</param>
        public CreateControlNodeViewModel(CreateControlNode node) : base(node)
        {
        }

        public CreateControlNode Node
        {
            get
            {
                return (CreateControlNode)Model;
            }
        }

        /// <summary>
        /// Get Envoy we are creating a control for.
        /// </summary>
        public Envoy TargetEnvoy
        {
            get
            {
                // When no dependency is found, the null-conditional below yields null instead of
                // throwing.
                IQualifiedDependency dependency = Node.Dependencies.FirstOrDefault(Node);

                return dependency?.QualifiedTargets.FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the URI to the image we'll draw
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(this, "/Designer/Resources/BlockDiagram/CreateControl");
            }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(TypeSelectionGroupCommand))
                {
                    // The list is rebuilt each time command content is created, so it reflects the
                    // types on the target at that moment.
                    IEnumerable<Envoy> envoys = GetProjectDataTypes();
                    List<ChoiceCommandParameterChoice> choices = new List<ChoiceCommandParameterChoice>();
                    foreach (var envoy in envoys)
                    {
                        // First() is satisfied because GetProjectDataTypes only returns envoys
                        // whose IProvideDataType lookup found a service.
                        var dataType = envoy.QueryService<IProvideDataType>().First();
                        // Each choice carries the envoy itself as its value; SwitchTypeDefinition
                        // casts Chosen back to Envoy.
                        ChoiceCommandParameterChoice choice = new ChoiceCommandParameterChoice(envoy, NationalInstruments.Core.PlatformImage.NullImage, dataType.DisplayName);

                        choices.Add(choice);
                    }
                    ChoiceCommandParameter choiceCommand = new ChoiceCommandParameter()
                    {
                        Choices = choices
                    };
                    choiceCommand.Parameter = this;

                    ShellSelectionRelayCommand command = new ShellSelectionRelayCommand(SwitchTypeDefinition, CanSwitchTypeDefinition)
                    {
                        LabelTitle = LocalizedStrings.CreateControlNode_ChooseControlLabel,
                        UniqueId = _uniqueIdPrefix + "ChooseControl"
                    };

                    // Binds the choice parameter to the command, so both handlers receive it as
                    // their parameter argument.
                    var commandInstance = command.SetParameter(choiceCommand);

                    context.Add(commandInstance, ChoiceComboBoxFactory.ForConfigurationPane);
                }
            }
        }

#pragma warning disable 0169
        private static void SwitchTypeDefinition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            Envoy selectedEnvoy = (Envoy)((ChoiceCommandParameter)parameter).Chosen;

            // The transaction comes from the first selected node's manager, so the change to every
            // selected node is one undo step.
            using (var transaction = selection.OfType<CreateControlNodeViewModel>().First().Node.TransactionManager.BeginTransaction("Set Control", TransactionPurpose.User))
            {
                foreach (var item in selection.OfType<CreateControlNodeViewModel>())
                {
                    // The dependency is set from the envoy's name, not the envoy object.
                    item.Node.SetDependency(selectedEnvoy.Name);
                }

                transaction.Commit();
            }
        }

        private static bool CanSwitchTypeDefinition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            Envoy commonEnvoy = null;
            CreateControlNodeViewModel commonViewModel = selection.OfType<CreateControlNodeViewModel>().FirstOrDefault();
            if (commonViewModel != null)
            {
                if (commonViewModel.TargetEnvoy != null)
                {
                    // Nodes are compared by the envoy that references their target's file. For
                    // example, two nodes on the same type keep it shown as chosen, while one
                    // different node clears it.
                    commonEnvoy = commonViewModel.TargetEnvoy.File.ReferencingEnvoy;
                }
            }

            if (commonEnvoy != null)
            {
                foreach (var item in selection.OfType<CreateControlNodeViewModel>())
                {
                    // A node without a target yields null here, which differs from the non-null
                    // common envoy and clears the choice.
                    if (item.TargetEnvoy?.File.ReferencingEnvoy != commonEnvoy)
                    {
                        commonEnvoy = null;
                        break;
                    }
                }
            }

            // Now that we've found out whether we agree, let the world know
            ((ChoiceCommandParameter)parameter).Chosen = commonEnvoy;

            // Always enabled; the visible effect is the Chosen value set above.
            return true;
        }
        #pragma warning restore 0169

        // Collect the type definitions on the target that provide a data type.
        private List<Envoy> GetProjectDataTypes()
        {
            List<Envoy> envoys = new List<Envoy>();

            // With no referencing target, the method returns an empty list and the combo box has
            // no entries.
            Envoy referencingEnvoy = Node.ElementServices.ReferencingEnvoy.TargetEnvoy;

            if (referencingEnvoy != null)
            {
                TypeNotificationService typeNotificationService = TypeNotificationHelper.GetTypeNotificationService(referencingEnvoy);

                foreach (Envoy envoy in typeNotificationService.TypesOnTarget)
                {
                    // The read lock is held while the envoy's services and model definition type
                    // are queried.
                    using (envoy.AcquireModelReadLock())
                    {
                        // Both conditions must hold: the envoy provides a data type and it is
                        // modeled as a type definition.
                        if ((envoy.QueryService<IProvideDataType>().FirstOrDefault() != null) &&
                            (envoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition"))
                        {
                            envoys.Add(envoy);
                        }
                    }
                }
            }

            return envoys;
        }
    }
}
