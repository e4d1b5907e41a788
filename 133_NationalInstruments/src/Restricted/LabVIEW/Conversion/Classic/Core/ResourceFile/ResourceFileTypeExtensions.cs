/*
 * Maps a resource file type to the classic file type object that the composition host exports for
 * it. Each call looks the object up again through the host's shared export lookup.
 */
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Palette;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile
{
    internal static class ResourceFileTypeExtensions
    {
        /// <summary>
        /// The host must export every file type named in the cases below, since each branch asks it
        /// for that type.
        /// </summary>
        public static ClassicFileType ToClassicFileType(this ResourceFileType type, ICompositionHost host)
        {
            switch (type)
            {
                case ResourceFileType.VirtualInstrument:
                    return host.GetSharedExportedValue<ClassicVIType>();
                case ResourceFileType.CustomControl:
                    return host.GetSharedExportedValue<ClassicCustomControlType>();
                case ResourceFileType.Class:
                    return host.GetSharedExportedValue<ClassicClassType>();
                case ResourceFileType.XNode:
                    return host.GetSharedExportedValue<ClassicXNodeType>();
                case ResourceFileType.XControl:
                    return host.GetSharedExportedValue<ClassicXControlType>();
                case ResourceFileType.Archive:
                    return host.GetSharedExportedValue<ClassicLLBType>();
                // Menu files map to the palette type, while RuntimeMenu files get their own type
                // in the next case.
                case ResourceFileType.Menu:
                    return host.GetSharedExportedValue<ClassicPaletteType>();
                case ResourceFileType.RuntimeMenu:
                    return host.GetSharedExportedValue<ClassicRuntimeMenuType>();
                case ResourceFileType.LabVIEWLibrary:
                    return host.GetSharedExportedValue<ClassicLibraryType>();
                // Covers Invalid and any other value without a case, so a file type added to the
                // enum without a case here comes back as InvalidType instead of throwing.
                default:
                    return host.GetSharedExportedValue<InvalidType>();
            }
        }
    }
}
