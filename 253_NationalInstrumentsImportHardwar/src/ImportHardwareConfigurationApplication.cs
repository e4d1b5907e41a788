using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.ImportHardwareConfiguration
{
    /// <summary>
    /// The command line importer of a hardware configuration file (.nihwcfg), as the system designer's
    /// DeployableConfigurationFileWriter writes it: an XML document whose CombinedItems hold the exported property
    /// bags, or a .zip that holds that document beside a device configuration export (.nce) of the non-project items.
    /// The bags are imported into the local system through the System API's hardware manager, the device export
    /// through the system configuration API; without their native libraries the import fails and says why.
    /// It is the tool of the installer package a hardware distribution depends on (ni-hardware-configuration-importer);
    /// Main hands it no product information, and, unlike the development tools' hosts, it activates no licence.
    /// </summary>
    public static class ImportHardwareConfigurationApplication
    {
        /// <summary>The exit codes: the process exit code seen by the calling shell or installer.</summary>
        public const int Success = 0;
        public const int UsageError = 1;
        public const int FileNotFound = 2;
        public const int ImportFailed = 3;

        private const string RootElementName = "NISystemDesignerHardwareConfiguration";
        private const string PropertyBagSequenceElementName = "CombinedItems";
        private const string PropertyBagElementName = "PropertyBag";

        /// <summary>The extension of the device configuration export (DistributableNonProjectHardwareItemProvider).</summary>
        private const string DeviceExportExtension = ".nce";

        /// <summary>
        /// Imports the hardware configuration file named by the one argument and returns the exit code.
        /// </summary>
        public static int RunApplication(string[] args)
        {
            if (args.Length != 1 || args[0].StartsWith("-", StringComparison.Ordinal))
            {
                Console.Error.WriteLine(args.Length == 0 ? "No hardware configuration file given." :
                    args.Length == 1 ? "Unknown option: " + args[0] : "Only one hardware configuration file can be imported at a time.");
                Console.Error.WriteLine("Usage: " + typeof(Program).Assembly.GetName().Name + ".exe <file.nihwcfg>");
                return UsageError;
            }

            string filePath = Path.GetFullPath(args[0]);
            if (!File.Exists(filePath))
            {
                Console.Error.WriteLine("Hardware configuration file not found: " + filePath);
                return FileNotFound;
            }

            try
            {
                int itemCount = Import(filePath);
                Console.WriteLine(string.Format(CultureInfo.CurrentCulture, "Imported {0} hardware item(s) from {1}.", itemCount, filePath));
                return Success;
            }
            catch (TypeLoadException e)
            {
                // DllNotFoundException, EntryPointNotFoundException: the native side of an import is not on this system.
                Console.Error.WriteLine("Import of " + filePath + " failed: a native library it needs is not installed (" + e.Message + ").");
                return ImportFailed;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Import of " + filePath + " failed: " + e.Message);
                return ImportFailed;
            }
        }

        private static int Import(string filePath)
        {
            string stagingDirectory = Path.Combine(Path.GetTempPath(), Path.GetFileName(filePath) + "_" + Guid.NewGuid().ToString("N"));
            try
            {
                XDocument configuration;
                var deviceExports = new List<string>();
                if (IsZip(filePath))
                {
                    // The writer zips the document with the device export when non-project items were chosen.
                    ZipFile.ExtractToDirectory(filePath, stagingDirectory);
                    var files = Directory.GetFiles(stagingDirectory);
                    deviceExports.AddRange(files.Where(IsDeviceExport));
                    string document = files.FirstOrDefault(f => !IsDeviceExport(f));
                    if (document == null)
                    {
                        throw new InvalidDataException("The file holds no hardware configuration document.");
                    }
                    configuration = XDocument.Load(document);
                }
                else
                {
                    configuration = XDocument.Load(filePath);
                }

                if (configuration.Root.Name.LocalName != RootElementName)
                {
                    throw new InvalidDataException("The file is not a hardware configuration file.");
                }

                var bags = configuration.Root.Elements(PropertyBagSequenceElementName).Elements(PropertyBagElementName)
                    .Select(PropertyBag.FromXElement).ToList();
                if (bags.Count > 0)
                {
                    ImportPropertyBags(bags);
                }

                foreach (string deviceExport in deviceExports)
                {
                    using (var session = new SystemConfiguration.SystemConfiguration("localhost"))
                    {
                        string detailedResult;
                        session.ImportConfiguration(deviceExport, ImportMode.MergeItems, null, out detailedResult);
                    }
                }

                return bags.Count;
            }
            finally
            {
                if (Directory.Exists(stagingDirectory))
                {
                    Directory.Delete(stagingDirectory, true);
                }
            }
        }

        private static void ImportPropertyBags(IList<PropertyBag> bags)
        {
            var hardwareManager = HardwareManager.TryInitializeLocalInstanceIfNeeded(CancellationToken.None);
            if (hardwareManager == null)
            {
                throw new InvalidOperationException("the hardware management library (niSysHwMgmt) is not installed.");
            }

            // An item that cannot be imported fails the import instead of being skipped.
            var result = hardwareManager.ImportConfiguration(bags, SystemImportMode.ImportOrFail, Enumerable.Empty<ItemImportOption>(), false);
            if (result.ReturnCode < 0)
            {
                var failures = result.ItemResults.Where(r => r.ReturnCode < 0)
                    .Select(r => Environment.NewLine + "  " + r.SourceItemUri + ": " + r.DetailedResults);
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                    "the system refused the configuration (status 0x{0:X8}).", result.ReturnCode) + string.Concat(failures));
            }

            if (result.RequiresRestart)
            {
                Console.WriteLine("Restart the system to finish the import.");
            }
        }

        private static bool IsZip(string filePath)
        {
            var signature = new byte[4];
            using (var stream = File.OpenRead(filePath))
            {
                return stream.Read(signature, 0, 4) == 4 && signature[0] == 'P' && signature[1] == 'K' && signature[2] == 3 && signature[3] == 4;
            }
        }

        private static bool IsDeviceExport(string filePath)
        {
            return string.Equals(Path.GetExtension(filePath), DeviceExportExtension, StringComparison.OrdinalIgnoreCase);
        }
    }
}
