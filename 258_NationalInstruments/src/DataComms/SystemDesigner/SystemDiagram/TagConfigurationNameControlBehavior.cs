using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;

namespace NationalInstruments.DataComms.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Implementation for a named IO Usage behavior for a TagConfiguration.
    /// </summary>
    internal class TagConfigurationNameControlBehavior : TagNameControlBehaviorBase
    {
        /// <summary>
        /// Uses the fixed class name "TagConfiguration" and overrides nothing from
        /// TagNameControlBehaviorBase.
        /// </summary>
        public TagConfigurationNameControlBehavior(DataCommsNameControlProvider provider)
            : base("TagConfiguration", provider)
        {
        }
    }
}
