// Stand-in for the data-logging program's core: the pieces of its configuration pane, I/O table group headers and
// icons that the DAQmx provider's (371) view models call, written from those calls only. The host's themes and icons
// are not in the tree: the resource key names a style no dictionary here holds, and the icons are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Core.Resources
{
    /// <summary>The keys of the core's theme resources.</summary>
    public static class LumberjackCoreResourceKey
    {
        /// <summary>The style of the configuration pane's small buttons (the sensor properties button).</summary>
        public static ComponentResourceKey ConfigurationPaneButtonStyleKey { get; } =
            new ComponentResourceKey(typeof(LumberjackCoreResourceKey), "ConfigurationPaneButtonStyle");
    }
}

namespace NationalInstruments.Lumberjack.Core.Controls
{
    /// <summary>
    /// Shows a text property (a sensor's properties) read-only in the configuration pane, with the command's errors.
    /// </summary>
    public static class ErrorPropertiesTextBoxFactory
    {
        private static readonly Lazy<ErrorTextBoxFactory> _forConfigurationPane = new Lazy<ErrorTextBoxFactory>(
            () => new ErrorTextBoxFactory(new TextBoxFactory { Lines = 3 }) { IsForConfigurationPane = true, IsReadOnly = true });

        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;
    }
}

namespace NationalInstruments.Core
{
    /// <summary>The core's shared command icons (blank placeholders: the host's images are not in the tree).</summary>
    public static class IconImageExporter
    {
        public static PlatformImage RemoveSmallImage { get; } = default(PlatformImage);

        public static PlatformImage ReassignSmallImage { get; } = default(PlatformImage);
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// A configuration dialog's template of one column: the popup's main content (<see cref="ConfigurationPopupSections"/>)
    /// one visual under another.
    /// </summary>
    public class BasicOneColumnConfigurationTemplate : ContentControl, IConfigurationTemplate
    {
        private readonly VisualRecycler _visualRecycler = new VisualRecycler();

        public string TabName { get; set; } = CommandContextHelpers.AllTabs;

        double IConfigurationTemplate.MinHeight { get => MinHeight; set => MinHeight = value; }

        public double MinTabHeight => MinHeight;

        public UIElement PopulateConfigurationTemplate(CommandVisualFactoryContext context, bool showDisabled, Func<string, string, bool> isSectionReadOnly)
        {
            var panel = new StackPanel { Orientation = Orientation.Vertical };
            var content = context.GetContent(ConfigurationPopupSections.MainContentKeyword, TabName);
            if (content != null)
            {
                panel.IsEnabled = !showDisabled && !isSectionReadOnly(TabName, ConfigurationPopupSections.MainContentKeyword);
                _visualRecycler.PopulateVisuals(new CollectionOrderVisualCollectionProvider(panel.Children), content.Content, context);
            }
            Content = panel;
            return this;
        }

        public void CleanUp() => Content = null;
    }
}

namespace NationalInstruments.Lumberjack
{
    /// <summary>
    /// The visual factories of the I/O table's group headers (a module's or subsystem's menu button, the buttons of an
    /// unavailable module, the sample-rate combo box).
    /// </summary>
    public static class GroupStyleHelpers
    {
        public static ICommandVisualLayoutFactory IOTableHeaderDarkIconDropdownButtonVisualFactory { get; } = new DropDownButtonLayoutFactory { CreateLabel = false };

        public static ICommandVisualLayoutFactory IOTableHeaderLightIconDropdownButtonVisualFactory { get; } = new DropDownButtonLayoutFactory { CreateLabel = false, RenderImageAsMask = false };

        /// <summary>The header's menu button where the group shows no menu: it keeps the header's size, and is hidden.</summary>
        public static ICommandVisualLayoutFactory IOTableHeaderIconDropdownButtonPlaceholderVisualFactory { get; } = new DropDownButtonLayoutFactory { CreateLabel = false, ShowContentLabel = false };

        public static ICommandVisualFactory IOTableUnavailableIconButtonVisualFactory { get; } = new ShellToolBarButtonVisualFactory { CreateLabel = false };

        public static ICommandVisualFactory TextButtonVisualFactory { get; } = new ButtonFactory { CreateLabel = false, ShowContentLabel = true };

