/*
 * Reads a palette's resources from a ResourceStore and fills the PaletteFile with its name,
 * optional icon and menu items. Parse requires the palette menu, string-handle and path-list
 * resources, and treats the string list and 8-bit icon as optional. The intermediate MenuItemData
 * array is shared state: ParseMenuItem creates one record per entry, and the later ParseX steps
 * fill in file names, paths and display names by position or by file number. PopulatePaletteItems
 * then turns each record into a leaf, unsupported, linked or snapshot item, so it must run after
 * all the resource steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Restricted.Conversion.Classic.VI.Parsers;


namespace NationalInstruments.Restricted.Conversion.Classic.Palette
{
    /// <summary>
    /// Parses the palette resource items
    /// </summary>
    class PaletteParser
    {
        /// <summary>
        /// Supplies the EndianBinaryReaderFactory that every resource reader in this class is
        /// created from.
        /// </summary>
        private readonly ICompositionHost _host;
        /// <summary>
        /// Destination for all parsed results; it also provides the string encoding, path
        /// resolution, the host used to load linked files, and the error log.
        /// </summary>
        private readonly PaletteFile _file;
        /// <summary>
        /// Source of the raw resource bytes and of the bit converter the readers use.
        /// </summary>
        private readonly ResourceStore _resourceStore;

        #region Construction

        /// <summary>
        /// Create a <see cref="PaletteParser"/>
        /// </summary>
        internal PaletteParser(ICompositionHost host, PaletteFile file, ResourceStore resourceStore)
        {
            _host = host;
            _file = file;
            _resourceStore = resourceStore;
        }

        #endregion

        /// <summary>
        /// One palette entry assembled across several resources: the first five properties come
        /// from the menu record, FileName from the string-handle list, Path from the path list
        /// through FileNumber, and DisplayName from the optional string list.
        /// </summary>
        private class MenuItemData
        {
            /// <summary>
            /// Read as a signed 16-bit value; zero or more sends the record down the clan-based
            /// branch of PopulatePaletteItems, and negative values are handled by the path's file
            /// name and extension.
            /// </summary>
            public int XId { get; set; }
            public int Flags { get; set; }
            public ClanType Clan { get; set; }
            /// <summary>
            /// One-based index into the path list; zero means the record has no path and Path stays
            /// null.
            /// </summary>
            public int FileNumber { get; set; }
            public string ObjectClass { get; set; }
            public string FileName { get; set; }

            public LVPath Path { get; set; }
            public string DisplayName { get; set; }
        }

        /// <summary>
        /// Values are cast directly from a byte in the menu record, so member order defines the
        /// numbering, with None as 0; PopulatePaletteItems gives special handling only to IUse and
        /// None.
        /// </summary>
        private enum ClanType
        {
            None,
            DataDisplay,
            Node,
            Constant,
            Primitive,
            IUse,
            PICCT,
            PICC,
            Cosmetic,
            DexNode
        }

        /// <summary>
        /// Returns ParseFailure and leaves the file untouched when any of the three required
        /// resources is missing; otherwise it always returns Success.
        /// </summary>
        internal LoadResult Parse()
        {
            LoadResult result = LoadResult.ParseFailure;

            ResourceInstance paletteMenuInstance, cpStrHandInstance, listOfPathsInstance;
            if (_resourceStore.TryToGetInstance(ResourceTypeFourLetterId.PaletteMenu2, -1, out paletteMenuInstance)
                && _resourceStore.TryToGetInstance(ResourceTypeFourLetterId.CPStrHand, -1, out cpStrHandInstance)
                && _resourceStore.TryToGetInstance(ResourceTypeFourLetterId.ListOfPaths, -1, out listOfPathsInstance)
                )
            {
                _file.PaletteName = paletteMenuInstance.Name;

                // ToArray drives the lazy iterator to the end so its reader is disposed and the
                // later steps can index the records by position.
                MenuItemData[] menuItems = ParseMenuItem(paletteMenuInstance.Data).ToArray();
                // File names are matched to records by index, so the i-th name belongs to the i-th
                // menu record.
                ParseVINames(cpStrHandInstance.Data, menuItems);
                // Must follow ParseMenuItem because paths are attached through each record's
                // FileNumber.
                ParsePathList(listOfPathsInstance.Data, menuItems);

                ResourceInstance stringListInstance;
                if (_resourceStore.TryToGetInstance(ResourceTypeFourLetterId.StringList, -1, out stringListInstance))
                {
                    // When there is no string list, every DisplayName stays null and
                    // PopulatePaletteItems falls back to FileName where it offers a fallback.
                    this.ParseStringList(stringListInstance.Data, menuItems);
                }

                ResourceInstance icl8Instance;
                if (_resourceStore.TryToGetInstance(ResourceTypeFourLetterId.Large8BitIcon, -1, out icl8Instance))
                {
                    this.ParseIcl8(icl8Instance.Data);
                }

                // Runs last because it reads FileName, Path and DisplayName, which the steps above
                // fill in.
                this.PopulatePaletteItems(menuItems);

                result = LoadResult.Success;
            }

            return result;
        }

        /// <summary>
        /// Turns each record into zero or one palette item. Records with a non-negative XId are
        /// classified by clan, and the rest by their path: a missing dir.mnu directory, a .mnu, an
        /// .llb or an .lvlib. Entries that match nothing are skipped silently.
        /// </summary>
        private void PopulatePaletteItems(IEnumerable<MenuItemData> menuItems)
        {
            foreach (MenuItemData menuItem in menuItems)
            {
                // An IUse record becomes a leaf only when a valid path can be built. Other clans
                // become an unsupported placeholder only when they carry a path. Clan None adds
                // nothing.
                if (menuItem.XId >= 0)
                {
                    // Falls back to the file name when the string list was absent or gave an empty
                    // name.
                    string displayName = !string.IsNullOrEmpty(menuItem.DisplayName)
                                             ? menuItem.DisplayName
                                             : menuItem.FileName;

                    if (menuItem.Clan == ClanType.IUse)
                    {
                        LVPath pathToPaletteItem = FindPathToPaletteItem(menuItem.Path, menuItem.FileName);
                        if (!LVPathHelper.IsInvalid(pathToPaletteItem))
                        {
                            _file.Items.Add(new LeafMenuItem { DisplayName = displayName, Path = pathToPaletteItem, FileName = menuItem.FileName});
                        }
                    }
                    else if (menuItem.Clan != ClanType.None && menuItem.Path != null) // Not sure if clan=none & path != null is needed, but just in case...
                    {
                        _file.Items.Add(new UnsupportedMenuItem { DisplayName = displayName });
                    }
                    continue;
                }

                LVPath resolvedPath;
                // A dir.mnu whose resolved file does not exist is replaced by a snapshot of the
                // .vi files under its directory. If the dir.mnu exists or cannot be resolved, the
                // record falls through to the extension switch instead.
                if (LVPathHelper.GetFileName(menuItem.Path) == "dir.mnu"
                    && _file.TryResolvePath(menuItem.Path, out resolvedPath) && !LVPathHelper.FileExists(resolvedPath, _file.Host))
                {
                    // The resolved on-disk directory is both the starting directory and the root
                    // whose length PopulateDirectorySnapshot strips from file names. The
                    // unresolved directory is used to rebuild each item path in the palette's own
                    // form.
                    string pathToDirectoryMenu = LVPathHelper.GetDirectoryName(resolvedPath).ToString();
                    SnapshotPaletteItem item = this.PopulateDirectorySnapshot(LVPathHelper.GetDirectoryName(menuItem.Path), pathToDirectoryMenu, pathToDirectoryMenu);
                    if (item != null)
                    {
                        _file.Items.Add(item);
                        _file.ErrorLog.LogMessage(ConversionMessageFactory.PaletteItemReplacedWithSnapshot(item.DisplayName));
                    }
                    // A directory with no .vi files anywhere below it yields null and adds
                    // nothing, and it is not handled by the switch either.
                    continue;
                }

                string fileExtension = LVPathHelper.GetExtension(menuItem.Path);
                switch (fileExtension)
                {
                    case ".mnu":
                        // The linked menu keeps the unresolved path from the path list.
                        _file.Items.Add(new LinkedPaletteMenuItem {DisplayName = menuItem.DisplayName, Path = menuItem.Path});
                        break;
                    case ".llb":
                        LVPath resolvedPathToLLB;
                        // A path that cannot be resolved, or a loaded file that is not an Archive,
                        // gives null, and the record adds nothing.
                        Archive llb = (_file.TryResolvePath(menuItem.Path, out resolvedPathToLLB)
                                           ? FileLoader.GetFile(resolvedPathToLLB, _file.Host)
                                           : null) as Archive;
                        if (llb != null && llb.LoadResult == LoadResult.Success)
                        {
                            SnapshotPaletteItem item = PopulateLLBSnapshot(menuItem.Path, llb);
                            if (item != null)
                            {
                                // PopulateLLBSnapshot sets no display name, so the menu entry's
                                // display name, or else its file name, is applied here.
                                item.DisplayName = !string.IsNullOrEmpty(menuItem.DisplayName) ? menuItem.DisplayName : menuItem.FileName;
                                _file.Items.Add(item);
                                _file.ErrorLog.LogMessage(ConversionMessageFactory.PaletteItemReplacedWithSnapshot(item.DisplayName));
                            }
                        }
                        break;
                    case ".lvlib":
                        // The path is the library path joined with the matching member's path, or
                        // null when no member named FileName is found.
                        _file.Items.Add(new LinkedPaletteMenuItem { Path = FindPathToPaletteItem(menuItem.Path, menuItem.FileName) });
                        break;
                    default:
                        // This can happen with palettes made by third parties
                        break;
                }
            }
        }

        /// <summary>
        /// Recursively builds a snapshot of a directory tree. Each subdirectory that yields a
        /// non-null snapshot is nested first, then each .vi in this directory becomes a leaf. It
        /// returns null when nothing was collected, so branches without any .vi are pruned.
        /// </summary>
        private SnapshotPaletteItem PopulateDirectorySnapshot(LVPath pathToRootDirectory, string rootDirectory, string directory)
        {
            List<MenuItem> winningMenuItems = new List<MenuItem>();

            IEnumerable<string> directories = LongPathDirectory.EnumerateDirectories(directory);
            foreach (string childDirectory in directories)
            {
                SnapshotPaletteItem childItem = this.PopulateDirectorySnapshot(
                    pathToRootDirectory,
                    rootDirectory,
                    childDirectory);
                if (childItem != null)
                {
                    winningMenuItems.Add(childItem);
                }
            }
            IEnumerable<string> files = LongPathDirectory.EnumerateFiles(directory, "*.vi", SearchOption.TopDirectoryOnly);
            foreach (var fileName in files)
            {
                // We want to present the path parts of the subdirectory in popup menu and not just filename
                // The root directory is the same as the one chosen in the controller, the menu's parent directory,
                // so we subtract that and we get the full path to the palette item
                LVPath pathToFile = LVPathHelper.Combine(pathToRootDirectory, LVPathHelper.CreateLVPath(fileName.Substring(rootDirectory.Length+1)));

                winningMenuItems.Add(new LeafMenuItem
                                         {
                                             Path = pathToFile
                                         });
            }
            if (!winningMenuItems.Any())
            {
                return null;
            }
            // The display name is the last directory segment, for example sub for C:\pal\sub; the
            // top-level snapshot is named after the dir.mnu's own directory.
            return new SnapshotPaletteItem(winningMenuItems)
                       {
                           DisplayName = LongPath.GetFileName(directory)
                       };
        }

        /// <summary>
        /// Makes one leaf for each .vi in the archive's relative file list, with each path joined
        /// onto the unresolved LLB path; other entries are ignored. Returns null when the archive
        /// has no .vi, and sets no display name.
        /// </summary>
        private SnapshotPaletteItem PopulateLLBSnapshot(LVPath pathToLLB, Archive llbFile)
        {
            List<MenuItem> winningMenuItems = new List<MenuItem>();
            foreach (var itemPath in llbFile.RelativeFileNames)
            {
                if (LVPathHelper.GetExtension(itemPath) == ".vi")
                {
                    winningMenuItems.Add(new LeafMenuItem
                                             {
                                                 Path = LVPathHelper.Combine(pathToLLB, itemPath)
                                             });
                }
            }
            if (!winningMenuItems.Any())
                return null;
            return new SnapshotPaletteItem(winningMenuItems);
        }

        /// <summary>
        /// For an .lvlib path, loads the library and joins its path with the path of the first
        /// member whose MemberName equals itemFilename. It returns null if the library cannot be
        /// resolved or loaded, or has no such member. For any other path, it joins the path and
        /// file name, or returns null when either is missing.
        /// </summary>
        private LVPath FindPathToPaletteItem(LVPath itemPath, string itemFilename)
        {
            if (LVPathHelper.GetExtension(itemPath) == ".lvlib")
            {
                LVPath resolvedPath;
                LibraryFile library = ((_file.TryResolvePath(itemPath, out resolvedPath)
                                            ? FileLoader.GetFile(resolvedPath, _file.Host)
                                            : null) as LibraryFile);
                if (library != null && library.LoadResult == LoadResult.Success)
                {
                    LibraryMember libraryMember = library.Members.FirstOrDefault(member => (member.MemberName == itemFilename));
                    if (libraryMember != null)
                    {
                        return LVPathHelper.Combine(itemPath, libraryMember.Path);
                    }
                }
                return null;
            }
            if (itemPath != null && !string.IsNullOrEmpty(itemFilename))
            {
                return LVPathHelper.Combine(itemPath, itemFilename);
            }
            return null;
        }

        /// <summary>
        /// A lazy iterator over the menu records, whose reader stays open until enumeration
        /// finishes. Each record has a signed 16-bit XId, a flag byte, a clan byte, a 4-byte file
        /// number and a Pascal-string object class, possibly followed by one extra zero byte.
        /// </summary>
        private IEnumerable<MenuItemData> ParseMenuItem(byte[] bytes)
        {
            using (MemoryStream memoryStream = new MemoryStream(bytes))
            using (EndianBinaryReader reader = _host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(memoryStream, _resourceStore.UncompressedBitConverter, _file.StringEncoding))
            {
                // total string size of the items, including the size itself (the value is characters)
                reader.ReadUInt16();
                // The count is unsigned 16-bit, so at most 65535 records are read.
                int itemCount = (ushort)reader.ReadUInt16();
                for (int i = 0; i < itemCount; i++)
                {
                    MenuItemData data = new MenuItemData
                        {
                            XId = (short)reader.ReadInt16(),
                            Flags = reader.ReadByte(),
                            Clan = (ClanType)reader.ReadByte(),
                            FileNumber = reader.Read4BytesAsInt32(),
                            ObjectClass = reader.ReadPascalString()
                        };
                    // Strange case here. We start by reading "object class". Normally, this is what's
                    // used in the 01instf.vi. But sometimes this tag isn't present and that reader throws
                    // into a new item. However, we'll have already read the low byte of the next item
                    // object index. If it's 0, the object class is still present, otherwise this is the 
                    // start of the next items xid
                    if (!reader.IsEndOfStream)
                    {
                        // A zero byte is consumed as part of the current record. A nonzero byte is
                        // put back by stepping the position back one, so it becomes the first byte
                        // of the next record's XId. At end of stream nothing is read.
                        byte potentialTwoByteIndex = (byte) reader.ReadByte();
                        if (potentialTwoByteIndex != 0)
                        {
                            // The 16 bit number wasn't 0, so back up 1 byte so we start reading as if this
                            // is the next items Xid
                            reader.BaseStream.Position--;
                        }
                    }
                    // Yielded only after the extra byte is handled, so the stream is positioned at
                    // the next record before the caller resumes.
                    yield return data;
                }
            }
        }

        /// <summary>
        /// The count here is a 4-byte integer, unlike the 16-bit counts of the menu and string
        /// lists. Names are written into records by index, starting at zero.
        /// </summary>
        private void ParseVINames(byte[] bytes, MenuItemData[] menuItems)
        {
            using (MemoryStream memoryStream = new MemoryStream(bytes))
            using (EndianBinaryReader reader = _host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(memoryStream, _resourceStore.UncompressedBitConverter, _file.StringEncoding))
            {
                int viCount = reader.Read4BytesAsInt32();
                for (int i = 0; i < viCount; i++)
                {
                    menuItems[i].FileName = reader.ReadPascalString();
                }
            }
        }

        /// <summary>
        /// Reads every path before attaching any, because FileNumber may refer to any entry. For
        /// example, FileNumber 3 takes paths[2], and FileNumber 0 leaves Path null.
        /// </summary>
        private void ParsePathList(byte[] bytes, MenuItemData[] menuItems)
        {
            List<LVPath> paths = new List<LVPath>();
            using (MemoryStream memoryStream = new MemoryStream(bytes))
            using (EndianBinaryReader reader = _host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(memoryStream, _resourceStore.UncompressedBitConverter, _file.StringEncoding))
            {
                int pathCount = reader.Read4BytesAsInt32();
                for (int i = 0; i < pathCount; i++)
                {
                    paths.Add(LVPathHelper.CreateLVPath(PathParser.Parse(reader)));
                }
            }
            foreach (MenuItemData menuItem in menuItems)
            {
                if (menuItem.FileNumber != 0)
                {
                    // The paths are 1 index based
                    menuItem.Path = paths[menuItem.FileNumber - 1];
                }
            }
        }

        /// <summary>
        /// Optional display names, with an unsigned 16-bit count, assigned to records by index.
        /// Records past the count keep a null DisplayName.
        /// </summary>
        private void ParseStringList(byte[] bytes, MenuItemData[] menuItems)
        {
            using (MemoryStream memoryStream = new MemoryStream(bytes))
            using (EndianBinaryReader reader = _host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(memoryStream, _resourceStore.UncompressedBitConverter, _file.StringEncoding))
            {
                int viCount = (ushort)reader.ReadUInt16();
                for (int i = 0; i < viCount; i++)
                {
                    menuItems[i].DisplayName = reader.ReadPascalString();
                }
            }
        }

        /// <summary>
        /// Stores the parsed 8-bit icon on the file only; no menu item uses it.
        /// </summary>
        private void ParseIcl8(byte[] bytes)
        {
            using (MemoryStream memoryStream = new MemoryStream(bytes))
            using (EndianBinaryReader reader = _host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(memoryStream, _resourceStore.UncompressedBitConverter, _file.StringEncoding))
            {
                _file.IconData = IconResourceParser.Parse(reader);
            }
        }
    }
}
