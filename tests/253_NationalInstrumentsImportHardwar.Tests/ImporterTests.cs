/*
 * Runs the importer as a separate process on hardware configuration files written into a per-test
 * temporary folder, then checks its exit code, standard output and standard error. The exit codes
 * asserted are 0 for success, 1 for bad arguments, 2 for a missing file and 3 for a failed import.
 * WriteConfiguration builds the XML document, and one test zips it together with a device export.
 * Run starts the executable directly, or through the Mono runtime when running under Mono. xUnit
 * makes a new instance for each test, so each test gets its own folder, which Dispose deletes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SystemApi;
using Xunit;

namespace NationalInstruments.ImportHardwareConfiguration.Tests
{
    /// <summary>
    /// Runs the importer's Main as a process on files written the way the system designer writes them, and reads its
    /// exit code and messages.
    /// </summary>
    public class ImporterTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format is 32 hex digits with no hyphens, so each test instance gets its
        /// own folder name.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "importer-tests-" + Guid.NewGuid().ToString("N"));

        public ImporterTests()
        {
            Directory.CreateDirectory(_directory);
        }

        public void Dispose()
        {
            // The recursive delete also removes every file and zip the test wrote.
            Directory.Delete(_directory, true);
        }

        [Fact]
        public void AnExportedConfigurationIsHandedToTheHardwareManagerWhoseLibraryIsNotInstalledHere()
        {
            var bag = new PropertyBag();
            bag[AttributeTag.ItemURI] = "//localhost/dev1";
            bag[AttributeTag.ModelName] = "cRIO-9045";
            // One item is given a URI and a model. The import then reaches the hardware manager,
            // whose library is missing, so it fails with exit code 3.
            string file = WriteConfiguration("rig.nihwcfg", bag);

            string output, error;
            Assert.Equal(3, Run(out output, out error, file));
            Assert.StartsWith("Import of " + file + " failed: ", error);
            Assert.Contains("not installed", error);
        }

        [Fact]
        public void AConfigurationWithoutItemsImportsNothingAndSucceeds()
        {
            // With no bags, CombinedItems is empty, so the importer reports 0 items and exits with
            // 0.
            string file = WriteConfiguration("empty.nihwcfg");

            string output, error;
            Assert.Equal(0, Run(out output, out error, file));
            Assert.Equal("Imported 0 hardware item(s) from " + file + "." + Environment.NewLine, output);
            Assert.Equal(string.Empty, error);
        }

        [Fact]
        public void AZippedConfigurationImportsItsDeviceExportThroughSystemConfigurationAndCleansUp()
        {
            // The writer's zip: the document under the file's own name beside the device export.
            string document = WriteConfiguration("staged");
            string file = Path.Combine(_directory, "rig.nihwcfg");
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                // Inside the zip, the document is stored under the outer file's own name, beside a
                // rig.nce entry.
                zip.CreateEntryFromFile(document, "rig.nihwcfg");
                using (var writer = new StreamWriter(zip.CreateEntry("rig.nce").Open()))
                {
                    writer.Write("device export");
                }
            }

            string output, error;
            Assert.Equal(3, Run(out output, out error, file));
            Assert.Contains("not installed (nisyscfg", error);
            // After the failed import, no folder matching the file name plus an underscore remains
            // in the temp path.
            Assert.Empty(Directory.GetDirectories(Path.GetTempPath(), "rig.nihwcfg_*"));
        }

        [Fact]
        public void AFileOfAnotherKindIsRefused()
        {
            string other = Path.Combine(_directory, "other.xml");
            File.WriteAllText(other, "<Project />");
            string garbage = Path.Combine(_directory, "garbage.nihwcfg");
            File.WriteAllText(garbage, "not xml");

            string output, error;
            // The other file is valid XML with a different root and gets the specific refusal. The
            // garbage file is not XML; it also exits with 3, but only the message prefix is
            // checked.
            Assert.Equal(3, Run(out output, out error, other));
            Assert.Contains("failed: The file is not a hardware configuration file.", error);
            Assert.Equal(3, Run(out output, out error, garbage));
            Assert.Contains("failed: ", error);
        }

        [Fact]
        public void BadArgumentsAndAMissingFileEachExitWithTheirOwnCode()
        {
            string output, error;
            // Running with no arguments prints the error and the usage text and exits with 1.
            Assert.Equal(1, Run(out output, out error));
            Assert.Equal("No hardware configuration file given." + Environment.NewLine +
                "Usage: NationalInstrumentsImportHardwar.exe <file.nihwcfg>" + Environment.NewLine, error);

            // Two plain arguments are refused as more than one file, while --verbose is reported
            // as an unknown option followed by the usage text.
            Assert.Equal(1, Run(out output, out error, "-mode", "merge"));
            Assert.StartsWith("Only one hardware configuration file", error);
            Assert.Equal(1, Run(out output, out error, "--verbose"));
            Assert.StartsWith("Unknown option: --verbose" + Environment.NewLine + "Usage: ", error);

            string missing = Path.Combine(_directory, "missing.nihwcfg");
            // A missing file gets its own exit code, 2, and nothing is written to standard output.
            Assert.Equal(2, Run(out output, out error, missing));
            Assert.Equal("Hardware configuration file not found: " + missing + Environment.NewLine, error);
            Assert.Equal(string.Empty, output);
        }

        /// <summary>Writes the document as DeployableConfigurationFileWriter does, each bag as the back end exports it.</summary>
        private string WriteConfiguration(string name, params PropertyBag[] bags)
        {
            // The Select overload that passes an index is used so each item gets a 1-based Index
            // attribute.
            var items = bags.Select((bag, i) =>
            {
                var element = bag.ToXElement();
                element.SetAttributeValue("Index", i + 1);
                return element;
            });
            string file = Path.Combine(_directory, name);
            new XElement("NISystemDesignerHardwareConfiguration", new XAttribute("Version", "1"),
                new XElement("CombinedItems", items)).Save(file);
            return file;
        }

        private static int Run(out string output, out string error, params string[] args)
        {
            // CodeBase is a URI; LocalPath turns it into the file path of the importer executable.
            var exe = new Uri(typeof(Program).Assembly.CodeBase).LocalPath;
            // Each argument is wrapped in double quotes so that paths containing spaces stay one
            // argument.
            string arguments = string.Join(" ", args.Select(a => "\"" + a + "\""));
            // Under Mono, the current runtime executable is launched with the importer's path as
            // its first argument.
            bool onMono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(
                onMono ? Process.GetCurrentProcess().MainModule.FileName : exe,
                onMono ? "\"" + exe + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(start))
            {
                // Standard error is read asynchronously while standard output is read to the end,
                // so neither pipe can fill up and block the child process.
                var errorRead = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd();
                // The wait is capped at 60000 ms; if the process is still running, the test fails
                // with this message instead of hanging.
                Assert.True(process.WaitForExit(60000), "the importer did not exit");
                error = errorRead.Result;
                return process.ExitCode;
            }
        }
    }
}
