/*
 * Supplies the configuration-pane commands for a distribution document: a group, a sub-group, and
 * three checkboxes that read and write boolean options on the document's DistributionDefinition.
 * The static constructor builds every command once, with a shared update handler and execute
 * handler for each. CreateCommandContentForDocument attaches the definition to each command as its
 * parameter. Update handlers then copy the stored option into the checkbox state and report
 * whether the definition holds any hardware member. Execute handlers write the checkbox state back
 * inside a user transaction.
 */
using System.Linq;
using System.ComponentModel.Composition;

using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Shell;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    [ExportPushCommandContent]
    [BindsToKeyword("DistributionDefinition")]
    public sealed class HardwareDistributionCommands : PushCommandContent
    {
        /// <summary>
        /// The group's weight is public, while the item weights are private; the four item weights
        /// are distinct so their relative ranking among themselves is fixed by these values.
        /// </summary>
        public const double HardwareDistributionGroupWeight = 0.7;
        private const double BehaviorWhileApplyingWeight = 0.1;
        private const double ClearAllConfigurationWeight = 0.2;
        private const double AllowUserInteractionWeight = 0.3;
        private const double CloseOnSuccessWeight = 0.4;

        /// <summary>
        /// All five command fields are static readonly and are assigned only here, so every
        /// document shares the same command instances and differs only by the parameter attached
        /// later.
        /// </summary>
        static HardwareDistributionCommands()
        {
            // The group command has no execute or update handler and is bound to the distribution
            // definition's model keyword through RequiredKeywords.
            Group = new DistributionShellRelayCommand
            {
                LabelTitle = LocalizedStrings.HardwareDistributionGroup_DisplayName,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareDistributionCommands), nameof(Group)),
                RequiredKeywords = EnumerableHelper.ToEnumerable(DistributionDefinition.ModelDefinitionTypeKeyword),
                Weight = HardwareDistributionGroupWeight
            };

            // This sub-group's execute handler is a no-op; only its update handler does work,
            // reporting whether the definition holds any hardware member.
            BehaviorWhileApplying = new DistributionShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, UpdateBehaviorWhileApplying)
            {
                LabelTitle = LocalizedStrings.SystemDiagramCommands_BehaviorWhileApplying,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareDistributionCommands), nameof(BehaviorWhileApplying)),
                Weight = BehaviorWhileApplyingWeight
            };

            ClearAllConfiguration = new DistributionShellRelayCommand(OnClearAllConfiguration, UpdateClearAllConfiguration)
            {
                LabelTitle = LocalizedStrings.HardwareDistribution_ClearAllConfiguration,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareDistributionCommands), nameof(ClearAllConfiguration)),
                Weight = ClearAllConfigurationWeight
            };

            AllowUserInteraction = new DistributionShellRelayCommand(OnAllowUserInteraction, UpdateAllowUserInteraction)
            {
                LabelTitle = LocalizedStrings.HardwareDistribution_AllowUserInteraction,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareDistributionCommands), nameof(AllowUserInteraction)),
                Weight = AllowUserInteractionWeight,
            };

            CloseOnSuccess = new DistributionShellRelayCommand(OnCloseOnSuccess, UpdateCloseOnSuccess)
            {
                LabelTitle = LocalizedStrings.HardwareDistribution_CloseOnSuccess,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareDistributionCommands), nameof(CloseOnSuccess)),
                Weight = CloseOnSuccessWeight,
            };
        }

        /// <summary>
        /// Command for hardware distribution group item.
        /// </summary>
        public static readonly ICommandEx Group;

        /// <summary>
        /// Command for behavior while applying item on hardware distribution group.
        /// </summary>
        public static readonly ICommandEx BehaviorWhileApplying;

        /// <summary>
        /// Command for clear all configuration item on hardware distribution group.
        /// </summary>
        public static readonly ICommandEx ClearAllConfiguration;

        /// <summary>
        /// Command for allow user interaction item on hardware distribution group.
        /// </summary>
        public static readonly ICommandEx AllowUserInteraction;

        /// <summary>
        /// Command for close on success item on hardware distribution group.
        /// </summary>
        public static readonly ICommandEx CloseOnSuccess;

        /// <inheritdoc />
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            // Non-distribution documents get only the base content; everything below requires a
            // DistributionDocument.
            base.CreateCommandContentForDocument(context, document);
            if (document is DistributionDocument distributionDocument)
            {
                // The nested usings scope the additions: the checkboxes added inside land in the
                // BehaviorWhileApplying group, which sits inside Group, which sits inside the
                // configuration pane.
                using (context.AddConfigurationPaneContent())
                using (context.AddGroup(Group))
                using (context.AddGroup(BehaviorWhileApplying.SetParameter(distributionDocument.DistributionDefinition)))
                {
                    var checkboxFactory = CheckBoxFactory.ForConfigurationPane;

                    // Clear-all-configuration appears only while its feature toggle is on, so the
                    // pane then shows either two checkboxes or three.
                    if (SystemDiagramFeatureToggles.IsHardwareDistributionClearAllConfigurationEnabled)
                    {
                        context.Add(ClearAllConfiguration.SetParameter(distributionDocument.DistributionDefinition), checkboxFactory);
                    }

                    // Each SetParameter call passes the same DistributionDefinition, which
                    // GetDistributionDefinition later recovers in the update and execute handlers.
                    context.Add(AllowUserInteraction.SetParameter(distributionDocument.DistributionDefinition), checkboxFactory);
                    context.Add(CloseOnSuccess.SetParameter(distributionDocument.DistributionDefinition), checkboxFactory);
                }
            }
        }

        /// <summary>
        /// If there is no definition, the result is false; otherwise it is true only when the
        /// definition has at least one hardware member.
        /// </summary>
        private static bool UpdateBehaviorWhileApplying(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var definition = GetDistributionDefinition(parameter);
            if (definition == null)
            {
                return false;
            }

            return EnableCommandIfHardwareExistsInDefinition(definition);
        }

        private static bool UpdateClearAllConfiguration(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return UpdateBooleanHardwareOption(parameter, HardwareDistributionSymbols.ClearAllConfiguration);
        }

        private static void OnClearAllConfiguration(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The transaction description is built from the symbol name, for example "Change
            // ClearAllConfiguration".
            OnBooleanHardwareOption(parameter, HardwareDistributionSymbols.ClearAllConfiguration, "Change " + nameof(HardwareDistributionSymbols.ClearAllConfiguration));
        }

        private static bool UpdateAllowUserInteraction(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return UpdateBooleanHardwareOption(parameter, HardwareDistributionSymbols.AllowUserInteraction);
        }

        private static void OnAllowUserInteraction(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            OnBooleanHardwareOption(parameter, HardwareDistributionSymbols.AllowUserInteraction, "Change " + nameof(HardwareDistributionSymbols.AllowUserInteraction));
        }

        private static bool UpdateCloseOnSuccess(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return UpdateBooleanHardwareOption(parameter, HardwareDistributionSymbols.CloseOnSuccess);
        }

        private static void OnCloseOnSuccess(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            OnBooleanHardwareOption(parameter, HardwareDistributionSymbols.CloseOnSuccess, "Change " + nameof(HardwareDistributionSymbols.CloseOnSuccess));
        }

        /// <summary>
        /// The result is null when the parameter is null or its payload is not a
        /// DistributionDefinition, and callers treat null as "do nothing".
        /// </summary>
        private static DistributionDefinition? GetDistributionDefinition(ICommandParameter? parameter)
        {
            return parameter?.Parameter as DistributionDefinition;
        }

        /// <summary>
        /// The update path syncs the checkbox from the model before each display. It casts the
        /// stored property value to bool and the parameter to CheckableCommandParameter, so either
        /// cast throws if the symbol is non-boolean or the parameter is not checkable.
        /// </summary>
        private static bool UpdateBooleanHardwareOption(ICommandParameter parameter, PropertySymbol symbol)
        {
            var definition = GetDistributionDefinition(parameter);
            if (definition == null)
            {
                return false;
            }

            // Writing IsChecked here is what makes the checkbox reflect the current model value,
            // including after an undo.
            var isChecked = (bool)definition.GetPropertyValue(symbol);
            ((CheckableCommandParameter)parameter).IsChecked = isChecked;
            // The checked state is still set when no hardware exists, but the returned value is
            // then false.
            return EnableCommandIfHardwareExistsInDefinition(definition);
        }

        private static bool EnableCommandIfHardwareExistsInDefinition(DistributionDefinition definition)
        {
            // The result is true as soon as any component is a HardwareDistributionMember, for
            // example one hardware member among several other components.
            var doesHardwareExist = definition.Components.OfType<HardwareDistributionMember>().Any();
            return doesHardwareExist;
        }

        /// <summary>
        /// The execute path runs after the checkbox state changes and copies IsChecked into the
        /// model. It does nothing when no definition is attached.
        /// </summary>
        private static void OnBooleanHardwareOption(ICommandParameter parameter, PropertySymbol symbol, string description)
        {
            var definition = GetDistributionDefinition(parameter);
            if (definition != null)
            {
                // The change is grouped under a user-purpose transaction named by the caller's
                // description, and it is committed only after SetPropertyValue returns.
                using (var transaction = definition.TransactionManager.BeginTransaction(description, TransactionPurpose.User))
                {
                    // IsChecked is nullable, and .Value requires it to hold a value; a null state
                    // would throw before any property is set.
                    var isChecked = ((CheckableCommandParameter)parameter).IsChecked.Value;
                    definition.SetPropertyValue(symbol, isChecked);
                    transaction.Commit();
                }
            }
        }
    }
}
