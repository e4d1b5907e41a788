/*
 * A two-value flag for debug session configuration, where Disabled is the default value of 0.
 */
using System.Xml.Serialization;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    public enum DebugSessionConfigurationState
    {
        Disabled,
        Enabled,
    }
}
