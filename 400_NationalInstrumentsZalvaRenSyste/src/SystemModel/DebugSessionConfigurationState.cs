/*
 * Defines a two-state enumeration, with Disabled as 0 and Enabled as 1.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.ZalvaRen.SystemDesigner.SystemModel
{
    public enum DebugSessionConfigurationState
    {
        Disabled = 0,

        Enabled = 1,
    }
}
