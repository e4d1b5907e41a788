// Stand-in for the data-logging program's core: the base of the channel configuration dialog's tabs that the DAQmx
// provider (371) defines, written from its tab definitions only.
using System.Collections.Generic;
using NationalInstruments.CBSCommon.Controls;

namespace NationalInstruments.Lumberjack.Core.Controls
{
    /// <summary>
    /// A tab of the channel configuration dialog: its name and size, the header and text it shows for targets it
    /// can't configure, and the names of its columns for the selected targets. A text a tab does not give is empty.
    /// </summary>
    public abstract class ChannelSpecConfigurationDialogTabDefinition : IConfigurationDialogTabDefinition
    {
        public virtual bool Enabled => true;

        public abstract string Name { get; }

        public abstract double MinHeight { get; }

        public virtual double MinWidth => 0;

        public virtual string GetUnconfiguredHeader(IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets) => string.Empty;

        public virtual string GetUnconfiguredText(IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets) => string.Empty;

        public virtual string GetSecondColumnName(IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets) => string.Empty;

        public virtual string GetThirdColumnName(IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets) => string.Empty;

        public virtual string GetWideColumnName(IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets) => string.Empty;
    }
}
