using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

#pragma warning disable 1591

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    public static class PathParser
    {
        // These values are hard-coded within LabVIEW, are used throughout persisted LabVIEW data, and will not change.
        // What's changed in 2015 is that in LV2015 the library directory lives in the logos which themselves live in
        // the LV directory. <vilib>\.. is the LabVIEW top-level directory which lives in /LabVIEW 2015 (or /Swift 2015).
        public static readonly string VILibPrefix = @"<vilib>:\";
        public static readonly string AlrirenLibPrefix = @"<instrlib>:\";
        public static readonly string HelpDirectoryPrefix = @"<helpdir>:\";
        public static readonly string ResourcePrefix = @"<resource>:\";
        public static readonly string MenusPrefix = @"<menus>:\";
        public static readonly string NISharedPrefix = @"<nishared>:\";
        public static readonly string LVPrefix = @"<labview>:\";
        public static readonly string InstantiationCacheDirectoryPrefix = @"<instcachedir>:\";
        public static readonly string UserLibPrefix = @"<userlib>:\";
        public static readonly string LibDirectoryPrefix = @"<libdir>:\";
        public static readonly string TopVIPrefix = @"<topvi>:\";
        public static readonly string FoundVIPrefix = @"<foundvi>:\";
        public static readonly string OperatingSystemDataDirectoryPrefix = @"<osdatadir>:\";
        public static readonly string ExtraVILibPrefix = @"<extravilib>:\";

        public static readonly string ProgramFilesLabVIEWDirectory = @"Program Files:\National Instruments\LabVIEW";

        private enum AsciiPathSubType
        {
            Absolute = 0,
            Relative,
            NotAPath,
            UNC
        };

        // PathRef.cpp:163-166. These are the int32 representations of those strings. Note that the strings
        // are left justified with the ' ' padding on the right. Strings are assumed to already have been
        // swapped as needed before doing the comparison, therefore it does not matter that we read the int32
        // in little endian for all platforms. We match the CPP order "abs ", "rel ", "unc ", "!pth", "empT",
        [ClassicSource(@"//labview/branches/Orion/dev/source/mgcore/PathRef.cpp#58", FirstLine = 163, LastLine = 166)]
        private static readonly string[] _widePathSubCodes = new string[]
        {
            "abs ",
            "rel ",
            "unc ",
            "!pth",
            "empT"
        };

        // Total length of each code is 4 bytes
        [ClassicSource(@"//labview/branches/Orion/dev/source/mgcore/PathRef.cpp#58", FirstLine = 163, LastLine = 166)]
        private enum WidePathSubType
        {
            Absolute = 0,
            Relative,
            UNC,
            NotAPath,
            Empty
        };

        [ClassicSource(@"//labview/branches/Orion/dev/source/mgcore/PathRef.cpp#58", Symbol = "PathRef::PathRef(InputBuf*, const Endianizer*)")]
        public static string Parse(EndianBinaryReader reader)
        {
            return Parse(reader, Pth1DecodingMethod.PlatformDependent);
        }

        /// <summary>
        /// PathRef.cpp (SPRs 262017, 262641, 262579, 262624, and 692172)
        /// Compare changes between LV2010 and LV2010SP1 reading MGConnector memory dumps
        /// Paths with only vilib and root get converted to "." when saved in LV2010.
        /// LV2010SP1 and above correctly saves "/", but everything else is the same.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "NationalInstruments.CoreLog.#ReportErrorInternal(NationalInstruments.ErrorIdentifier,System.String,System.Object[])")]
        [ClassicSource(@"//labview/branches/Orion/dev/source/mgcore/PathRef.cpp#58", Symbol = "PathRef::PathRef(InputBuf*, const Endianizer*)")]
        public static string Parse(EndianBinaryReader reader, Pth1DecodingMethod decodingMethod)
        {
            string firstFourBytes = reader.Read4ByteString();
            switch (firstFourBytes)
            {
                case "PTH0":
                    {
                        int totalSize = reader.ReadInt32();

                        // Need to have type string plus at least
                        // two shorts associated with every path.
                        if (totalSize >= 4)
                        {
                            var pathSubType = (AsciiPathSubType)reader.ReadInt16();
                            var numberOfSegments = reader.ReadInt16();

                            short firstSegmentOffset = 0;

                            CheckPathSubTypeValidity(pathSubType);

                            string path = string.Empty;
                            switch (pathSubType)
                            {
                                case AsciiPathSubType.NotAPath:
                                    {
                                        if (numberOfSegments != 0)
                                        {
                                            Log.ReportErrorInternal(2968108801u, "Path is invalid but has " + numberOfSegments + " segments");
                                        }

                                        return null;
                                    }
                                case AsciiPathSubType.UNC:
                                    {
                                        firstSegmentOffset = 1;
                                        string server = reader.ReadPascalString();

                                        // Split has the strange behavior if they have two '\\' at the start then
                                        // it ignores the first one, so we can handle the next between slash
                                        // combination.
                                        var serverAndSharedDirectory = server.Substring(@"\\".Length).Split('\\');
                                        if (serverAndSharedDirectory.Length != 2)
                                        {
                                            throw new NotImplementedException("Invalid UNC path root: '" + server + "'");
                                        }
                                        AddUNCPathRoot(ref path, serverAndSharedDirectory[0], serverAndSharedDirectory[1]);
                                        break;
                                    }
                                case AsciiPathSubType.Absolute:
                                    {
                                        firstSegmentOffset = 1;
                                        if (numberOfSegments > 0)
                                        {
                                            AddAbsolutePathRoot(ref path, reader.ReadPascalString());
                                        }
                                        else if (numberOfSegments == 0)
                                        {
                                            if (totalSize == 4)
                                            {
                                                // This is unique - leaving it as parent means that it's not valid, but
                                                // leaving it as root means that it pointing to a C: is valid. Crazy! However
                                                // LabVIEW uses this so we'll use it.
                                                return string.Empty;
                                            }
                                        }
                                        break;
                                    }
                                case AsciiPathSubType.Relative:
                                    {
                                        if (numberOfSegments == 0)
                                        {
                                            return ".";
                                        }
                                        break;
                                    }
                            }

                            // Parse the remaining segments and add them to the path
                            for (short i = firstSegmentOffset; i < numberOfSegments; ++i)
                            {
                                AddSegmentToPath(ref path, reader.ReadPascalString());
                            }

                            return path;
                        }
                        else
                        {
                            reader.ReadInt16(); // reading 2 bytes as LE
                            reader.ReadInt16(); // reading 2 bytes as LE
                            return null;
                        }
                    }
                case "PTH1":
                    switch (decodingMethod)
                    {
                        case Pth1DecodingMethod.NeverUseMacStyle:
                            return UnflattenWidePath(reader, GetUtf8String);
                        case Pth1DecodingMethod.AlwaysUseMacStyle:
                            return UnflattenWidePath(reader, bytes => GetPth1String(bytes, reader.StringEncoding));
                        case Pth1DecodingMethod.PlatformDependent:
                            return UnflattenWidePath(reader, GetUtf8String);
                        default:
                            throw new ArgumentException("Invalid decodingMethod", nameof(decodingMethod));
                    }
                case "PTH2":
                    return UnflattenWidePath(reader, GetUtf8String);
                default:
                    throw new NotImplementedException(String.Format(CultureInfo.CurrentCulture, "Don't know how to handle path type {0}.", firstFourBytes));
            }
        }

        private static string UnflattenWidePath(EndianBinaryReader reader, Func<byte[], string> unflattener)
        {
            int totalSize = reader.ReadInt32();
            if (totalSize >= 4)
            {
                long endPos = reader.BaseStream.Position + totalSize;

                var pathSubType = reader.Read4ByteString();

                var subType = (WidePathSubType)ListHelper.FindIndex(_widePathSubCodes, s => s.Equals(pathSubType));
                CheckPathSubTypeValidity(subType);

                if ((int)subType >= 0)
                {
                    string path = string.Empty;

                    //For wide strings, reading forward to the next absolute or relative part
                    //to start off reading the path components.

                    switch (subType)
                    {
                        case WidePathSubType.NotAPath:
                            return null;
                        case WidePathSubType.UNC:
                            if (reader.BaseStream.Position < endPos)
                            {
                                //Server
                                var length = reader.ReadInt16();
                                var server = unflattener(reader.ReadBytes(length));

                                //Not sure how to handle lack of shared directory at this point
                                if (reader.BaseStream.Position >= endPos)
                                {
                                    throw new NotImplementedException("Don't know how to handle PTH1Type UNC paths with no shared directory.");
                                }

                                //Shared directory
                                length = reader.ReadInt16();
                                var sharedDirectory = unflattener(reader.ReadBytes(length));
                                AddUNCPathRoot(ref path, server, sharedDirectory);
                            }
                            break;
                        case WidePathSubType.Absolute:
                            if (reader.BaseStream.Position < endPos)
                            {
                                var length = reader.ReadInt16();
                                AddAbsolutePathRoot(ref path, unflattener(reader.ReadBytes(length)));
                            }
                            break;
                        case WidePathSubType.Relative:
                            if (reader.BaseStream.Position >= endPos)
                            {
                                return ".";
                            }
                            break;
                    }

                    while (reader.BaseStream.Position < endPos)
                    {
                        short nameLength = reader.ReadInt16();
                        byte[] name = reader.ReadBytes(nameLength);
                        AddSegmentToPath(ref path, unflattener(name));
                    }

                    return path;
                }
                else
                {
                    if (pathSubType == "\0\0\0\0")
                    {
                        throw new NotImplementedException("Don't know how to handle NULL paths");
                    }
                    else
                    {
                        throw new NotImplementedException(String.Format(CultureInfo.CurrentCulture, "Don't know how to handle subtype: '{0}'", pathSubType));
                    }
                }
            }
            else
            {
                throw new NotImplementedException("Don't know how to handle path size < 4.");
            }
        }

        private static string GetUtf8String(byte[] bytes)
        {
            // This implementation was changed just to support LV2013SP1F4 -- we cannot change the stringEncoding
            // because of outstanding changes in the 13.011 that are dependent on Ascii encoding somehow; everything
            // should really be ISO-8859-1 encoding but alas we cannot do that until its tested to be safe (and this
            // should only be a problems with paths that have old-school accented characters outside of the ASCII
            // range, which is rare).
            return Encoding.UTF8.GetString(bytes);
        }

        private static string GetPth1String(byte[] bytes, Encoding stringEncoding)
        {
            byte[] originalBytes;
            try
            {
                originalBytes = Encoding.Convert(Encoding.UTF8, Encoding.GetEncoding("ISO-8859-1"), bytes);
            }
            catch (DecoderFallbackException)
            {
                return Encoding.UTF8.GetString(bytes); // already utf-8
            }

            try
            {
                return stringEncoding.GetString(originalBytes);
            }
            catch (DecoderFallbackException)
            {
                return Encoding.UTF8.GetString(bytes); // already utf-8
            }
        }

        [
        SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Straight copy and paste from external code"),
        SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.ComponentModel.Design.Serialization.DesignerOptionService.SimpleDesignerOptionCollection.#System.ComponentModel.Design.Serialization.DesignerOptionService.ISimpleDesignOptionCollection.CreateOption(System.Object,System.String,System.Type)")
        ]
        private static void CheckPathSubTypeValidity(AsciiPathSubType subType)
        {
            switch (subType)
            {
                case AsciiPathSubType.NotAPath:
                case AsciiPathSubType.Absolute:
                case AsciiPathSubType.Relative:
                case AsciiPathSubType.UNC:
                    return;
            }
            throw new NotImplementedException("Unexpected PTH0Type");
        }

        [
        SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Straight copy and paste from external code"),
        SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.ComponentModel.Design.Serialization.DesignerOptionService.SimpleDesignerOptionCollection.#System.ComponentModel.Design.Serialization.DesignerOptionService.ISimpleDesignOptionCollection.CreateOption(System.Object,System.String,System.Type)")
        ]
        private static void CheckPathSubTypeValidity(WidePathSubType subType)
        {
            switch (subType)
            {
                case WidePathSubType.NotAPath:
                case WidePathSubType.Absolute:
                case WidePathSubType.Relative:
                case WidePathSubType.UNC:
                case WidePathSubType.Empty:
                    return;
            }
            throw new NotImplementedException("Unexpected PTH1Type");
        }

        private static void AddUNCPathRoot(ref string path, string server, string sharedDirectory)
        {
            path += LongPath.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture);
            path += LongPath.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture);
            path += LongPath.Combine(server, sharedDirectory);
        }

        private static void AddAbsolutePathRoot(ref string path, string root)
        {
            path += root + LongPath.VolumeSeparatorChar.ToString(CultureInfo.InvariantCulture);
            path += LongPath.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture);
        }

        private static bool ContainsIllegalCharacters(string pathSegment)
        {
            var illegalCharacters = new[] { "<", "\0", "\"" };

            foreach (var illegalChar in illegalCharacters)
            {
                if (pathSegment.Contains(illegalChar))
                {
                    return true;
                }
            }

            return false;
        }

        private static void AddSegmentToPath(ref string path, string segment)
        {
            if (string.IsNullOrEmpty(segment))
            {
                segment += "..";
            }

            //In LV, path = "<vilib>:\foo:\" and segment = "bar" => result path = "<vilib>:\foo:\bar" (valid).
            //A '\' is added by LV if the path does not end in one (i.e <vilib>:\foo:), the '\' is not added in this case though
            //With the parser, when a path ends with '\' there is a trailing empty string after the final '\', thus '\' is
            //not added by the raw string concatenation. the check for a path already ending in '\' is to prevent a double '\'.
            //
            // ContainsIllegalCharacters are characters that we do not want to pass
            //to Path.Combine macro so we check to see if they exist and if so we treat them as part of the path.
            if (ContainsIllegalCharacters(path) || ContainsIllegalCharacters(segment))
            {
                path += (path.EndsWith(LongPath.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal))
                ? segment
                : LongPath.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture) + segment;
            }
            else
            {
                //Path.Combine must be used here to avoid issues with Mac paths. A path to a directory will often end with a
                //colon, rather than a slash. If that path is concatenated with another segment, directly, it will produce a path
                //literal of <vilib>:Platform:List & Table:badpath.vi. The correct literal would be <vilib>Platfrom:List & Table:badpath.vi.
                try
                {
                    path = LongPath.Combine(path, segment);
                }
                catch (ArgumentException)
                {
                    //When a path is loaded in that contains invalid characters, LabVIEW attemps to determine if the path points to an
                    //existing item on the disk. If the item exists, LabVIEW loads that item. If it does not exist, LabVIEW will attempt to
                    //create that item. This means that LabVIEW supports saving of backslashes(/) which is not allowed by older versions of
                    //the .Net Path class. Newer versions do not have this problem. Although, the .Net Path class can handle the path with a
                    //slash in it, it will through On ArgumentOutOfRangeException because the path is longer than maximum supported path by the
                    //.Net Path class.
                    throw new NotImplementedException("Illegal characters in path segment: '" + segment + "'");
                }
            }
        }
    }
}
