using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines the contract for "Selector Info Model".
    /// </summary>
    [StableApi]
    public interface ISelectorInfoModel
    {
        /// <summary>
        /// Gets or sets the value of the <see cref="DisplayValueOverride"/> for the selector info.
        /// </summary>
        object DisplayValueOverride { get; set; }

        /// <summary>
        /// Gets or sets the value of the <see cref="DisplayValue"/> for the selector info.
        /// </summary>
        object DisplayValue { get; set; }

        /// <summary>
        /// Gets or sets the value of the <see cref="Value"/> for the selector info.
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// Gets or sets the value of <see cref="ValriTor"/> of <see cref="Value"/>.
        /// </summary>
        ValriTor ValueType { get; set; }
    }
}
