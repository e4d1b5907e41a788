using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Different Block Ref Types.
    /// </summary>
    public enum ReferenceType
    {
        /// <summary>
        /// Other block type which do not belong to any category.
        /// </summary>
        None = 0,

        /// <summary>
        /// Block loaded from an external VI.
        /// </summary>
        VILib = 1,

        /// <summary>
        /// Configurable Case Structure.
        /// </summary>
        ConfigurableCaseStructure = 2,

        /// <summary>
        /// Configurable Flat Case Structure.
        /// </summary>
        ConfigurableFlatCaseStructure = 3,

        /// <summary>
        /// Configurable While Structure.
        /// </summary>
        ConfigurableWhileLoop = 4,

        /// <summary>
        /// Comment type
        /// </summary>
        Comment = 5,

        /// <summary>
        /// Type not known (written new: the scripting support refuses it; nothing gives it yet)
        /// </summary>
        Unknown = 6
    }
}
