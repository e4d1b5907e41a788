using System;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.MocCommon.Components.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Reads a Windows icon (.ico) file and writes it into a built executable as its main icon:
    /// one RT_ICON resource per image and the RT_GROUP_ICON directory that lists them.
    /// </summary>
    internal sealed class WindowsIconManipulator
    {
        private const int IconDirectoryHeaderSize = 6;
        private const int IconDirectoryEntrySize = 16;
        private const int GroupIconDirectoryEntrySize = 14;
        private const ushort IconResourceType = 1;
        private static readonly IntPtr _groupIconIdentifier = (IntPtr)1;

        private readonly List<IconEntry> _entries = new List<IconEntry>();

        /// <summary>
        /// Reads and checks the icon file.
        /// </summary>
        /// <param name="iconFilePath">The absolute path of the icon file.</param>
        /// <exception cref="ComponentTargetIconFileInvalidException">The file is no valid icon file.</exception>
        public WindowsIconManipulator(string iconFilePath)
        {
            byte[] file = File.ReadAllBytes(iconFilePath);
            if (file.Length < IconDirectoryHeaderSize
                || BitConverter.ToUInt16(file, 0) != 0
                || BitConverter.ToUInt16(file, 2) != IconResourceType)
            {
                throw new ComponentTargetIconFileInvalidException("This icon file is not supported/valid.");
            }

            int count = BitConverter.ToUInt16(file, 4);
            if (count == 0 || file.Length < IconDirectoryHeaderSize + (count * IconDirectoryEntrySize))
            {
                throw new ComponentTargetIconFileInvalidException("This icon file is not supported/valid.");
            }

            for (int i = 0; i < count; i++)
            {
                int entryOffset = IconDirectoryHeaderSize + (i * IconDirectoryEntrySize);
                long size = BitConverter.ToUInt32(file, entryOffset + 8);
                long offset = BitConverter.ToUInt32(file, entryOffset + 12);
                if (size == 0 || offset + size > file.Length)
                {
                    throw new ComponentTargetIconFileInvalidException("This icon file is not supported/valid.");
                }

                var image = new byte[size];
                Array.Copy(file, offset, image, 0, size);
                // The frame checks the image itself (PNG or BMP) and gives its real size and depth.
                var frame = IconImageFrame.FromStream(image);
                _entries.Add(new IconEntry(frame, file[entryOffset + 2], image));
            }
        }

        /// <summary>
        /// Writes the icon's images and its group directory into the executable being built.
        /// </summary>
        /// <param name="resourceEditor">The editor of the executable's resources.</param>
        public void AddIconResourceIntoApplicationExecutableFile(ResourceEditor resourceEditor)
        {
            var group = new MemoryStream();
            var writer = new BinaryWriter(group);
            writer.Write((ushort)0);
            writer.Write(IconResourceType);
            writer.Write((ushort)_entries.Count);

            for (int i = 0; i < _entries.Count; i++)
            {
                var entry = _entries[i];
                ushort identifier = (ushort)(i + 1);
                // A dimension of 256 is stored as 0 in the one-byte fields.
                writer.Write((byte)(entry.Frame.Width % 256));
                writer.Write((byte)(entry.Frame.Height % 256));
                writer.Write(entry.ColorCount);
                writer.Write((byte)0);
                writer.Write((ushort)1);
                writer.Write((ushort)entry.Frame.BitsPerPixel);
                writer.Write((uint)entry.Image.Length);
                writer.Write(identifier);

                resourceEditor.UpdateResource(ResourceEditor.ResourceType.RT_ICON, (IntPtr)identifier, LanguageCodes.NeutralLanguageIdentifier, entry.Image);
            }

            writer.Flush();
            resourceEditor.UpdateResource(ResourceEditor.ResourceType.RT_GROUP_ICON, _groupIconIdentifier, LanguageCodes.NeutralLanguageIdentifier, group.ToArray());
        }

        private sealed class IconEntry
        {
            public IconEntry(IconImageFrame frame, byte colorCount, byte[] image)
            {
                Frame = frame;
                ColorCount = colorCount;
                Image = image;
            }

            public IconImageFrame Frame { get; }

            public byte ColorCount { get; }

            public byte[] Image { get; }
        }
    }
}
