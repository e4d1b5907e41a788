using System;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Describes the classes of an ActiveX library as passed to the native runtime.
    /// </summary>
    public struct ActiveXLibraryInfoStruct
    {
        internal int NumberOfClasses;
        internal IntPtr ActiveXClassInfoPointer;
    }

    /// <summary>
    /// Describes the properties, methods and events of an ActiveX type as passed to the native runtime.
    /// </summary>
    internal struct ActiveXTypeInfoStruct
    {
        /// <summary>
        /// Each count gives the number of elements behind the pointer that follows it. The native
        /// side reads this field order, so the fields must not be reordered.
        /// </summary>
        internal int NumberOfProperties;
        internal IntPtr PropertyStruct;
        internal int NumberOfMethods;
        internal IntPtr MethodStruct;
        internal int NumberOfEvents;
        internal IntPtr EventStruct;
    }

    /// <summary>
    /// Describes an ActiveX event as passed to the native runtime.
    /// </summary>
    internal struct EventStruct
    {
        internal IntPtr HelpDescription;
        internal IntPtr DataName;
        internal IntPtr ShortName;
        internal IntPtr LongName;
        internal int EventCode;
        internal bool IsFilterEvent;
        internal int NumberOfParameters;
        internal IntPtr ParameterStructArrayPointer;
    }
}
