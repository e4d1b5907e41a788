using System;

namespace NationalInstruments
{
    /// <summary>
    /// Written new (declared nowhere in the tree; LoadedMappingFileManager's imported properties name it, with
    /// `using NationalInstruments;`): marks a member that only reflection calls (here the composition container
    /// setting an [Import]), so that it is not taken for unused.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, Inherited = false)]
    internal sealed class CalledByReflectionAttribute : Attribute
    {
    }
}
