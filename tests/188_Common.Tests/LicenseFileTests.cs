/*
 * Checks how the license-file updater judges and writes the project's licenses.licx, using a
 * generated library whose Meter type is licensed. Gauges builds that library, loads it as a
 * component and hands back the exact line the file must hold for it. The first test writes
 * variants of that line and asks IsOutOfDate and IsInFile; the second calls Update first against a
 * read-only file and then with no file present. Each test gets its own Libraries and Ide, and
 * Dispose releases both.
 */
using System;
using System.IO;
using EnvDTE;
using NationalInstruments.VSDesigner.ErrorHandling;
using VSLangProj;
using Xunit;

namespace NationalInstruments.DotNET.Common.Tests
{
    public class LicenseFileTests : IDisposable
    {
        private readonly Libraries _libraries = new Libraries();
        private readonly Ide _ide = new Ide(PrjKind.prjKindCSharpProject);

        public void Dispose()
        {
            _libraries.Dispose();
            _ide.Dispose();
        }

        private string LicenseFile
        {
            get { return Path.Combine(_ide.Directory, "licenses.licx"); }
        }

        /// <summary>
        /// The expected line is the type's full name, a comma and a space, then the assembly's full
        /// display name, so it carries the built assembly's version; the version-mismatch check
        /// below relies on that version being 0.0.0.0.
        /// </summary>
        private DotNETComponentList Gauges(out string line)
        {
            string assembly = _libraries.Add("Gauges", "Gauges", licensedTypes: new[] { "Meter" });
            DotNETComponent gauges = DotNETComponentLoader.LoadComponent(assembly);
            line = _libraries.Id + ".Gauges.Meter, " + System.Reflection.AssemblyName.GetAssemblyName(assembly).FullName;
            return new DotNETComponentList(gauges);
        }

        [Fact]
        public void ALicenseFileIsOutOfDateUnlessItHoldsEachLicensedTypeOnceAtItsVersion()
        {
            string line;
            DotNETComponentList gauges = Gauges(out line);
            var updater = new DotNETLicxUpdater(_ide.Project.Object);

            Assert.True(updater.IsOutOfDate(gauges));
            // A list with nothing licensed is not out of date, even while the project has no
            // license file at all.
            Assert.False(updater.IsOutOfDate(new DotNETComponentList()));

            File.WriteAllLines(LicenseFile, new[] { "# licenses", line });
            Assert.False(updater.IsOutOfDate(gauges));
            // A library without licensed types counts as current although no line names it, and
            // IsInFile reports it absent.
            Assert.False(updater.IsOutOfDate(new DotNETComponentList(DotNETComponentLoader.LoadComponent(_libraries.Add("Plain", "Plain")))));
            Assert.True(updater.IsInFile(_libraries.Id + ".Gauges"));
            Assert.False(updater.IsInFile(_libraries.Id + ".Plain"));

            File.WriteAllLines(LicenseFile, new[] { line.Replace("Version=0.0.0.0", "Version=1.0.0.0") });
            Assert.True(updater.IsOutOfDate(gauges));

            // The correct line written twice also counts as out of date.
            File.WriteAllLines(LicenseFile, new[] { line, line });
            Assert.True(updater.IsOutOfDate(gauges));
        }

        [Fact]
        public void AddingALicensedLibraryMakesTheProjectsLicenseFileUnlessItIsReadOnlyAndStopsAtTheMissingStringTable()
        {
            string line;
            DotNETComponentList gauges = Gauges(out line);
            gauges[0].Selected = true;
            var updater = new DotNETLicxUpdater(_ide.Project.Object);

            // A read-only license file is left as it is.
            File.WriteAllText(LicenseFile, "# kept");
            File.SetAttributes(LicenseFile, FileAttributes.ReadOnly);
            updater.Update(gauges);
            Assert.Equal("# kept", File.ReadAllText(LicenseFile));
            Assert.Empty(_ide.ProjectFiles);
            // The read-only flag is cleared first because File.Delete throws on a read-only file.
            File.SetAttributes(LicenseFile, FileAttributes.Normal);
            File.Delete(LicenseFile);

            // The comment lines around the vendor's licenses come from a string table whose names are hidden and whose
            // text is not in the tree: the update reports the undefined resource.
            Assert.Throws<MStudioException>(() => updater.Update(gauges));

            // Even though Update throws, it has by then created an empty license file and added it
            // to the project.
            Assert.Equal(string.Empty, File.ReadAllText(LicenseFile));
            Assert.Equal(new[] { LicenseFile }, _ide.ProjectFiles);
        }
    }
}
