// Stand-in for the data-logging program's core: the configuration pane's pieces that the calculated-channel provider's
// (372) view models add (a channel's graph and its command, the dialogs' basic and alarm tabs), the groups of the add
// menu its model types fall in, the producer capability a mapping asks for, and two host helpers, written from their
// calls only. The graph is fed by the host's value stream (see ChannelGraphs.cs).
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Shell;

namespace NationalInstruments
{
    /// <summary>A range of a channel's values that raises an alarm.</summary>
    public sealed class AlarmRange
    {
        public AlarmRange(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }

        public double Maximum { get; }
    }

    /// <summary>
    /// The graph of a channel's values in the configuration pane: the channel, its units, the range of its value axis
    /// (none: the graph scales to the values), its alarm ranges and the graph's height.
    /// </summary>
    public partial class ChannelGraphFactory : VisualFactory
    {
        public ChannelGraphFactory(string fullName, ICompositionHost host, IReadOnlyList<AlarmRange> alarmRanges)
            : this(fullName, host, null, null, alarmRanges)
        {
        }

        public ChannelGraphFactory(string fullName, ICompositionHost host, IUnits units, Controls.Range<double>? yAxisRange, IReadOnlyList<AlarmRange> alarmRanges)
        {
            Channels = new[] { fullName };
            Host = host;
            Units = units;
            YAxisRange = yAxisRange;
            AlarmRanges = alarmRanges;
        }

        /// <summary>The full names of the channels the graph shows.</summary>
        public IList<string> Channels { get; }

        public ICompositionHost Host { get; }

        public IUnits Units { get; }

        public Controls.Range<double>? YAxisRange { get; }

        public IReadOnlyList<AlarmRange> AlarmRanges { get; }

        public double GraphHeight { get; set; } = double.NaN;

        /// <summary>The channel row whose graph settings the graph follows.</summary>
        public ConfigurableChannelViewModel GraphConfigurationProvider { get; set; }

        protected override PlatformVisual CreateVisual() => CreateGraphVisual();
    }
}

namespace NationalInstruments.Lumberjack.Core.Commands
{
    /// <summary>The commands that the providers' configuration panes share.</summary>
    public static partial class CommonCommands
    {
        /// <summary>The command a channel's graph is shown under.</summary>
        public static ICommandEx GraphCommand { get; } = new ShellRelayCommand { UniqueId = "NI.LumberjackCommonCommands:Graph" };

        /// <summary>Adds a channel's graph to the pane.</summary>
        public static void AddGraphCommand(ICommandPresentationContext context, ChannelGraphFactory graphFactory)
        {
            context.Add(GraphCommand, graphFactory);
        }
    }

    /// <summary>The text of a text command's parameter.</summary>
    public static class CommandParameterTextExtensions
    {
        public static string GetText(this ICommandParameter parameter) => TextCommandParameter.GetText(parameter);

        public static void SetText(this ICommandParameter parameter, string text) => TextCommandParameter.SetText(parameter, text);
    }
}

namespace NationalInstruments.Lumberjack.Core.Controls
{
    /// <summary>The channel configuration dialog's tab of a channel's basic settings.</summary>
    public sealed class BasicConfigurationTabDefinition : ChannelSpecConfigurationDialogTabDefinition
    {
        public static BasicConfigurationTabDefinition Instance { get; } = new BasicConfigurationTabDefinition();

        private BasicConfigurationTabDefinition()
        {
        }

        public override string Name => Resources.LocalizedStrings.ConfigurationTabName;

        public override double MinHeight => 0;
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>The channel configuration dialog's tab of a channel's alarms.</summary>
    public sealed class AlarmConfigurationTabDefinition : Controls.ChannelSpecConfigurationDialogTabDefinition
    {
        public static AlarmConfigurationTabDefinition Instance { get; } = new AlarmConfigurationTabDefinition();

        private AlarmConfigurationTabDefinition()
        {
        }

        public override string Name => "Alarms";

        public override double MinHeight => 0;
    }

    /// <summary>A group of the add menu's model types: its key (types of one key share the group) and its title.</summary>
    public sealed class ProcessingElementModelTypeGroup
    {
        public ProcessingElementModelTypeGroup(string id, string title)
        {
            Id = id;
            Title = title;
        }

        public string Id { get; }

        public string Title { get; }
    }

    /// <summary>A model type that the add menu lists under a group and a subgroup.</summary>
    public interface IGroupedProcessingElementModelType : IProcessingElementModelType
    {
        ProcessingElementModelTypeGroup Group { get; }

        ProcessingElementModelTypeGroup SubGroup { get; }
    }
}

namespace NationalInstruments.Hmi.Core.SystemReflection
{
    /// <summary>The capabilities of the data-logging system's nodes.</summary>
    public static class FlexLoggerCapabilities
    {
        /// <summary>The node produces values (a channel another channel may read).</summary>
        public static ICapability Producer { get; } = new Capability(nameof(Producer));

        private sealed class Capability : ICapability
        {
            private readonly string _name;

            public Capability(string name)
            {
                _name = name;
            }

            public override string ToString() => _name;
        }
    }
}

namespace NationalInstruments.Lumberjack.Core
{
    /// <summary>Texts as the system's default encoding keeps them.</summary>
    public static class DefaultEncodingStringExtensions
    {
        /// <summary>The text with each character the default encoding lacks mapped to its best fit (or '?').</summary>
        public static string GetBestFitMappedStringInDefaultEncoding(this string text) =>
            text == null ? null : Encoding.Default.GetString(Encoding.Default.GetBytes(text));
    }
}