        public static ChoiceComboBoxFactory ErrorStyledComboBoxVisualFactory { get; } = new ChoiceComboBoxFactory { CreateLabel = false };

        /// <summary>The keyword of a group header's content in the I/O table.</summary>
        public static string GetGroupContentKeyword(GroupPathData path) => "IOTable.Group:" + path;

        /// <summary>
        /// Adds the content of the I/O table's group header of <paramref name="path"/> (a module, subsystem or connector).
        /// </summary>
        public static IDisposable AddGroupContentBuilder(this ICommandPresentationContext context, GroupPathData path) =>
            CommandContextHelpers.AddContentBuilder(context, GetGroupContentKeyword(path), string.Empty);
    }

    /// <summary>The host's memory monitor: it warns (a toast) where the acquisition's memory use is high.</summary>
    public interface IMemoryMonitorService
    {
        Task ShowToastIfMemoryUsageHighAsync();
    }
}

namespace NationalInstruments.Lumberjack.Core.Commands
{
    /// <summary>The configuration pane's shared layouts and choices that the DAQmx provider's output channels use.</summary>
    public static partial class CommonCommands
    {
        /// <summary>The command a channel's graph with its raw (unscaled) value beside the scaled one is shown under.</summary>
        public static ICommandEx GraphWithRawValueCommand { get; } = new ShellRelayCommand { UniqueId = "NI.LumberjackCommonCommands:GraphWithRawValue" };

        /// <summary>Adds a channel's graph of its scaled and raw values to the pane.</summary>
        public static void AddGraphWithRawValueCommand(ICommandPresentationContext context, ChannelGraphFactory graphFactory)
        {
            context.Add(GraphWithRawValueCommand, graphFactory);
        }

        /// <summary>The group of an output's source selection (setpoint or mapped source, and its source).</summary>
        public static IDisposable AddConsumerSourceSelectionLayout(ICommandPresentationContext context) =>
            context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), new PanelContentLayoutFactory { CreateLabel = false });

