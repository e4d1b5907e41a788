using System;
using System.Globalization;
using System.IO;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay;
using NationalInstruments.X3.X3VI.Design.View.DeviceManager;
using Xunit;

namespace NationalInstruments.X3.X3VI.Design.Tests
{
    /// <summary>
    /// A block terminal's image follows its value: the editor's cache hands the views the definition parser, the
    /// definition read through the launcher client gives the entries, and the first entry that matches names the image.
    /// </summary>
    public sealed class ValueDisplayTests : IDisposable
    {
        private readonly EditorHost _host = new EditorHost();

        public void Dispose()
        {
            _host.Dispose();
        }

        private DefinitionParser Parser
        {
            get { return _host.Cache.ValueDisplayDefinitionParser; }
        }

        private static string Definition(string type, string entries, string attributes = "")
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<ValueDisplay>\r\n  <!-- a comment -->\r\n  <Definition Type=\"" + type + "\"" + attributes + ">\r\n"
                + entries + "\r\n  </Definition>\r\n</ValueDisplay>";
        }

        private string ImageFor(ValueDisplayDefinition definition, string value, bool wired = false)
        {
            var entry = definition.FindFirstEntryMatch(value, wired);
            return entry == null ? null : definition.GetImagePath(entry);
        }

        private string File(string name)
        {
            return Path.Combine(_host.Files, name);
        }

        [Fact]
        public void TheEditorsCacheParsesADefinitionWhoseFirstMatchingEntryNamesTheImage()
        {
            Assert.Same(_host.Client, _host.Cache.Client);
            string path = _host.Write("Motor.xml", Definition("Integer",
                "<Wired ImageSuffix=\"Wired\" /><Point Value=\"1\" ImageSuffix=\"One\" Name=\"PortOne\" /><Point Value=\"2\" ImageSuffix=\"Two\" />"
                + "<Range Start=\"3\" End=\"10\" ImageSuffix=\"Many\" /><Default ImageSuffix=\"Other\" />"));

            var definition = Parser.ParseValueDisplayDefinition(path);

            Assert.Equal(5, definition.Entries.Count);
            Assert.Equal(File("Motor_One.png"), ImageFor(definition, "1"));
            Assert.Equal(File("Motor_Two.png"), ImageFor(definition, "2"));
            Assert.Equal(File("Motor_Many.png"), ImageFor(definition, "7"));
            Assert.Equal(File("Motor_Other.png"), ImageFor(definition, "11"));
            // The wired entry comes first in the file, so a wired terminal shows it whatever its value.
            Assert.Equal(File("Motor_Wired.png"), ImageFor(definition, "1", true));
            // A point's name is the editor's text of its key in the definition's table; without a key, its value.
            Assert.Equal("Port 1", ((ValueDisplayPoint)definition.Entries[1]).DisplayName);
            Assert.Equal("2", ((ValueDisplayPoint)definition.Entries[2]).DisplayName);
            Assert.False(definition.ThisOrSubDefinitionSpecifiesTerminalName);
        }

        [Fact]
        public void RangesPointsAndTypesDecideTheMatch()
        {
            var light = Parser.ParseValueDisplayDefinition(_host.Write("Light.xml", Definition("Double",
                "<Range Start=\"0\" End=\"50\" EndInclusive=\"False\" ImageSuffix=\"Dim\" /><Range Start=\"50\" ImageSuffix=\"Bright\" />"
                + "<Point Value=\"-1\" ImageSuffix=\"Off\" />", " ImageNameBase=\"Lamp\"")));
            // Bounds are inclusive unless marked otherwise, and an absent bound is open.
            Assert.Equal(File("Lamp_Dim.png"), ImageFor(light, "0"));
            Assert.Equal(File("Lamp_Dim.png"), ImageFor(light, "49.5"));
            Assert.Equal(File("Lamp_Bright.png"), ImageFor(light, "50"));
            Assert.Equal(File("Lamp_Bright.png"), ImageFor(light, "1e6"));
            Assert.Equal(File("Lamp_Off.png"), ImageFor(light, "-1"));
            Assert.Null(ImageFor(light, "-0.5"));
            Assert.Null(ImageFor(light, "bright"));

            var touch = Parser.ParseValueDisplayDefinition(_host.Write("Touch.xml", Definition("Boolean",
                "<Point Value=\"True\" ImageSuffix=\"Pressed\" IgnoreImageInAdorner=\"True\" /><Point Value=\"False\" ImageSuffix=\"Released\" />")));
            Assert.Equal(File("Touch_Pressed.png"), ImageFor(touch, "true"));
            Assert.Equal(File("Touch_Released.png"), ImageFor(touch, "False"));
            // Unnamed Boolean points show the localized True and False.
            var pressed = (ValueDisplayPointBoolean)touch.Entries[0];
            Assert.Equal(Blocks.BooleanTrue, pressed.DisplayName);
            Assert.Equal(Blocks.BooleanFalse, ((ValueDisplayPoint)touch.Entries[1]).DisplayName);
            Assert.True(pressed.IgnoreImageInAdorner);

            var colour = Parser.ParseValueDisplayDefinition(_host.Write("Colour.xml", Definition("String", "<Point Value=\"Red\" ImageSuffix=\"Red\" />")));
            Assert.Equal(File("Colour_Red.png"), ImageFor(colour, "Red"));
            Assert.Null(ImageFor(colour, "red"));
        }

