using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.MetaDiagram.Design;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    internal sealed class SwitchPxiModuleCommandContentService : CommandContentService
    {
        private readonly bool _topologyIsWritable;
        private readonly bool _canConfigureChannels;

        /// <summary>
        /// Lazy so the factory is built once, on first use, and shared by every instance of this
        /// service.
        /// </summary>
        private static readonly Lazy<ReadOnlyLoadChannelsDataGridVisualFactory> _dataGridLoadChannelsVisualFactory =
            new Lazy<ReadOnlyLoadChannelsDataGridVisualFactory>();

        /// <summary>
        /// The command is static and shared, so its execute action is null and it serves only to
        /// show the load-channel grid.
        /// </summary>
        internal static readonly ICommandEx DisplayLoadChannelsCommand = new ShellSelectionRelayCommand(null, CanExecuteDisplayLoadChannels)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(SwitchPxiModuleCommandContentService), nameof(DisplayLoadChannelsCommand)),
            Weight = 0.510,
            LabelTitle = LocalizedStrings.SwitchConfigurationPane_LoadChannelsLabel,
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled
        };

        /// <summary>
        /// The builder registers one read-only instance and one writable instance, so these flags
        /// choose which commands are shown.
        /// </summary>
        public SwitchPxiModuleCommandContentService(bool topologyIsWritable, bool canConfigureChannels)
        {
            _topologyIsWritable = topologyIsWritable;
            _canConfigureChannels = canConfigureChannels;
        }

        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            base.CreateConfigurationPaneCommandContentCore(context, content);
            SwitchCommandHelpers.AddSwitchExecutiveCommand(context);
            // this is essentially a fire and forget update of the chassis channels in case they have changed since the diagram has loaded.
            // any changes made to the chassis channels while this command content is show are likely to be overwritten by this query
            AsyncHelpers.IgnoreAwait(TopologyCommands.RefreshChannelTagsAsync(content));
            // This refresh runs every time the pane is built, and its result may overwrite channel
            // edits made while the pane is open.
            using (context.AddConfigurationPaneContent())
            {
                if (content.CheckValueIsTrue(SwitchSymbols.SupportsConnectivityTest) || content.CheckValueIsTrue(SwitchSymbols.SupportsResistanceTest))
                {
                    if (!NationalInstruments.SystemManagement.DiscoveryUtilities.IsContentInRemoteSystem(content))
                    {
                        using (context.AddGroup(TroubleshootingCommands.Group, WrapPanelLayoutFactory.ForConfigurationPane))
                        {
                            context.Add(SwitchCommands.SwitchHealthCenter);
                        }
                    }
                }

                // Channel and topology commands need a configured topology; without one the group
                // is omitted.
                if (content.IsValueSet<string>(SwitchSymbols.ConfiguredTopology))
                {
                    using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                    {
                        if (_canConfigureChannels)
                        {
                            context.Add(TopologyCommands.ConfigureChannels);
                        }

                        context.Add(DisplayLoadChannelsCommand, _dataGridLoadChannelsVisualFactory.Value);
                    }

                    using (context.AddGroup(TopologyCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                    {
                        // A writable topology gets a combo box, otherwise the topology is shown as
                        // static text.
                        if (_topologyIsWritable)
                        {
                            context.Add(TopologyCommands.ConfigureTopology.SetParameter(content), BorderedChoiceComboBoxFactory.ForConfigurationPane);
                        }
                        else
                        {
                            context.Add(TopologyCommands.DisplayTopology, StaticTextFactory.ForConfigurationPane);
                        }
                    }
                }
            }
        }

        private static bool CanExecuteDisplayLoadChannels(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var switchDevice = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
            // With nothing selected the command is neither executable nor given grid data.
            if(switchDevice is null)
            {
                return false;
            }

            // Send the channels with type to the displayed data grid
            IReadOnlyList<LoadChannelTypeWithName> loadChannelsWithType = TopologyChannelsUtilities.GetAllChannelsWithType(switchDevice);

            // Decide whether the Show Load Channels button should be visible
            bool hasData = loadChannelsWithType.Count > 0;
            // The command is hidden when the device reports no channels of any kind.
            parameter.Visible = hasData;

            ShellDataGridCommandParameter dataGridCommandParameter = parameter as ShellDataGridCommandParameter;
            // Items is only replaced when the list content changes, which avoids a
            // property-changed event and grid rebind on every CanExecute poll.
            if (dataGridCommandParameter != null && !AreAttributesEqual(dataGridCommandParameter.Items as IReadOnlyList<LoadChannelTypeWithName>, loadChannelsWithType))
            {
                dataGridCommandParameter.Items = loadChannelsWithType;
            }

            return hasData;
        }

        /// <summary>
        /// Checks whether there is any change in the list data.
        /// </summary>
        private static bool AreAttributesEqual(IReadOnlyList<LoadChannelTypeWithName> thisList, IReadOnlyList<LoadChannelTypeWithName> otherList)
        {
            // A null list counts as different, so the first real list is always assigned.
            if (thisList == null || otherList == null || thisList.Count != otherList.Count)
            {
                return false;
            }
            // SequenceEqual compares items in order, so the same channels in a different order
            // count as a change.
            return thisList.SequenceEqual(otherList);
        }

        private sealed class ReadOnlyLoadChannelsDataGridVisualFactory : VisualFactory
        {
            public ReadOnlyLoadChannelsDataGridVisualFactory()
            {
                CreateLabel = true;
                LabelOrientation = Orientation.Vertical;
            }

            /// <summary>
            /// Creates the visual before it is added to the shell.
            /// </summary>
            protected override PlatformVisual CreateVisual()
            {
                // The grid is read-only and headerless, and MaxHeight keeps long channel lists
                // scrolling within 190 units.
                ShellDataGrid shellDataGridVisual = new ShellDataGrid()
                {
                    CommandParameter = new ShellDataGridCommandParameter(),
                    HeadersVisibility = System.Windows.Controls.DataGridHeadersVisibility.None,
                    IsReadOnly = true,
                    MaxHeight = 190
                };
                // The grid binds to the parameter's Items, so assigning Items refreshes the rows.
                shellDataGridVisual.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Items")
                {
                    Source = shellDataGridVisual.CommandParameter
                });
                return shellDataGridVisual;
            }
        }
    }

    /// <summary>
    /// Defines a shell command parameter with a data grid.
    /// </summary>
    /// <seealso cref="BaseCommandParameter" />
    public sealed class ShellDataGridCommandParameter : BaseCommandParameter
    {
        private System.Collections.IEnumerable _items;

        /// <summary>
        /// Initializes a new instance of <see cref="ShellDataGridCommandParameter"/> class.
        /// </summary>
        public ShellDataGridCommandParameter()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="ShellDataGridCommandParameter"/> class with the specified <paramref name="baseCommand"/>.
        /// </summary>
        /// <param name="baseCommand">The base command.</param>
        public ShellDataGridCommandParameter(ICommandEx baseCommand) : base(baseCommand)
        {
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public System.Collections.IEnumerable Items
        {
            get
            {
                return _items;
            }
            set
            {
                // Assignments made while the command is executing are dropped, and assigning an
                // equal value raises no event.
                if (!Equals(_items, value) && !Executing)
                {
                    _items = value;
                    OnPropertyChanged(nameof(Items));
                }
            }
        }

        /// <summary>
        /// Initializes this instance from the specified <paramref name="commandParameter"/> instance.
        /// </summary>
        /// <param name="commandParameter">The command parameter used to initialize this instance.</param>
        protected override void Initialize(ICommandParameter commandParameter)
        {
            base.Initialize(commandParameter);
            var tableCommandParameter = commandParameter as ShellDataGridCommandParameter;
            if (tableCommandParameter != null)
            {
                // Copies the items from the source parameter when it is also a data-grid
                // parameter.
                Items = tableCommandParameter.Items;
            }
        }

        /// <summary>
        /// Resets this instance. Warning: This method is intended for developer customization. This should never be called by any clients.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            Items = null;
        }

        /// <summary>
        /// Gets a data from the attached shell command parameter.
        /// </summary>
        /// <param name="parameter">The shell command parameter.</param>
        /// <returns>Returns the items if the parameter is <see cref="ShellDataGridCommandParameter"/>, otherwise null.</returns>
        public static object GetItems(ICommandParameter parameter)
        {
            var tableCommandParameter = parameter as ShellDataGridCommandParameter;
            return tableCommandParameter == null ? null : tableCommandParameter.Items;
        }

        /// <summary>
        /// Sets a data in the attached shell command parameter.
        /// </summary>
        /// <param name="parameter">The shell command parameter.</param>
        /// <param name="items">items.</param>
        public static void SetItems(ICommandParameter parameter, System.Collections.IEnumerable items)
        {
            var tableCommandParameter = parameter as ShellDataGridCommandParameter;
            if (tableCommandParameter != null)
            {
                tableCommandParameter.Items = items;
            }
        }
    }
}
