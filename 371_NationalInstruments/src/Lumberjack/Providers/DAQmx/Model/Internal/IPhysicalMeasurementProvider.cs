/*
 * Describes one physical measurement: the units it supports, its default unit, and the converter
 * used between units.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IPhysicalMeasurementProvider
    {
        PhysicalMeasurement PhysicalMeasurement { get; }
        IEnumerable<Unit> SupportedPhysicalUnits { get; }
        Unit DefaultUnits { get; }
        IUnitConverter UnitConverter { get; }
    }
}