        [Fact]
        public void ASubDefinitionMatchesItsNamedTerminalUnderTheTopLevelImageBase()
        {
            var gear = Parser.ParseValueDisplayDefinition(_host.Write("Gear.xml", Definition("Integer",
                "<Point Value=\"1\" ImageSuffix=\"One\"><Definition Type=\"String\" TerminalName=\"Mode\" ImageNameBase=\"Other\">"
                + "<Point Value=\"A\" ImageSuffix=\"A\" /></Definition></Point><Default ImageSuffix=\"Idle\" />")));

            Assert.True(gear.ThisOrSubDefinitionSpecifiesTerminalName);
            var sub = gear.FindFirstEntryMatch("1", false).SubDefinition;
            Assert.Equal("Mode", sub.TerminalName);
            // Only a top-level definition names the image base; the sub-definition's own is ignored.
            Assert.Equal(File("Gear_A.png"), ImageFor(sub, "A"));
            // The entries after the sub-definition are still read.
            Assert.Equal(File("Gear_Idle.png"), ImageFor(gear, "2"));
        }

        [Fact]
        public void AnEmptySubDefinitionOrAnUnknownElementEndsNoEntryEarly()
        {
            var gear = Parser.ParseValueDisplayDefinition(_host.Write("Gear.xml", Definition("Integer",
                "<Point Value=\"1\" ImageSuffix=\"One\"><Definition Type=\"String\" /></Point>"
                + "<Note><Point Value=\"2\" ImageSuffix=\"Two\" /></Note><Default ImageSuffix=\"Idle\" />")));

            // The unknown element is passed over with its content, and the entries after both are read.
            Assert.Equal(2, gear.Entries.Count);
            Assert.Equal(File("Gear_Idle.png"), ImageFor(gear, "2"));
        }

        [Fact]
        public void ADefinitionThatCannotBeReadFallsBackToAStaticImage()
        {
            // No definition: any value matches, and there is no image.
            var none = Parser.ParseValueDisplayDefinition(null);
            Assert.Null(ImageFor(none, "1"));
            Assert.Single(none.Entries);

            // A picture instead of a definition is the image itself.
            Assert.Equal("Pictures/Motor.png", ImageFor(Parser.ParseValueDisplayDefinition("Pictures/Motor.png"), "1"));

            // An unknown type, a point that is no value of the type, or a missing file: the definition's own picture.
            foreach (var broken in new[]
            {
                _host.Write("Bad.xml", Definition("Float", "<Point Value=\"1\" ImageSuffix=\"One\" />")),
                _host.Write("Bad.xml", Definition("Integer", "<Point Value=\"one\" ImageSuffix=\"One\" />")),
                File("Missing.xml"),
            })
            {
                var fallback = Parser.ParseValueDisplayDefinition(broken);
                Assert.Equal(DefinitionType.Static, fallback.DefinitionType);
                Assert.Equal(Path.ChangeExtension(broken, ".png"), ImageFor(fallback, "1"));
            }

            // A configuration takes points and the wired state only; with a range it matches nothing.
            string configuration = _host.Write("Port.xml", Definition("Integer", "<Wired /><Point Value=\"1\" ImageSuffix=\"One\" />"));
            Assert.Equal(File("Port_One.png"), ImageFor(Parser.ParseConfigurationDefinition(configuration), "1"));
            var refused = Parser.ParseConfigurationDefinition(_host.Write("Port.xml", Definition("Integer", "<Range Start=\"1\" ImageSuffix=\"Many\" />")));
            Assert.Empty(refused.Entries);
            Assert.Null(refused.FindFirstEntryMatch("1", false));
        }

        [Fact]
        public void ThePortViewShowsEachPortConnectedOrDisconnected()
        {
            var converter = new BooleanToPortViewImageSourceConverter();
            Assert.Equal("/NationalInstruments.X3.X3VI.Design;component/View/DeviceManager/Resources/HWPage_A_Connected.png",
                converter.Convert(true, typeof(string), "A", CultureInfo.InvariantCulture));
            Assert.Equal("/NationalInstruments.X3.X3VI.Design;component/View/DeviceManager/Resources/HWPage_4_Disconnected.png",
                converter.Convert(false, typeof(string), "4", CultureInfo.InvariantCulture));
            Assert.Throws<NotImplementedException>(() => converter.ConvertBack(null, typeof(bool), "A", CultureInfo.InvariantCulture));
        }
    }
}
