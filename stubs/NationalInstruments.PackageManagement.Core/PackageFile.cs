// Stand-in for the package manager's client library (not in the tree): package files. A package file is an
// ar archive of debian-binary, control.tar.gz (the control stanza) and data.tar.gz (the files to install),
// packed from a stage folder that holds control/control and data/.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace NationalInstruments.PackageManagement.Core
{
    /// <summary>
    /// Writes and reads ar-format package files for the other stub classes. Pack requires the stage
    /// folder's control/control to hold a stanza with Package and Version, names the file
    /// name_version_architecture.nipkg when no name is given, drops any XB- prefix from field
    /// names, and stores the result as ./control inside control.tar.gz. ReadControl walks the ar
    /// member headers, decompresses control.tar.gz and returns the first stanza of its control
    /// entry, reading it through a temporary file. ar members are padded to an even length and tar
    /// entries to 512 bytes, and the tar stream ends with 1024 zero bytes.
    /// </summary>
    internal static class PackageFile
    {
        private const string ArchiveMagic = "!<arch>\n";

        /// <summary>
        /// Packs the stage folder into the destination folder and returns the package file's path.
        /// </summary>
        public static string Pack(string stageDirectory, string destinationDirectory, string packageFileName)
        {
            var controlPath = Path.Combine(stageDirectory, "control", "control");
            if (!File.Exists(controlPath))
            {
                throw new NIPkgException(NIPkgResult.InvalidArgumentError, $"The stage folder '{stageDirectory}' has no control/control file.");
            }

            var control = ControlFile.Read(controlPath).FirstOrDefault()
                ?? throw new NIPkgException(NIPkgResult.InvalidArgumentError, "The control file is empty.");
            var name = ControlFile.Get(control, "Package");
            var version = ControlFile.Get(control, "Version");
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(version))
            {
                throw new NIPkgException(NIPkgResult.InvalidArgumentError, "The control file needs Package and Version fields.");
            }

            if (string.IsNullOrEmpty(packageFileName))
            {
                packageFileName = $"{name}_{version}_{ControlFile.Get(control, "Architecture") ?? "all"}.nipkg";
            }

            // Fields meant for the built package (XB-) lose their prefix when it is built.
            var built = control.ToDictionary(f => f.Key.StartsWith("XB-", StringComparison.OrdinalIgnoreCase) ? f.Key.Substring(3) : f.Key, f => f.Value);
            var builtControl = Path.GetTempFileName();
            ControlFile.Write(builtControl, new[] { built });
            var builtControlBytes = File.ReadAllBytes(builtControl);
            File.Delete(builtControl);

            Directory.CreateDirectory(destinationDirectory);
            var path = Path.Combine(destinationDirectory, packageFileName);
            using (var output = File.Create(path))
            {
                output.Write(Encoding.ASCII.GetBytes(ArchiveMagic), 0, ArchiveMagic.Length);
                WriteMember(output, "debian-binary", Encoding.ASCII.GetBytes("2.0\n"));
                WriteMember(output, "control.tar.gz", TarGz(Path.Combine(stageDirectory, "control"), builtControlBytes));
                WriteMember(output, "data.tar.gz", TarGz(Path.Combine(stageDirectory, "data"), null));
            }

            return path;
        }

        /// <summary>
        /// Reads the control stanza of a package file.
        /// </summary>
        public static Dictionary<string, IEnumerable<string>> ReadControl(string packagePath)
        {
            var bytes = File.ReadAllBytes(packagePath);
            if (bytes.Length < ArchiveMagic.Length || Encoding.ASCII.GetString(bytes, 0, ArchiveMagic.Length) != ArchiveMagic)
            {
                throw new NIPkgException(NIPkgResult.InvalidArgumentError, $"'{packagePath}' is not a package file.");
            }

            int offset = ArchiveMagic.Length;
            while (offset + 60 <= bytes.Length)
            {
                var name = Encoding.ASCII.GetString(bytes, offset, 16).Trim().TrimEnd('/');
                var size = int.Parse(Encoding.ASCII.GetString(bytes, offset + 48, 10).Trim());
                offset += 60;
                if (name == "control.tar.gz")
                {
                    using (var gzip = new GZipStream(new MemoryStream(bytes, offset, size), CompressionMode.Decompress))
                    {
                        var control = ReadTarEntry(gzip, "control");
                        if (control != null)
                        {
                            var temporary = Path.GetTempFileName();
                            try
                            {
                                File.WriteAllBytes(temporary, control);
                                return ControlFile.Read(temporary).First();
                            }
                            finally
                            {
                                File.Delete(temporary);
                            }
                        }
                    }
                }

                offset += size + (size % 2);
            }

            throw new NIPkgException(NIPkgResult.InvalidArgumentError, $"'{packagePath}' has no control file.");
        }

        private static void WriteMember(Stream output, string name, byte[] content)
        {
            var header = name.PadRight(16) + "0".PadRight(12) + "0".PadRight(6) + "0".PadRight(6) + "100644".PadRight(8)
                + content.Length.ToString().PadRight(10) + "`\n";
            output.Write(Encoding.ASCII.GetBytes(header), 0, 60);
            output.Write(content, 0, content.Length);
            if (content.Length % 2 == 1)
            {
                output.WriteByte((byte)'\n');
            }
        }

        /// <summary>
        /// Archives the folder's files; a given control replaces the folder's ./control.
        /// </summary>
        private static byte[] TarGz(string directory, byte[] control)
        {
            using (var buffer = new MemoryStream())
            {
                using (var gzip = new GZipStream(buffer, CompressionMode.Compress, true))
                {
                    if (Directory.Exists(directory))
                    {
                        foreach (var file in Directory.GetFiles(directory, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                        {
                            var relative = "./" + file.Substring(directory.Length).TrimStart(Path.DirectorySeparatorChar, '/').Replace('\\', '/');
                            WriteTarEntry(gzip, relative, control != null && relative == "./control" ? control : File.ReadAllBytes(file));
                        }
                    }

                    gzip.Write(new byte[1024], 0, 1024);
                }

                return buffer.ToArray();
            }
        }

        private static void WriteTarEntry(Stream output, string name, byte[] content)
        {
            if (Encoding.UTF8.GetByteCount(name) > 99)
            {
                throw new NIPkgException(NIPkgResult.InvalidArgumentError, $"The path '{name}' is too long for a package file.");
            }

            var header = new byte[512];
            void Put(int at, string text) => Encoding.UTF8.GetBytes(text, 0, text.Length, header, at);
            Put(0, name);
            Put(100, "0000644");
            Put(108, "0000000");
            Put(116, "0000000");
            Put(124, Convert.ToString(content.Length, 8).PadLeft(11, '0'));
            Put(136, Convert.ToString(DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 8).PadLeft(11, '0'));
            Put(148, "        ");
            header[156] = (byte)'0';
            Put(257, "ustar");
            Put(263, "00");
            Put(148, Convert.ToString(header.Sum(b => b), 8).PadLeft(6, '0') + "\0 ");
            output.Write(header, 0, 512);
            output.Write(content, 0, content.Length);
            output.Write(new byte[(512 - (content.Length % 512)) % 512], 0, (512 - (content.Length % 512)) % 512);
        }

        private static byte[] ReadTarEntry(Stream input, string wanted)
        {
            var header = new byte[512];
            while (ReadFully(input, header) && header[0] != 0)
            {
                var name = Encoding.UTF8.GetString(header, 0, 100).TrimEnd('\0');
                var size = Convert.ToInt32(Encoding.ASCII.GetString(header, 124, 12).Trim('\0', ' '), 8);
                var content = new byte[size];
                ReadFully(input, content);
                var padding = new byte[(512 - (size % 512)) % 512];
                ReadFully(input, padding);
                if (name == wanted || name == "./" + wanted)
                {
                    return content;
                }
            }

            return null;
        }

        private static bool ReadFully(Stream input, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int count = input.Read(buffer, read, buffer.Length - read);
                if (count == 0)
                {
                    return false;
                }

                read += count;
            }

            return true;
        }
    }
}
