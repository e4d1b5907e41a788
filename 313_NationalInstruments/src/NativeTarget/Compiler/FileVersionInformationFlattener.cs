/*
 * Serializes file version details into the byte layout of a Windows VERSIONINFO resource.
 * FlattenVsVersionInfo is the entry point: it wraps a 52-byte block of numeric version fields,
 * then appends a StringFileInfo block of UTF-16 name/value entries and a VarFileInfo block holding
 * the language and code page pair. Every block comes from FlattenData, which writes a length,
 * value length, type and key header, pads it to four bytes and appends the child bytes. PadData
 * keeps siblings aligned, and ReplaceData patches sizes once the content is known.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.Restricted;

namespace NationalInstruments.NativeTarget.Compiler
{
    // This class takes information from the FileVersionInformation node and
    // puts together a structure in the format of the VERSIONINFO resource. More explanation on the
    // individual structures can be found here: http://msdn.microsoft.com/en-us/library/ms647001(v=VS.85).aspx.
    internal sealed class FileVersionInformationFlattener
    {
        #region Constants

        /// <summary>
        /// FlattenData writes these keys as UTF-16 with a two-byte terminator; string entries come
        /// out in the order BuildVersionStrings lists them, not in the order of these fields.
        /// </summary>
        private static readonly string CommentsKey = "Comments";
        private static readonly string CompanyNameKey = "CompanyName";
        private static readonly string FileDescriptionKey = "FileDescription";
        private static readonly string FileVersionKey = "FileVersion";
        private static readonly string InternalNameKey = "InternalName";
        private static readonly string LegalCopyrightKey = "LegalCopyright";
        private static readonly string LegalTrademarksKey = "LegalTrademarks";
        private static readonly string OriginalFilenameKey = "OriginalFilename";
        private static readonly string PrivateBuildKey = "PrivateBuild";
        private static readonly string ProductNameKey = "ProductName";
        private static readonly string ProductVersionKey = "ProductVersion";
        private static readonly string SpecialBuildKey = "SpecialBuild";
        private static readonly string VsVersionInfoKey = "VS_VERSION_INFO";
        private static readonly string StringFileInfoKey = "StringFileInfo";
        private static readonly string TranslationKey = "Translation";
        private static readonly string VarFileInfoKey = "VarFileInfo";

        /// <summary>
        /// One UTF-16 null character, appended after every key and after every non-empty string
        /// value.
        /// </summary>
        private static readonly byte[] _nullTerminatorBytes = new byte[] { 0, 0 };

        /// <summary>
        /// Code page that follows the language id, both as the hex text "04b0" in the string table
        /// key and as a two-byte number in the Translation value.
        /// </summary>
        private const ushort IBMCodePageNumber = 1200;

        #endregion Constants

        /// <summary>
        /// Used both in the string table key and in the Translation value; since both come from
        /// this one field, they always agree.
        /// </summary>
        private readonly ushort _microsoftLanguageId;
        private readonly FileVersionInformation _fileVersion;
        private readonly FileType _fileType;

        #region FlattenType Enum

        // Flatten types from http://msdn.microsoft.com/en-us/library/ms647001(v=VS.85).aspx
        internal enum FlattenType
        {
            /// <summary>
            /// Chooses how FlattenData fills the header: Binary leaves the type word 0 and counts
            /// the value length in bytes, while Text sets it to 1 and counts in two-byte units.
            /// </summary>
            Binary = 0,
            Text = 1
        }

        #endregion FlattenType Enum

        #region FileType Enum

        // File types from http://msdn.microsoft.com/en-us/library/ms646992(v=VS.85).aspx
        internal enum FileType
        {
            /// <summary>
            /// Stored unchanged as the numeric file type in the fixed block.
            /// </summary>
            VFT_UNKNOWN = 0,
            VFT_APP = 1,
            VFT_DLL = 2,
            VFT_DRV = 3,
            VFT_FONT = 4,
            VFT_VXD = 5
        }

        #endregion FileType Enum

        /// <summary>
        /// fileVersion must not be null; its version and text properties are read only later,
        /// during flattening.
        /// </summary>
        internal FileVersionInformationFlattener(FileVersionInformation fileVersion, FileType fileType, ushort microsoftLanguageId)
        {
            Verifier.VerifyArgumentIsNotNull(fileVersion, "fileVersion");

            _fileVersion = fileVersion;
            _fileType = fileType;
            _microsoftLanguageId = microsoftLanguageId;
        }

        // Gets all of the flattened version info as defined in the VERSIONINFO resource structure
        internal byte[] FlattenVsVersionInfo()
        {
            // The 15-character key gives a header of 6 + 30 + 2 = 38 bytes, padded to 40, followed
            // by 52 bytes of fixed data: 92 bytes in all, with a value length of 52.
            var vsVersionInfoChildren = FlattenData(FlattenFixedFileInfo(), true, VsVersionInfoKey, FlattenType.Binary)
                                        .ToList();

            // Pad the data so we're aligned after the VS_VERSIONINFO key and children, but before we start building
            // the String File Information and Variable File Information children.
            PadData(vsVersionInfoChildren);

            // StringFileInfo is appended before VarFileInfo, and both follow the fixed block, so
            // they become children of VS_VERSION_INFO.
            vsVersionInfoChildren.AddRange(FlattenStringFileInfo());
            vsVersionInfoChildren.AddRange(FlattenVarFileInfo());

            // Update the size of the VS_VERSIONINFO key to now include its children (Fixed File Info, StringFileInfo, VarFileInfo);
            var newSize = (ushort) vsVersionInfoChildren.Count;
            // FlattenData stored only 92 at offset 0 before the sibling blocks were added, so the
            // first two bytes are overwritten with the total length.
            ReplaceData(vsVersionInfoChildren, 0, BitConverter.GetBytes(newSize));

            return vsVersionInfoChildren.ToArray();
        }

        #region Fixed File Info Structure

        // This structure is defined here: http://msdn.microsoft.com/en-us/library/ms646997(v=VS.85).aspx
        internal IEnumerable<byte> FlattenFixedFileInfo()
        {
            // The product version fields are copied from the same version, so file and product
            // numbers always match.
            var fixedFileInfo = new FixedFileInfo(_fileVersion.FileVersion, _fileType);

            return fixedFileInfo.FlattenData();
        }

        private sealed class FixedFileInfo
        {
            /// <summary>
            /// All six bits together form the mask, giving 0x3F, while the flags themselves stay 0.
            /// </summary>
            private const uint VS_FF_DEBUG = 0x00000001;
            private const uint VS_FF_PRERELEASE = 0x00000002;
            private const uint VS_FF_PATCHED = 0x00000004;
            private const uint VS_FF_PRIVATEBUILD = 0x00000008;
            private const uint VS_FF_INFOINFERRED = 0x00000010;
            private const uint VS_FF_SPECIALBUILD = 0x00000020;

            private const uint VOS_WINDOWS32 = 0x00000004;

            /// <summary>
            /// Fields are declared in structure order; BuildMemberList must keep that order because
            /// it defines the byte layout.
            /// </summary>
            private readonly uint dwSignature;
            private readonly uint dwStructVersion;
            private readonly uint dwFileVersionMS;
            private readonly uint dwFileVersionLS;
            private readonly uint dwProductVersionMS;
            private readonly uint dwProductVersionLS;
            private readonly uint dwFileFlagsMask;
            private readonly uint dwFileFlags;
            private readonly uint dwFileOS;
            private readonly uint dwFileType;
            private readonly uint dwFileSubtype;
            private readonly uint dwFileDateMS;
            private readonly uint dwFileDateLS;

            public FixedFileInfo(Version version, FileType fileType)
            {
                Verifier.VerifyArgumentIsNotNull(version, "version");

                dwSignature = 0xFEEF04BD; // 0xFEEF04BD from the FixedFileInfo structure's documentation http://msdn.microsoft.com/en-us/library/ms646997(v=VS.85).aspx
                dwStructVersion = 0x00010000; // Hard-coded to 0x00010000 from http://msdn.microsoft.com/en-us/library/ms646997(v=VS.85).aspx
                dwFileVersionMS = (uint) ((version.Major << 16) + version.Minor);
                dwFileVersionLS = (uint) ((version.Build << 16) + version.Revision);
                dwProductVersionMS = dwFileVersionMS;
                dwProductVersionLS = dwFileVersionLS;
                dwFileFlagsMask = VS_FF_DEBUG | VS_FF_PRERELEASE | VS_FF_PATCHED | VS_FF_PRIVATEBUILD | VS_FF_INFOINFERRED | VS_FF_SPECIALBUILD; // Set to all of the bits specified in http://msdn.microsoft.com/en-us/library/ms646997(v=VS.85).aspx
                dwFileFlags = 0x0; // Set to 0x0 from http://msdn.microsoft.com/en-us/library/ms646997(v=VS.85).aspx
                dwFileOS = VOS_WINDOWS32;
                dwFileType = (uint) fileType;
                dwFileSubtype = 0x0; // Not currently used for LLBs, DLLs, or packed libraries

                // Not currently used, these should be set to zero. But in case they're not, at least ensure they're valid SystemTime structures.
                // http://msdn.microsoft.com/en-us/library/ms646331(v=VS.85).aspx
                dwFileDateMS = 0x0;
                dwFileDateLS = 0x0;
            }

            #region Flatten Methods

            /// <summary>
            /// Writes each of the 13 members as 4 bytes through BitConverter, producing 52 bytes in
            /// list order.
            /// </summary>
            public IEnumerable<byte> FlattenData()
            {
                var bytes = new List<byte>();
                foreach (var member in BuildMemberList())
                {
                    bytes.AddRange(BitConverter.GetBytes(member));
                }

                return bytes;
            }

            #endregion Flatten Methods

            #region Private Methods

            /// <summary>
            /// Reordering, adding or removing entries here changes the fixed block's byte layout
            /// and its 52-byte size.
            /// </summary>
            private List<uint> BuildMemberList()
            {
                return new List<uint>
                {
                    dwSignature,
                    dwStructVersion,
                    dwFileVersionMS,
                    dwFileVersionLS,
                    dwProductVersionMS,
                    dwProductVersionLS,
                    dwFileFlagsMask,
                    dwFileFlags,
                    dwFileOS,
                    dwFileType,
                    dwFileSubtype,
                    dwFileDateMS,
                    dwFileDateLS
                };
            }

            #endregion Private Methods
        }

        #endregion Fixed File Info Structure

        #region String File Info Structure

        // This structure is defined at http://msdn.microsoft.com/en-us/library/ms646993(v=VS.85).aspx
        internal IEnumerable<byte> FlattenStringFileInfo()
        {
            // The table is built with includeEmptyString false, so empty values are left out;
            // setValueSize false leaves the StringFileInfo value length at 0.
            return FlattenData(FlattenStringTable(false), false, StringFileInfoKey, FlattenType.Text);
        }

        private IEnumerable<byte> FlattenStringTable(bool includeEmptyString)
        {
            var stringTableChildren = FlattenStringTableChildren(BuildVersionStrings(), includeEmptyString);

            // The string table key should contained the language id first, followed by the character pair
            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa381049(v=vs.85).aspx
            var key = String.Format(CultureInfo.InvariantCulture, "{0:x4}", _microsoftLanguageId) + String.Format(CultureInfo.InvariantCulture, "{0:x4}", IBMCodePageNumber);

            return FlattenData(stringTableChildren, false, key, FlattenType.Text);
        }

        /// <summary>
        /// Turns each pair into one String entry with a header, a UTF-16 value and padding, and
        /// concatenates the entries in list order.
        /// </summary>
        private static IEnumerable<byte> FlattenStringTableChildren(List<KeyValuePair<string, string>> versionStrings, bool includeEmptyString)
        {
            var flattenedData = new List<byte>();
            foreach (var keyValuePair in versionStrings)
            {
                var currentData = new List<byte>();
                var value = new List<byte>();
                if (!keyValuePair.Value.IsEmpty())
                {
                    value.AddRange(Encoding.Unicode.GetBytes(keyValuePair.Value));
                    value.AddRange(_nullTerminatorBytes);
                }

                currentData.AddRange(FlattenData(value, true, keyValuePair.Key, FlattenType.Text));
                // Empty values still pass through FlattenData, but their entry is discarded unless
                // includeEmptyString is set; a kept entry is a bare header with a value length of
                // 0.
                if (keyValuePair.Value.IsEmpty() && !includeEmptyString)
                {
                    currentData = new List<byte>();
                }

                // Pads each entry to four bytes so the next one starts aligned; a discarded entry
                // stays empty, because padding an empty list adds nothing.
                PadData(currentData);
                flattenedData.AddRange(currentData);
            }

            return flattenedData;
        }
        #endregion String File Info Structure

        #region Variable File Info Structure

        // This structure is defined at http://msdn.microsoft.com/en-us/library/ms647001(v=VS.85).aspx
        internal IEnumerable<byte> FlattenVarFileInfo()
        {
            // The Translation value is four bytes: the language id, then the code page, each a
            // 16-bit number in BitConverter's byte order.
            var translationData = new List<byte>(BitConverter.GetBytes(_microsoftLanguageId));
            translationData.AddRange(BitConverter.GetBytes(IBMCodePageNumber));

            // "Translation" has 11 characters, so its header is 6 + 22 + 2 = 30 bytes, padded to
            // 32; with the 4-byte value the entry is 36 bytes, with a value length of 4.
            var translationChild = FlattenData(translationData, true, TranslationKey, FlattenType.Binary);

            // Wrapped as a text block with a value length of 0: its 32-byte header plus the
            // 36-byte child gives 68 bytes.
            return FlattenData(translationChild, false, VarFileInfoKey, FlattenType.Text);
        }

        #endregion Variable File Info Structure

        #region Flatten Methods

        // Builds a header (length, value length, type, key) followed by the children data.
        internal static IEnumerable<byte> FlattenData(IEnumerable<byte> flatChildrenData, bool setValueSize, string keyName, FlattenType type)
        {
            // Left zero as a placeholder until the whole block, children included, has been
            // assembled.
            var lengthBytes = new byte[2];
            int valueLength = 0;
            if (setValueSize && flatChildrenData != null)
            {
                // The children are enumerated here and again when they are appended; null children
                // leave the value length at 0.
                int childrenCount = flatChildrenData.ToList().Count;
                // Binary counts bytes, while Text halves the count into two-byte characters, so 16
                // bytes of text give 8.
                valueLength = type == FlattenType.Binary ? childrenCount : childrenCount / 2;
            }

            var valueLengthBytes = BitConverter.GetBytes((ushort) valueLength);
            var typeBytes = new byte[2];
            if (type == FlattenType.Text)
            {
                typeBytes[0] = 1;
            }

            var keyBytes = Encoding.Unicode.GetBytes(keyName);

            var data = new List<byte>();
            data.AddRange(lengthBytes);
            data.AddRange(valueLengthBytes);
            data.AddRange(typeBytes);
            data.AddRange(keyBytes);
            data.AddRange(_nullTerminatorBytes);
            // Aligns the start of the children to four bytes: a 30-byte header gets 2 zero bytes.
            PadData(data);
            if (flatChildrenData != null)
            {
                data.AddRange(flatChildrenData);
            }

            // The length covers the header, its padding and the children, is cast to 16 bits, and
            // is written over the placeholder.
            lengthBytes = BitConverter.GetBytes((ushort) data.Count);
            ReplaceData(data, 0, lengthBytes);
            return data;
        }

        #endregion Flatten Methods

        #region Private Methods

        /// <summary>
        /// Builds twelve entries. Comments, LegalTrademarks, PrivateBuild and SpecialBuild are
        /// always empty, so FlattenStringTable drops them. InternalName and OriginalFilename both
        /// take OriginalFileName, and FileVersion and ProductVersion both take the dotted version.
        /// </summary>
        private List<KeyValuePair<string, string>> BuildVersionStrings()
        {
            // Joins the four version parts with dots, for example 1.2.3.4.
            var fileVersionSubString = _fileVersion.FileVersion.Major + "." +
                                       _fileVersion.FileVersion.Minor + "." +
                                       _fileVersion.FileVersion.Build + "." +
                                       _fileVersion.FileVersion.Revision;

            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(CommentsKey, string.Empty),
                new KeyValuePair<string, string>(CompanyNameKey, _fileVersion.CompanyName),
                new KeyValuePair<string, string>(FileDescriptionKey, _fileVersion.FileDescription),
                new KeyValuePair<string, string>(FileVersionKey, fileVersionSubString),
                new KeyValuePair<string, string>(InternalNameKey, _fileVersion.OriginalFileName),
                new KeyValuePair<string, string>(LegalCopyrightKey, _fileVersion.LegalCopyright),
                new KeyValuePair<string, string>(LegalTrademarksKey, string.Empty),
                new KeyValuePair<string, string>(OriginalFilenameKey, _fileVersion.OriginalFileName),
                new KeyValuePair<string, string>(PrivateBuildKey, string.Empty),
                new KeyValuePair<string, string>(ProductNameKey, _fileVersion.ProductName),
                new KeyValuePair<string, string>(ProductVersionKey, fileVersionSubString),
                new KeyValuePair<string, string>(SpecialBuildKey, string.Empty)
            };
        }

        /// <summary>
        /// Overwrites bytes in place from offset; if newBytes would run past the end, the list is
        /// left unchanged. Here it only patches two-byte lengths at offset 0.
        /// </summary>
        private static void ReplaceData(List<byte> sourceBytes, int offset, byte[] newBytes)
        {
            if (sourceBytes.Count < offset + newBytes.Length)
            {
                return;
            }

            for (int i = 0; i < newBytes.Length; i++)
            {
                sourceBytes[offset + i] = newBytes[i];
            }
        }

        private static void PadData(List<byte> data)
        {
            // Number of zero bytes needed to reach the next multiple of four: a count of 30 gives
            // 2, and 32 gives 0 because the outer modulo turns 4 into 0.
            int offset = (4 - (data.Count % 4)) % 4;
            for (int i = 0; i < offset; i++)
            {
                data.Add(0);
            }
        }

        #endregion Private Methods
    }
}
