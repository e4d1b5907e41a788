using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.IOTable;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;
using NationalInstruments.SourceModel;

using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    /// <summary>
    /// Base clas for Statistical caclulated channel IO table attribute hiding
    /// and constraining MVVM wrapper.
    /// </summary>
    public abstract class StatisticsChannelViewModel : ConfigurableChannelViewModel
    {
        private readonly FullNameAttributeViewModel _producerViewModel;
        private StringAttributeViewModel _descriptionViewModel;
        private IStatisticsChannelDescription _model;
        private readonly TagAttributeViewModel _liveValueAttribute;

        /// <summary>
        /// Construction order matters: the source and Details columns are added first, then the
        /// channel name and live value columns, and only then is the description filled in, because
        /// UpdateDescription reads _model and _descriptionViewModel set by AddStatisticsAttributes.
        /// </summary>
        protected StatisticsChannelViewModel(ProducerSubsystemChannel model) : base(model)
        {
            // The cast throws InvalidCastException if the producer channel does not implement
            // IStatisticsChannelDescription, so every subclass must pass such a model.
            AddStatisticsAttributes((IStatisticsChannelDescription)model);
            _producerViewModel = ChannelSpecIOAttributeFactory.AddChannelNameAttribute(this, model);
            _liveValueAttribute = ChannelSpecIOAttributeFactory.AddLiveDoubleUnscaledValueAttribute(
                this,
                model.Host,
                  model.FullName,
                model.Units);
            UpdateDescription();
        }

        private void AddStatisticsAttributes(IStatisticsChannelDescription channel)
        {
            // The calculation type must be a key of LocalizedRowHeaders, otherwise the dictionary
            // lookup throws during construction.
            IOAttributeFactory.AddSourceAttribute(this, StatisticsModelType.LocalizedRowHeaders[channel.CalculationType]);
            _model = channel;
            _descriptionViewModel = AddStatisticsDescription();
        }
        /// <summary>
        /// Adds the Details column to the IO table.
        /// </summary>
        /// <returns>The view model for the Details column.</returns>
        private StringAttributeViewModel AddStatisticsDescription()
        {
            // Read-only because its text is always derived from the model by FormatDescriptionText
            // and never edited directly.
            var detailsAttribute = new StringAttributeViewModel("Details") { IsReadOnly = true };
            AddAttribute(detailsAttribute);
            return detailsAttribute;
        }

        public string UserAlias
        {
            // Yields null rather than throwing when the current value is not a string.
            get { return _producerViewModel.CurrentValueAsObject as String; }
            set { _producerViewModel.CurrentValueAsObject = value; }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (SelectionContextDialogSections.AddContentBuilder(context, SelectionContextDialogGroupIdentifier.InputChannels))
            {
                var options = new MappingControlOptions
                {
                    // Do not allow selection of string and path data types.
                    SupportedTypes =
                        new List<ValriTor>() {
                            SolvaNia.Double
                        },
                    // Do not allow selection of this channel.
                    ExcludedNodeNames = new HashSet<string>() { Model.FullName },
                    // Require selection of a channel with the producer capability.
                    RequiredCapabilities =
                        new ICapability[] { FlexLoggerCapabilities.Producer }
                };
                IMappingControl mappingControl =
                    Host.GetSharedExportedValue<IMappingControlProvider>().CreateMappingControl(
                        () => SelectedSource,
                        options);
                // A weak handler keeps the mapping control from holding this view model alive
                // after the dialog content is discarded.
                System.Windows.WeakEventManager<IMappingControl, SelectedNodesEventArgs>.AddHandler(mappingControl, "SelectedNodesChanged", SelectedChannelNamePropertyChanged);
                context.Add(StatisticsCommands.SetSourceCommand.SetParameter(Model), new SingleMappingVisualFactory(mappingControl) { ForConfigurationPane = false });

                context.Add(StatisticsCommands.SetStatisticsFullNameCommand, ErrorTextBoxFactory.ForConfigurationPane);
                context.Add(StatisticsCommands.SetDescriptionCommand.SetParameter(Model), ErrorTextBoxFactory.ForConfigurationPane);
            }
            using (SelectionContextDialogSections.AddContentBuilder(context, SelectionContextDialogGroupIdentifier.ElementSpecific, NationalInstruments.Lumberjack.Core.Resources.LocalizedStrings.ConfigurationTabName))
            {
                //Add channel specific commands to the context. 
                CreateChannelSpecificCommandContent(context);
            }
            using (SelectionContextDialogSections.AddContentBuilder(context, SelectionContextDialogGroupIdentifier.OutputChannels))
            {
                // add graph command
                CommonCommands.AddGraphCommand(
                    context,
                    new ChannelGraphFactory(Model.FullName, Model.Host, AlarmRanges)
                    {
                        GraphConfigurationProvider = this
                    });
            }
        }

        /// <summary>
        /// Populates the menu with channel-specific commands
        /// </summary>
        protected abstract void CreateChannelSpecificCommandContent(ICommandPresentationContext context);

        private IList<string> SelectedSource
        {
            // An empty or null source maps to an empty selection, so the mapping control shows
            // nothing selected instead of a blank entry.
            get { return string.IsNullOrEmpty(Model.Source) ? new string[0] : new string[] { Model.Source }; }
        }

        private void SelectedChannelNamePropertyChanged(object sender, SelectedNodesEventArgs e)
        {
            // Only a single selected node is applied; an empty or multi-node selection leaves the
            // source unchanged.
            if (e.SelectedNodes.Count == 1)
            {
                var newSource = e.SelectedNodes.First();
                // Setting the source inside a committed transaction makes the change undoable and
                // raises the "Source" property change that refreshes the Details column.
                using (var transaction = Model.TransactionManager.BeginTransaction("update source"))
                {
                    Model.Source = newSource;
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc/>
        protected override void SetConfiguredVisualState()
        {
            base.SetConfiguredVisualState();
            // A configured channel can be renamed; an unconfigured one keeps its name locked.
            SetNameAttributeReadOnlyFlag(false);
        }

        /// <inheritdoc/>
        protected override void SetUnconfiguredVisuals()
        {
            base.SetUnconfiguredVisuals();
            SetNameAttributeReadOnlyFlag(true);
        }

        /// <summary>
        /// Helper function to set the Channel Name readonly field.
        /// </summary>
        /// <param name="isReadOnly">True to makethe channel name attribute readonly.</param>
        private void SetNameAttributeReadOnlyFlag(bool isReadOnly)
        {
            // Matches by the column's display name, so renaming that column silently stops the
            // read-only toggle.
            var channelNameAttribute = Attributes.FirstOrDefault(a => a.Name == "Channel Name");
            if (channelNameAttribute != null)
            {
                channelNameAttribute.IsReadOnly = isReadOnly;
            }
        }
        /// <summary>
        /// Watch for changes to the model that effect either the measurement units
        /// or the description, and update the view accordingly
        /// </summary>
        /// <param name="modelElement">The model being updated</param>
        /// <param name="propertyName">The name of the property changed</param>
        /// <param name="transactionItem">The operation for the item changed</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Changes from other elements, including the associated producer, are ignored here;
            // only this channel's own properties drive units and description updates.
            if (!ReferenceEquals(modelElement, _model))
            {
                return;
            }

            if (propertyName == "Units")
            {
                // Units are taken from the associated producer, not from this channel, so the live
                // value shows the source channel's units.
                UpdateUnits(_model.AssociatedProducer);
            }
            else if (_propertiesForDescriptionChange.Contains(propertyName))
            {
                UpdateDescription();
            }
        }

        /// <summary>
        /// Subclasses extend this set from their constructors; it is filled after the base
        /// constructor's first UpdateDescription, so that initial update does not depend on it.
        /// </summary>
        private readonly HashSet<string> _propertiesForDescriptionChange = new HashSet<string>
        {
            "Description",
            "Source"
        };


        /// <summary>
        /// Helper method to update the units for the IO tablegiven a particular producer channel
        /// </summary>
        /// <param name="producer">The producer channel</param>
        private void UpdateUnits(ProducerSubsystemChannel producer)
        {

            _liveValueAttribute.DoubleAttributeViewModel.Units.DeepCopy(new UnscaledCustomUnits(producer.Units));
        }

        /// <summary>
        /// Updates the Details column based on the localized calculation name description
        /// and the long description from the model.
        /// </summary>
        protected void UpdateDescription()
        {
            // Unconfigured channels keep an unchanged Details value, since FormatDescriptionText
            // dereferences the source, which may not be set yet.
            if (this.Configured)
            {
                _descriptionViewModel.CurrentValue = FormatDescriptionText(StatisticsModelType.LocalizedNames[_model.CalculationType]);
            }
        }

        /// <summary>
        /// Adds properties to listen to a change to so the description can be updated.
        /// </summary>
        /// <param name="propertyNames">One or more properties that trigger an update to the description.
        /// The property change message for the property name passed into this function
        /// must match the property name in the changed message for it to trigger
        /// a description update.
        /// </param>
        protected void AddDescriptionPropertiesToWatch(params string[] propertyNames)
        {
            // Names are matched exactly against propertyName in ModelPropertyChanged; duplicates
            // are ignored by the set.
            _propertiesForDescriptionChange.AddRange(propertyNames);
        }


        private string FormatDescriptionText(string localizedCalculationName)
        {
            // The model's own Description is appended after a single space only when non-empty, so
            // an empty description adds no trailing space.
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Statistics_DetailsColumnDescription,
                       localizedCalculationName, _model.Source.GetPublicName(), _model.LocalizedChannelDescription) +
                   (string.IsNullOrEmpty(_model.Description) ? string.Empty : " " + _model.Description);
        }

        public override bool CanDisableChannel
        {
            // Only a configured channel may be disabled, regardless of what the base class allows.
            get { return base.CanDisableChannel && this.Configured; }
        }
    }
}
