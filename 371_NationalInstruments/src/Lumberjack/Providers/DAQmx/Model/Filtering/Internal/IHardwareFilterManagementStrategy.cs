/*
 * Lists the hardware filters a device offers and names the default one, drawing on the datasheet
 * passed to Initialize; GetLabel gives a label string for each filter.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal
{
    internal interface IHardwareFilterManagementStrategy
    {
        IReadOnlyList<Filter> SupportedFilters { get; }
        Filter DefaultFilter { get; }
        bool IsPerChannelSetting { get; }

        void Initialize(IAnalogFilterCapabilities datasheet);
        String GetLabel(Filter filter);
    }
}
