/*
 * Holds the string pieces that DaqComponent's designer attributes join around a type name to form
 * the assembly-qualified name of a design-time type.
 */
using System;
using System.Security;
using Microsoft.Win32;

namespace NationalInstruments.DAQmx.ComponentModel.Internal
{
    internal static class Utility
    {
        public const string DesignAssembly = ", NationalInstruments.DAQmx.ComponentModel.Design, Version=" + global::NationalInstruments.DAQmx.Internal.MStudioAssemblyInfo.Version + ", Culture=neutral, PublicKeyToken=4febd62461bf11a4";
        public const string DesignNamespace = "NationalInstruments.DAQmx.ComponentModel.Design.";
    }
}
