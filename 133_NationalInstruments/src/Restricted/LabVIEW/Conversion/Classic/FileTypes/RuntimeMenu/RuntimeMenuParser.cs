using System.ComponentModel.Composition;

using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Heap;
using System.Collections.Generic;
using NationalInstruments.DataValues;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu
{
    /// <summary>
    /// A parser class to parse a run-time menu file (*.rtm) 
    /// </summary>
    [Export(typeof(RuntimeMenuParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class RuntimeMenuParser
    {
        private const string RuntimeMenuSignature = "Run-Time Menu";
        /// <summary>
        /// Only this exact version is accepted; any older or newer file is rejected as unsupported.
        /// </summary>
        private static readonly LabVIEWVersion _currentVersion = new LabVIEWVersion(1, 0, 3, LabVIEWVersion.ReleaseStage.Release, 0);

        /// <summary>
        /// Initializes a new instance of the RuntimeMenuParser class.
        /// </summary>
        public RuntimeMenuParser()
        {
            // Builds a type with the same field layout as the file body. Elements are read in list
            // order, so the positional indices in ParseRunTimeMenu and CreateRuntimeMenuItem
            // depend on this exact order.
            var runtimeMenuType = new ClusterType();
            runtimeMenuType.Elements.Add(new Int32Type() { Name = "flags" });

            var fontDataType = new ClusterType() { Name = "fontDataCluster" };
            fontDataType.Elements.Add(new Int32Type() { Name = "countryCode" });
            fontDataType.Elements.Add(new Int32Type() { Name = "platform" });
            fontDataType.Elements.Add(new Int32Type() { Name = "latinFont" });
            runtimeMenuType.Elements.Add(fontDataType);

            var menuItemType = new ClusterType() { Name = "menuItemCluster" };
            menuItemType.Elements.Add(new UInt32Type() { Name = "level" });
            menuItemType.Elements.Add(new StringType() { Name = "menuName" });
            menuItemType.Elements.Add(new StringType() { Name = "menuTag" });
            menuItemType.Elements.Add(new Int32Type() { Name = "tagId" });
            menuItemType.Elements.Add(new UInt32Type() { Name = "flags" });
            menuItemType.Elements.Add(new StringType() { Name = "oldShortcutKey" });

            var shortcutType = new ClusterType() { Name = "menuShortcut" };
            shortcutType.Elements.Add(new Int16Type() { Name = "virtualKey" });
            shortcutType.Elements.Add(new Int32Type() { Name = "characterCode" });
            shortcutType.Elements.Add(new Int32Type() { Name = "modifiers" });
            menuItemType.Elements.Add(shortcutType);

            // Every menu item in the file is one entry of this array, flattened in display order.
            // Each entry has a level that gives its depth.
            runtimeMenuType.Elements.Add(new ArrayType() { Name = "menuItems", ElementType = menuItemType, Dimensions = new List<int>() { -1 } });

            _runtimeMenuDataType = runtimeMenuType;
        }

        private readonly BaseType _runtimeMenuDataType;

        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the FromBigEndian instance.
        /// </summary>
        [Import]
        public FromBigEndian BigEndian
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the UncomrpessedBitConverterFactory instance.
        /// </summary>
        [Import]
        public UncompressedBitConverterFactory UncompressedBitConverterFactory
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the <see cref="EndianBinaryReaderFactory"/> instance.
        /// </summary>
        [Import]
        public EndianBinaryReaderFactory EndianBinaryReaderFactory
        {
            get;
            set;
        }

        /// <summary>
        /// Determines if a given stream data is a valid runtime menu.
        /// </summary>
        /// <param name="stream">The data to check.</param>
        /// <returns>True if the data represents a valid runtime menu.</returns>
        public bool IsValidRuntimeMenu(Stream stream)
        {
            try
            {
                // Reads big-endian data and decodes strings with the system default code page. The
                // same setup must be used in ParseRunTimeMenu.
                EndianBinaryReader reader = EndianBinaryReaderFactory.CreateInstance(stream, UncompressedBitConverterFactory.CreateInstance(BigEndian), Encoding.Default);
                // This read moves the stream past the signature, which ParseRunTimeMenu relies on.
                string fileMagicString = reader.ReadPascalString();
                if (fileMagicString == RuntimeMenuSignature)
                {
                    return true;
                }
            }
            catch (System.Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
            }

            // Any caught read failure, such as a truncated stream, means the file is not a
            // run-time menu.
            return false;
        }

        /// <summary>
        /// A method that takes in a stream pointing to a run time menu and parses it into
        /// the runtime menu object
        /// </summary>
        /// <param name="stream">
        /// a stream pointing to a run time menu
        /// </param>
        /// <param name="runTimeMenu">
        /// a runtime menu object to fill with the data provided
        /// </param>
        /// <returns>
        /// A LoadResult used to determine if the load was successful, unsupported version, or a parse failure
        /// </returns>
        /// <remarks>
        /// To parse the run-time menu I created a type that behaves data wise the same way as the file is.
        /// We can then use the value unflattener to unflatten the data into the type.  We then unwrap
        /// the data from the dynamic type to use.
        /// </remarks>
        internal LoadResult ParseRunTimeMenu(Stream stream, ClassicRuntimeMenu runTimeMenu)
        {
            using (EndianBinaryReader reader = EndianBinaryReaderFactory.CreateInstance(stream, UncompressedBitConverterFactory.CreateInstance(BigEndian), Encoding.Default))
            {
                // read off the LabVIEW version
                uint versionNumber = reader.ReadUInt32();
                LabVIEWVersion ver = LabVIEWVersion.CreateFromVersionNumber(versionNumber);

                if (!ver.Equals(_currentVersion))
                {
                   // If there was a mismatch in version, we report falure.
                   return LoadResult.UnsupportedVersion;
                }

                // The cast assumes the top-level type built in the constructor is a cluster of
                // flags, font data and the item array, in that order.
                ICluster runTimeMenuData = (ICluster)ValueUnflattener.UnflattenValueOfType(_runtimeMenuDataType, reader, null, Host, null, VersionFeatures.MinimumSupportedLabVIEWVersion);

                runTimeMenu.Flags = (int)runTimeMenuData[0];
                var fontCluster = (ICluster)runTimeMenuData[1];
                runTimeMenu.FontCountryCode = (int)fontCluster[0];
                runTimeMenu.FontPlatform = (int)fontCluster[1];
                runTimeMenu.LatinFont = (int)fontCluster[2];

                var menuItems = (ICluster[])runTimeMenuData[2];
                RuntimeMenuItem parentItem = null;
                // With no items, RootItem stays null and the load still returns Success; the
                // converter then adds no menu items.
                if (menuItems.HasMoreThanOrExactly(1))
                {
                    // The first record always becomes the root and its own level is never read.
                    // Items at level 0 become its children.
                    parentItem = CreateRuntimeMenuItem(menuItems.First());
                    // The top of the stack is the parent for the next item. The root is never
                    // popped, so Peek always has an item.
                    Stack<RuntimeMenuItem> currentSiblings = new Stack<RuntimeMenuItem>();
                    uint previousLevel = 0;
                    currentSiblings.Push(parentItem);

                    RuntimeMenuItem previousItem = parentItem;
                    // Example: after the root, levels 0,1,1,2,0 for A,B,C,D,E give A under root, B
                    // and C under A, D under C, and E under root after two pops.
                    foreach (ICluster runTimeItem in menuItems.Skip(1))
                    {
                        RuntimeMenuItem item = CreateRuntimeMenuItem(runTimeItem);
                        uint currentLevel = (uint)runTimeItem[0];

                        if (currentLevel > previousLevel)
                        {
                            // A deeper level pushes only the previous item, so the new item
                            // becomes its child whatever the size of the jump.
                            currentSiblings.Push(previousItem);
                        }
                        else if (currentLevel < previousLevel)
                        {
                            // Pops one parent for each level climbed, but stops at the root.
                            while (currentLevel < previousLevel && currentSiblings.Count > 1)
                            {
                                currentSiblings.Pop();
                                previousLevel--;
                            }
                        }

                        currentSiblings.Peek().AddChild(item);
                        previousItem = item;
                        previousLevel = currentLevel;
                    }
                }

                runTimeMenu.RootItem = parentItem;

                return LoadResult.Success;
            }
        }

        #region private helpers

        /// <summary>
        /// Index 0 of the item record is the level, used only by the caller for nesting. The
        /// shortcut cluster is stored in file order: virtual key, character code, then modifiers.
        /// That is why its indices are mapped as 1, 2, 0 into the constructor.
        /// </summary>
        private RuntimeMenuItem CreateRuntimeMenuItem(ICluster menuItemCluster)
        {
            var shortcutKeyCluster = (ICluster)menuItemCluster[6];
            return new RuntimeMenuItem()
            {
                MenuName = (string)menuItemCluster[1],
                MenuTag = (string)menuItemCluster[2],
                TagId = (int)menuItemCluster[3],
                Flags = (uint)menuItemCluster[4],
                OldShortcutKey = (string)menuItemCluster[5],
                Shortcut = new ShortcutKey((int)shortcutKeyCluster[1], (int)shortcutKeyCluster[2], (short)shortcutKeyCluster[0])
            };
        }
        #endregion
    }
}
