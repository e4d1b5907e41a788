/*
 * Data holder pairing an item name and a SysExpert string with a logic filter condition, with no
 * behavior of its own.
 */
using NationalInstruments.Config.Constants;
using NationalInstruments.Config.Properties;
using NationalInstruments.Config.Extensibility;
using NationalInstruments.Internal.SystemApi;


namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    class Binding
    {
        public string ItemName { get; set; }

        public string SysExpert { get; set; }

        public LogicElement Filter { get; set; }
    }
}
