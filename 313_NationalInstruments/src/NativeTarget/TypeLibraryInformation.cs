/*
 * Immutable description of one registered type library version, filled by
 * InstalledLibraryInformation. There LibraryName holds the display name with its version suffix,
 * and FilePath holds the server path read from the registry.
 */
using System;

namespace NationalInstruments.NativeTarget
{
    #region TypeLibraryInformation

    internal sealed class TypeLibraryInformation
    {
        internal TypeLibraryInformation(
            Guid typeLibraryGuid,
            int majorVersion,
            int minorVersion,
            string typeLibraryName,
            string filePath)
        {
            TypeLibraryGuid = typeLibraryGuid;
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
            LibraryName = typeLibraryName;
            FilePath = filePath;
        }

        public string LibraryName { get; }

        public string FilePath { get; }

        public int MajorVersion { get; }

        public int MinorVersion { get; }

        public int LocaleId { get; }

        public Guid TypeLibraryGuid { get; }
    }

    #endregion
}
