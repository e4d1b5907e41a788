using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): a wireable that gives a configured value (a constant), as the model's
    // common layer's literals are and its docked-constant and terminal commands ask.

    /// <summary>
    /// A wireable that provides a configured value.
    /// </summary>
    public interface IConfiguredValueProvider
    {
        /// <summary>Gets the data type of the value.</summary>
        ValriTor DataType { get; }

        /// <summary>Gets the value.</summary>
        object Value { get; }

        /// <summary>Gets the names of the properties whose change updates the shell control showing the value.</summary>
        IEnumerable<string> PropertiesThatCauseShellControlUpdate { get; }
    }
}
