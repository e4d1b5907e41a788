/*
 * Holds the view-model behaviour shared by DAQmx output channels: the output configuration view
 * model, the popup configuration content and the link between the model's output value and its
 * runtime tag. The constructor swaps the placeholder null output view model in the type-keyed
 * dictionary for one created from the model's OutputModel. Later members reach that real view
 * model through the OutputViewModel property for refresh properties, generation units and
 * live-value content. Model change notifications update visual state and, for user edits of the
 * output value, push the value to the tag service. Subclasses supply the reset-value editor
 * through AddResetValueSetContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Hmi.Core;
using NationalInstruments.Hmi.Core.Services;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Output.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.CBSCommon.Controls.Factories;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    internal abstract class OutputChannelViewModel : DAQmxChannelViewModel
    {
        /// <summary>
        /// Called from inside the reset layout scope of CreatePopupPostConfigurationContent, after
        /// the enable-reset command, so what a subclass adds appears under that command.
        /// </summary>
        protected abstract void AddResetValueSetContent(ICommandPresentationContext context);

        /// <summary>
        /// Starts with the null output view model as a placeholder until the constructor replaces
        /// it with the real output view model.
        /// </summary>
        private readonly Dictionary<Type, ConfigurationViewModel> _viewModelByType = new Dictionary<Type, ConfigurationViewModel>
        {
            {typeof (OutputModel), NullOutputViewModel.Instance}
        };

        internal OutputChannelViewModel(OutputChannelModel model, IChannelProviderStrategy strategy)
            : base(model, strategy)
        {
            // Recursive observation of the output model is set up only for configured channels;
            // unconfigured ones still get an output view model but receive no notifications from
            // it.
            if (Model.Configured)
            {
                Model.OutputModel.AddObserverRecursive(this);
            }

            OutputViewModel = (OutputViewModel)Model.OutputModel.CreateViewModel(Model.Host);
            OutputViewModel.Initialize();
            // Called last, once the real output view model has replaced the placeholder in the
            // dictionary.
            RefreshDetails();
        }

        protected override Dictionary<Type, ConfigurationViewModel> ViewModelByType => _viewModelByType;

        /// <summary>
        /// A new dictionary is built on every read, so callers never share or change the
        /// placeholder map.
        /// </summary>
        protected override Dictionary<Type, ConfigurationViewModel> NullViewModelByType => new Dictionary
            <Type, ConfigurationViewModel>
        {
            {typeof (OutputModel), NullOutputViewModel.Instance}
        };

        /// <summary>
        /// Reads and writes the OutputModel entry of the same dictionary that ViewModelByType
        /// exposes, so setting it changes what the base class sees.
        /// </summary>
        private OutputViewModel OutputViewModel
        {
            get { return (OutputViewModel)_viewModelByType[typeof(OutputModel)]; }
            set { _viewModelByType[typeof(OutputModel)] = value; }
        }

        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                // The set removes duplicates when the base class and the output view model name
                // the same property.
                HashSet<string> propertiesCausingRefresh = new HashSet<string>();
                propertiesCausingRefresh.AddRange(base.PropertiesCausingRefresh);
                propertiesCausingRefresh.AddRange(OutputViewModel.PropertiesCausingRefresh);
                propertiesCausingRefresh.Add(nameof(OutputChannelModel.PhysicalGeneration));
                return propertiesCausingRefresh;
            }
        }

        public new OutputChannelModel Model => (OutputChannelModel)base.Model;

        protected override IUnits LiveValueUnits => OutputViewModel.GenerationUnits;

        public override void CreatePopupPreConfigurationContent(ICommandPresentationContext context)
        {
            base.CreatePopupPreConfigurationContent(context);
            context.AddEnumCommand(SetPhysicalGenerationCommand.Instance);
        }

        public override void CreatePopupPostConfigurationContent(ICommandPresentationContext context)
        {
            // The nested using scopes open and close layout groups, so the order of the Add calls
            // is the order in which controls appear within each group.
            using (context.AddContentBuilder(
                SelectionContextDialogGroupIdentifier.Visualization,
                DAQmxOutputConfigurationTabDefinition.Instance.Name))
            {
                using (CommonCommands.AddConsumerSourceSelectionLayout(context))
                {
                    using (CommonCommands.AddConsumerSourceRadioButtonLayout(context))
                    {
                        // These two radio buttons pick between a setpoint-controlled output and
                        // one mapped to a source channel.
                        context.Add(SetSetpointControlledOutputCommand.Instance, RadioButtonFactory.ForConfigurationPane);
                        context.Add(SetMappedOutputCommand.Instance, RadioButtonFactory.ForConfigurationPane);
                    }
                    OutputViewModel.CreatePopupLiveValueContent(context);
                    AddSetMappedSourceAliasCommand(context);
                    context.Add(SetMappedSourceDocumentationCommand.Instance, SetMappedSourceDocumentationCommand.VisualFactory);
                }

                //Reset tab content
                using (GroupCommands.AddResetLayout(context))
                {
                    context.AddEnumCommand(EnableOutputResetValueCommand.Instance);
                    AddResetValueSetContent(context);
                }
                // Placed after the reset layout scope closes but still inside the content builder,
                // so the text and link follow the reset controls.
                AddResetValueDocumentationTextBlock(context);
            }
        }

        private void AddSetMappedSourceAliasCommand(ICommandPresentationContext context)
        {
            // The mapping picker is limited to the model's supported data types and to sources
            // with the producer capability.
            var options = new MappingControlOptions
            {
                SupportedTypes = Model.SupportedDataTypes.Select(d => d.SupportedType).ToList(),
                RequiredCapabilities = new ICapability[] { FlexLoggerCapabilities.Producer }
            };

            // GetSelectedSource is passed as a callback rather than a value, so the control can
            // read the current mapping whenever it asks.
            var mappingControl = Host.GetSharedExportedValue<IMappingControlProvider>()
                .CreateMappingControl(GetSelectedSource, options);
            // A weak event subscription keeps the mapping control from holding this view model
            // alive through its event handler.
            System.Windows.WeakEventManager<IMappingControl, SelectedNodesEventArgs>.AddHandler(
                mappingControl,
                nameof(IMappingControl.SelectedNodesChanged),
                SelectedChannelNamePropertyChanged);

            context.Add(SetMappedSourceAliasCommand.Instance, new SingleMappingVisualFactory(mappingControl)
            {
                ForConfigurationPane = false,
                LabelTitle = LocalizedStrings.Source
            });
        }

        private IList<string> GetSelectedSource()
        {
            // A null or empty mapping name gives an empty selection; otherwise the one mapped name
            // is the only entry.
            return string.IsNullOrEmpty(Model.MappingFullName) ? Array.Empty<string>() : new[] { Model.MappingFullName };
        }

        private void SelectedChannelNamePropertyChanged(object sender, SelectedNodesEventArgs e)
        {
            // Zero or multiple selected nodes are ignored, since an output maps to one source
            // only.
            if (e.SelectedNodes.Count == 1)
            {
                var newValue = e.SelectedNodes.First();
                // The new mapping is written in a user-updated transaction and takes effect when
                // it is committed.
                using (var transaction = Model.TransactionManager.BeginTransaction("update mapped source", TransactionPurpose.UserUpdated))
                {
                    Model.MappingFullName = newValue;
                    transaction.Commit();
                }
            }
        }

        public override void CreatePopupLiveValueContent(ICommandPresentationContext context)
        { }

        /// <summary>
        /// The live value is editable only when the channel is usable and setpoint-controlled; for
        /// example, a usable mapped output gives read-only true.
        /// </summary>
        protected override bool? LiveValueReadOnly => !Usable || !Model.IsSetpointControlled;

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base class handles the notification before the tag value and visual state are
            // updated.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            UpdateModelTagValueIfNeeded(propertyName, transactionItem);
            if (propertyName == nameof(OutputChannelModel.IsSetpointControlled))
            {
                SetVisualState();
            }
        }

        private void UpdateModelTagValueIfNeeded(string propertyName, TransactionItem transactionItem)
        {
            // ParentTransaction is read before the property name is checked, so every notification
            // must carry a transaction item with a parent transaction.
            var isProgrammaticUpdate = transactionItem.ParentTransaction.HasTag("ProgrammaticValueUpdate");
            // Only changes to the output value continue; for example, a user edit of Value reaches
            // the tag write, while a change made in a transaction tagged ProgrammaticValueUpdate
            // stops here.
            if (propertyName != nameof(OutputModel.Value) || isProgrammaticUpdate)
            {
                return;
            }

            UpdateModelTagValue();
        }

        private void UpdateModelTagValue()
        {
            /* ProgrammaticValueUpdate transaction tag is required to avoid recursion. Explanation for the update:
             * Since Setpoint controlled output task always uses the default value over the previous value so when the parameters 
             * (Physical channel, Units, Max value, Min value) change the value gets updated but the source of the output element does not update it's value
             *  since it's the fix value therefore this code updates the value of the source.
             */
            Host.ActiveRunTimeServiceProvider().GetService<ITagService>().SetTagValueAsync(
                Model.FullName,
                TagFactory.CreateTag(Model.OutputModel.Value)).IgnoreAwait();
        }

        /// <summary>
        /// Protected so subclasses can add the same reset documentation text and link elsewhere;
        /// both elements share one margin so they line up.
        /// </summary>
        protected void AddResetValueDocumentationTextBlock(ICommandPresentationContext context)
        {
            var thickness = new SMThickness(left: 3, top: 5, right: 3, bottom: 0);
            context.Add(ResetValueDocumentationTextCommand.Instance, new StaticTextFactory
            {
                Margin = thickness,
                CreateLabel = false,
                TextVerticalAlignment = VerticalAlignment.Top,
                TextAlignment = TextAlignment.Left,
                TextTrimming = TextTrimming.None,
                TextWrapping = TextWrapping.Wrap
            });

            context.Add(ResetValueMoreInformationCommand.Instance, new HyperlinkButtonFactory
            {
                Margin = thickness
            });
        }
    }
}
