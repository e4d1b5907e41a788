/*
 * Defines a set-property case for each value type, the native plugin descriptor layout, and the
 * usage flag sent with each requested property.
 */
using System.Runtime.InteropServices;
using NationalInstruments.DataComms.Compiler;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal enum EndpointSetPropertyCase
    {
        SetInt32,
        SetBoolean,
        SetString,
    }
}

namespace NationalInstruments.Restricted.DataComms.Compiler
{
    /// <summary>
    /// Must match the native descriptor: sequential ANSI fields, with two inline 256-character
    /// strings followed by the paradigm enum.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct DataCommsPluginInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string UdrClass;
        public PluginParadigm Paradigm;
    }

    public enum PropertyUsage
    {
        Required,
        Optional
    }
}
