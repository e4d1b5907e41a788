/*
 * Checks Visual Studio option storage in the registry, discovery of library description files,
 * XSLT file generation, friendly property names, and small argument and version helpers. Fixtures
 * that touch the registry or the disk create a uniquely named key or temporary folder in the
 * constructor and remove it in Dispose, which xUnit calls after each test, so test runs don't see
 * each other's data. Each test builds its input, makes one call and compares the result with fixed
 * expected values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using NationalInstruments.MeasurementStudio.ComponentModel;
using NationalInstruments.MeasurementStudio.IO;
using NationalInstruments.MeasurementStudio.Msl;
using NationalInstruments.MeasurementStudio.Tools.DotNET.Services;
using NationalInstruments.MeasurementStudio.VisualStudio.Shell;
using NationalInstruments.MeasurementStudio.Xml;
using Xunit;

namespace NationalInstruments.MeasurementStudio.Tests
{
    public class VsOptionTests : IDisposable
    {
        /// <summary>
        /// The key sits under the current user's hive with a fresh GUID in its path, so each test
        /// instance gets its own key.
        /// </summary>
        private readonly string _keyPath = @"Software\MStudioTests\" + Guid.NewGuid().ToString("N");
        private readonly RegistryKey _key;

        public VsOptionTests()
        {
            _key = Registry.CurrentUser.CreateSubKey(_keyPath);
        }

        public void Dispose()
        {
            // The handle is closed before DeleteSubKeyTree removes the key with all its subkeys.
            _key.Close();
            Registry.CurrentUser.DeleteSubKeyTree(_keyPath);
        }

        [Fact]
        public void AnOptionSavedToTheRegistryLoadsIntoAFreshOption()
        {
            // The arguments are name, category, description and default; the default of 4 is
            // overwritten with 8 before saving.
            var saved = new VsOption<int>("Tab Size", "Editor", "Spaces per tab.", 4);
            saved.Value = 8;
            saved.SaveToRegistryStorage(_key);

            var loaded = new VsOption<int>("Tab Size", "Editor", "Spaces per tab.", 4);
            loaded.LoadFromRegistryStorage(_key);

            Assert.Equal(8, loaded.Value);
            // The option is stored under a "Measurement Studio\<category>" subkey as a value named
            // after the option, and its content is the string "8" rather than a number.
            Assert.Equal("8", _key.OpenSubKey(@"Measurement Studio\Editor").GetValue("Tab Size"));
        }

        [Fact]
        public void WithNothingStoredTheDefaultStays()
        {
            // Saving another option creates the Editor subkey, so the first load finds the subkey
            // but no Wrap value, and the second finds no Debugger subkey; both options keep their
            // default of true.
            new VsOption<bool>("Other", "Editor", "Another option.", false).SaveToRegistryStorage(_key);
            var option = new VsOption<bool>("Wrap", "Editor", "Wraps lines.", true);
            var inOtherCategory = new VsOption<bool>("Wrap", "Debugger", "Wraps lines.", true);

            option.LoadFromRegistryStorage(_key);
            inOtherCategory.LoadFromRegistryStorage(_key);

            Assert.True(option.Value);
            Assert.True(inOtherCategory.Value);
        }

        [Fact]
        public void ThePropertyGridSeesTheOptionThroughItsDescriptor()
        {
            var option = new VsOption<int>("Tab Size", "Editor", "Spaces per tab.", 4);
            PropertyDescriptor descriptor = option.PropertyDescriptor;

            // The component argument is null here, and the value still reaches the option.
            descriptor.SetValue(null, 2);

            Assert.Equal(2, option.Value);
            Assert.Equal("Editor", descriptor.Category);
            Assert.Equal("Spaces per tab.", descriptor.Description);
            Assert.Equal(typeof(int), descriptor.PropertyType);
        }

        [Fact]
        public void AnOptionWithoutAValueIsShownAndSavedAsItsDeclaredType()
        {
            // With a null default, the property type comes from the type argument, and saving
            // writes an empty string.
            var option = new VsOption<string>("Header", "Editor", "Text put at the top of a file.", null);

            Assert.Equal(typeof(string), option.PropertyDescriptor.PropertyType);
            option.SaveToRegistryStorage(_key);

            Assert.Equal(string.Empty, _key.OpenSubKey(@"Measurement Studio\Editor").GetValue("Header"));
        }
    }

    public class MeasurementStudioLibraryTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "msl" + Guid.NewGuid().ToString("N"));

        public MeasurementStudioLibraryTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void ALibraryFileDescribesTheAssemblyBesideIt()
        {
            // The assembly is copied next to a .msl file of the same base name, and the .txt file
            // checks that other files are skipped.
            string library = typeof(ParameterCheck).Assembly.Location;
            File.Copy(library, Path.Combine(_folder, "Common.dll"));
            File.WriteAllText(Path.Combine(_folder, "Common.msl"),
                "<DotNETComponent><Visible>true</Visible><Title>Common</Title><Name>Common</Name>" +
                "<Namespaces><string>NationalInstruments.MeasurementStudio</string></Namespaces></DotNETComponent>");
            File.WriteAllText(Path.Combine(_folder, "notes.txt"), "not a library");

            // The folder is passed twice, yet Search returns the .msl path only once.
            var found = MStudioLibrary.Search(new[] { _folder, _folder });
            var component = Assert.Single(MStudioLibrary.Deserialize(found));

            Assert.Equal(Path.Combine(_folder, "Common.msl"), Assert.Single(found));
            Assert.True(component.Visible);
            Assert.Equal("Common", component.Title);
            Assert.Equal("NationalInstruments.MeasurementStudio", Assert.Single(component.Namespaces));
            // The assembly path is the .dll beside the .msl file with the same base name.
            Assert.Equal(Path.Combine(_folder, "Common.dll"), component.Assembly.Path);
            Assert.Equal(typeof(ParameterCheck).Assembly.GetName().Name, component.Assembly.Name);
            // The target framework is read from the assembly in a domain of its own.
            Assert.Equal(new Version(4, 8), component.Assembly.TargetFrameworkVersion);
        }

        [Fact]
        public void AComponentWhoseAssemblyCannotBeReadGetsNoFrameworkOfTheOneBefore()
        {
            var readable = new DotNETComponent();
            readable.Assembly.Path = typeof(ParameterCheck).Assembly.Location;
            var unreadable = new DotNETComponent();
            unreadable.Assembly.Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dll");

            // ProcessAssemblyMetadata is not public, so the test finds it by reflection as a
            // static method taking IList<DotNETComponent>.
            typeof(DotNETComponent).Assembly.GetType("NationalInstruments.MeasurementStudio.Msl.AssemblyMetadataResolver")
                .GetMethod("ProcessAssemblyMetadata", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IList<DotNETComponent>) }, null)
                .Invoke(null, new object[] { new List<DotNETComponent> { readable, unreadable } });

            Assert.Equal(new Version(4, 8), readable.Assembly.TargetFrameworkVersion);
            // A missing file leaves its component's version null and does not stop the readable
            // component before it from getting 4.8.
            Assert.Null(unreadable.Assembly.TargetFrameworkVersion);
        }
    }

    public class XslProcessorTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "xsl" + Guid.NewGuid().ToString("N"));

        public XslProcessorTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void TheTemplateTurnsTheDataIntoTheOutputFile()
        {
            string data = Path.Combine(_folder, "data.xml");
            string template = Path.Combine(_folder, "template.xsl");
            string output = Path.Combine(_folder, "out.xml");
            File.WriteAllText(data, "<task name=\"Acquire\"/>");
            // The stylesheet matches the root task element and writes its name attribute and the
            // language parameter into a class element.
            File.WriteAllText(template,
                "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">" +
                "<xsl:param name=\"language\"/>" +
                "<xsl:template match=\"/task\"><class name=\"{@name}\" language=\"{$language}\"/></xsl:template>" +
                "</xsl:stylesheet>");
            var processor = new XslProcessor();
            // Parameters are added before the transform and reach the stylesheet by name.
            processor.AddParam("language", "C#");

            processor.GenerateFileFromTemplate(data, template, output);

            // The serialized output has a space before the self-closing slash, so the expected
            // text includes it.
            Assert.Contains("<class name=\"Acquire\" language=\"C#\" />", File.ReadAllText(output));
            // An output file is never overwritten.
            Assert.Throws<FileFoundException>(() => processor.GenerateFileFromTemplate(data, template, output));
            // A missing data file throws FileNotFoundException; a new output name is used so that
            // the existing-output check does not fire first.
            Assert.Throws<FileNotFoundException>(() => processor.GenerateFileFromTemplate(Path.Combine(_folder, "none.xml"), template, output + "2"));
        }
    }

    public class FriendlyNameTests
    {
        /// <summary>
        /// The attribute on WrapLines names this property and this class, and the test expects its
        /// text as the display name.
        /// </summary>
        internal static string WrapLinesName
        {
            get { return "Wrap long lines"; }
        }

        public class Options
        {
            [LocalizableFriendlyPropertyName("WrapLinesName", typeof(FriendlyNameTests))]
            public bool WrapLines { get; set; }

            [FriendlyPropertyName("Tab size")]
            public int TabSize { get; set; }

            public int IndentSize { get; set; }
        }

        private static string DisplayName(string property)
        {
            // Wraps the plain property descriptor; DisplayName gives the friendly name when an
            // attribute sets one, and the property name otherwise.
            return new FriendlyPropertyNameDescriptor(TypeDescriptor.GetProperties(typeof(Options))[property]).DisplayName;
        }

        [Fact]
        public void ThePropertyGridShowsTheFriendlyName()
        {
            Assert.Equal("Wrap long lines", DisplayName("WrapLines"));
            Assert.Equal("Tab size", DisplayName("TabSize"));
            Assert.Equal("IndentSize", DisplayName("IndentSize"));
        }
    }

    public class RulesTests
    {
        [Fact]
        public void RangesIncludeTheirBoundsAndEmptyValuesAreRefused()
        {
            // Bounds are inclusive, so 5 in the range 0 to 5 passes and 6 fails.
            ParameterCheck.ValidateRange(5, 0, 5, "value");
            Assert.Throws<ArgumentOutOfRangeException>(() => ParameterCheck.ValidateRange(6, 0, 5, "value"));
            Assert.Throws<ArgumentNullException>(() => ParameterCheck.ValidateNotEmpty((string)null, "name"));
            var empty = Assert.Throws<ArgumentException>(() => ParameterCheck.ValidateNotEmpty(string.Empty, "name"));
            // The message is the parameter name followed by " is empty.".
            Assert.Equal("name is empty.", empty.Message);
            // ValidateNotEmpty also has a Guid form, which refuses Guid.Empty.
            Assert.Throws<ArgumentException>(() => ParameterCheck.ValidateNotEmpty(Guid.Empty, "id"));
            Assert.Throws<ArgumentOutOfRangeException>(() => ParameterCheck.ValidateNotZero(0, "count"));
        }

        [Fact]
        public void FrameworkVersionsAreReadFromNamesAndCodes()
        {
            // A target framework name string and an integer code both give a Version.
            Assert.Equal(new Version(4, 5), VersionHelper.GetFrameworkVersion(".NETFramework,Version=v4.5"));
            Assert.Equal(new Version(4, 5), VersionHelper.GetFrameworkVersion(0x40005));
            Assert.Equal(new Version(4, 6, 1), VersionHelper.GetFrameworkVersion(0x40106));
        }

        [Fact]
        public void AnAssemblyFileBuildsItsFullName()
        {
            // An empty culture comes out as neutral, and the public key token appears in lower
            // case in the full name.
            var file = new AssemblyFile("NationalInstruments.Common", "15.0.40.49152", string.Empty, "DC6AD606294FC298");

            Assert.Equal("NationalInstruments.Common, Version=15.0.40.49152, Culture=neutral, PublicKeyToken=dc6ad606294fc298", file.FullName);
        }
    }
}
