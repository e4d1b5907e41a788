using NationalInstruments.Core;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Defines the various sub types available for a block.
    /// </summary>
    public enum ReferenceSubType
    {
        /// <summary>
        /// This is not a sub type for a case structure. Use this type for blocks that do not have a sub-type.
        /// </summary>
        None = 0,

        /// <summary>
        /// Configurable method call.
        /// </summary>
        ConfigurableMethodCall = 1,

        /// <summary>
        /// Start Block.
        /// </summary>
        StartBlock = 2,

        /// <summary>
        /// Configurable Wait For. A Configurable Wait For is a While Loop block which with a Wait block inside.
        /// </summary>
        ConfigurableWaitFor = 3
    }
}
