/*
 * Holds the paradigm, name and UDR class of one DataComms plugin as plain settable properties.
 */
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.Compiler
{
    class PluginInfo
    {
        public PluginParadigm Paradigm
        {
            get;
            set;
        }

        public string PluginName
        {
            get;
            set;
        }

        public string UdrClass
        {
            get;
            set;
        }
    }
}
