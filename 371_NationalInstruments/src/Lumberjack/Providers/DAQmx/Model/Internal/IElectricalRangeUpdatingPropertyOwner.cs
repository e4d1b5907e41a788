/*
 * Names the properties that affect the electrical range, as a read-only collection of strings.
 */
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IElectricalRangeUpdatingPropertyOwner
    {
        IReadOnlyCollection<string> PropertiesThatAffectElectricalRange { get; }
    }
}
