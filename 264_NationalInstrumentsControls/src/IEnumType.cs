using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Interface for getting the enum type of a ring
    /// </summary>
    public interface IEnumType
    {
        /// <summary>
        /// Gets or sets the type of the enum
        /// </summary>
        System.Type EnumType { get; set; }
    }
}