        /// <summary>The radio buttons that choose an output's source kind.</summary>
        public static IDisposable AddConsumerSourceRadioButtonLayout(ICommandPresentationContext context) =>
            context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), RadioGroupLayoutFactory.ForConfigurationPane);

        /// <summary>The two values of a digital line written as a number: high (1) and low (0).</summary>
        public static ChoiceCommandParameter DoubleHighLowChoiceParameters { get; } = new ChoiceCommandParameter
        {
            Choices = new List<ChoiceCommandParameterChoice>
            {
                new ChoiceCommandParameterChoice(1.0, "High"),
                new ChoiceCommandParameterChoice(0.0, "Low"),
            }
        };
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    using NationalInstruments.CBSCommon.MeasurementValueFormatter;

    /// <summary>What changed in a channel's graph: its range, its units, or the units of its raw (unscaled) value; null
    /// where that part stays.</summary>
    public sealed class GraphConfigurationUpdatedEventArgs : EventArgs
    {
        public GraphConfigurationUpdatedEventArgs(NationalInstruments.Controls.Range<double>? range, IUnits units, IUnits unscaledUnits)
        {
            Range = range;
            Units = units;
            UnscaledUnits = unscaledUnits;
        }

        public NationalInstruments.Controls.Range<double>? Range { get; }

        public IUnits Units { get; }

        public IUnits UnscaledUnits { get; }
    }

    public abstract partial class ConfigurableChannelViewModel
    {
        /// <summary>Raised when the row's open configuration popup is to be built again (its content changed).</summary>
        public event EventHandler PopupRefreshRequested;

        /// <summary>Raised when the range or the units of the row's graph changed.</summary>
        public event EventHandler<GraphConfigurationUpdatedEventArgs> GraphConfigurationUpdated;

        /// <summary>Asks the row's open configuration popup to build its content again.</summary>
        protected void RequestPopupRefresh() => PopupRefreshRequested?.Invoke(this, EventArgs.Empty);

        /// <summary>Tells the row's graph its new range or units (null: unchanged).</summary>
        protected void OnGraphConfigurationUpdated(NationalInstruments.Controls.Range<double>? range, IUnits units, IUnits unscaledUnits) =>
            GraphConfigurationUpdated?.Invoke(this, new GraphConfigurationUpdatedEventArgs(range, units, unscaledUnits));
    }
}

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    using System.Globalization;
    using NationalInstruments.CBSCommon.MeasurementValueFormatter;
    using NationalInstruments.Composition;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

    /// <summary>The live value column of a numeric channel whose value is shown through a formatter of its units.</summary>
    public static class LiveValueAttributeExtensions
    {
        /// <summary>
        /// Adds the live value column of the channel: the last value of its tag, formatted with its units by a formatter
        /// made when a value is shown (so the units the channel has then).
        /// </summary>
        public static TagAttributeViewModel AddLiveDoubleFormattedValueAttribute(this BaseIOChannelViewModel channelViewModel, ICompositionHost host,
            string fullName, Func<INumericValueFormatter> createFormatter)
        {
            var attribute = new TagAttributeViewModel(ChannelSpecIOAttributeFactory.LiveValueAttributeName, host, fullName,
                value => createFormatter().FormatValueWithUnit(value, new ValuePresenterArgs(CultureInfo.CurrentCulture)))
            {
                IsReadOnly = true
            };
            channelViewModel.AddAttribute(attribute);
            return attribute;
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    using NationalInstruments.Hmi.Core.SystemReflection;

    public sealed partial class ProcessingElementFrameworkReflector
    {
        /// <summary>The system's nodes of channels (for a mapping control's list), in the order given.</summary>
        public IList<ISystemNode> GetNodes(IEnumerable<ISubsystemChannel> channels) =>
            channels.Select(channel => (ISystemNode)new ChannelSystemNode(channel)).ToList();

        /// <summary>A channel's node: named by the channel's full name, without children.</summary>
        private sealed class ChannelSystemNode : ISystemNode
        {
            public ChannelSystemNode(ISubsystemChannel channel)
            {
                Name = channel.FullName;
            }

            public ISystemNode Parent => null;

            public IList<ISystemNode> Children { get; } = new List<ISystemNode>();

            public string Name { get; }

            public string UserAlias => Name;

            public IReadOnlyList<ICapability> SupportedCapabilities { get; } = Array.Empty<ICapability>();

            public event EventHandler<NodesChangedBatchedEventArgs> NodeChanged
            {
                add { }
                remove { }
            }
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// The content of a dialog that moves a device's channels to another device: two columns (the device, the target
    /// chosen in a combo box) and a line of information under them.
    /// </summary>
    public abstract class ReassignDialogBaseViewModel : ICreateCustomCommandContent
    {
        /// <summary>The information line under the columns (the host's text).</summary>
        public const string InformationText = "The channels and their configuration move to the chosen device.";

        public abstract void CreateCustomCommandContent(ICommandPresentationContext context);

        protected virtual ICommandVisualLayoutFactory CreateColumnLayoutFactory() =>
            new NColumnLayoutFactory { NumberOfColumns = 2, ColumnSpacing = 10 };

        protected virtual ICommandVisualFactory CreateComboBoxFactory() => new ChoiceComboBoxFactory { CreateLabel = false };

        protected virtual ICommandVisualFactory CreateTextVisualFactory() => new StaticTextFactory { CreateLabel = false };

        protected void AddInformationTextCommand(ICommandPresentationContext context) =>
            context.Add(new ShellRelayCommand((parameter, host, site) => { }, (parameter, host, site) =>
            {
                TextCommandParameter.SetText(parameter, InformationText);
                return true;
            })
            {
                UniqueId = "NI.LumberjackCommonCommands:ReassignInformation"
            }, CreateTextVisualFactory());
    }
}

namespace NationalInstruments.Lumberjack.Core
{
    using NationalInstruments.SourceModel;

    /// <summary>The devices of a system in the system model.</summary>
    public static class SystemModelContentDeviceExtensions
    {
        /// <summary>The content below a system (its controllers, chassis and modules), without the system itself.</summary>
        public static IEnumerable<ISystemModelContent> GetChildDevices(this ISystemModelContent system) =>
            system.SelfAndDescendantContent.Where(content => !ReferenceEquals(content, system));
    }
}
