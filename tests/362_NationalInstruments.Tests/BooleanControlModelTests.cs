/*
 * Builds radio button models in a source file from a test definition and changes their properties
 * inside transactions. It then checks them after a save-and-parse round trip through a memory
 * stream, and again after undo. The composition host is built from a fixed catalog for each test
 * instance and disposed after each test.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.RuntimeSerialization;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Design.Tests
{
    // A boolean control's model (the radio button): its value, click mode, on brush and content saved and read back, its
    // momentary action kept out of the file (a radio button's file holds only false); its
    // direction rule on IsReadOnly; its content set as a value and cleared by null.
    public sealed class BooleanControlModelTests : System.IDisposable
    {
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(ControlsTestDefinition), typeof(LVRadioButtonModel),
            typeof(TagValueConverterImports), typeof(SingleConverter), typeof(StringConverter)));

        public void Dispose()
        {
            _host.Dispose();
        }

        /// <summary>
        /// Creates a new source file on a ControlsTestDefinition and adds a new radio button in its
        /// own top-level transaction; the file is returned through out so the caller can run later
        /// transactions and save it.
        /// </summary>
        private LVRadioButtonModel AddRadioButton(out SourceFile file)
        {
            var definition = new ControlsTestDefinition();
            var created = SourceFile.Create(_host, definition);
            file = created;
            var control = LVRadioButtonModel.Create(ElementCreateInfo.ForNew);
            created.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(control));
            return control;
        }

        [Fact]
        public void ARadioButtonsPropertiesAreSavedAndReadBack()
        {
            var control = AddRadioButton(out var file);
            file.TransactionManager.TransactTopLevel("Set", TransactionPurpose.User, () =>
            {
                control.Value = true;
                control.ClickMode = ClickMode.Press;
                control.TrueBackground = new SMSolidColorBrush(new SMColor(255, 0, 128, 0));
                control.Content = "Label";
                control.IsMomentary = true;
            });
            // In memory the flag is true; the read-back check below expects false.
            Assert.True(control.IsMomentary);

            var stream = new MemoryStream();
            // The file is written to memory and the stream is rewound so the parser reads it from
            // the start.
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;
            var loaded = new SourceFile(_host, null);
            // Parsing runs with transaction recording disabled, so loading adds nothing to the
            // undo history.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(_host, stream, "Panel.test", true).ParseSourceFile(loaded, out _);
            }
            var read = loaded.MainDefinition.Components.OfType<LVRadioButtonModel>().Single();

            Assert.True(read.Value);
            Assert.Equal(ClickMode.Press, read.ClickMode);
            // The brush is a new instance, so it is compared by DeepEquals rather than by
            // reference.
            Assert.True(new SMSolidColorBrush(new SMColor(255, 0, 128, 0)).DeepEquals(read.TrueBackground));
            // Directionality was never set, so the read control has the default Input.
            Assert.Equal(Directionality.Input, read.Directionality);
            Assert.Equal("Label", read.Content);
            Assert.False(read.IsMomentary);
        }

        [Fact]
        public void AnOutputIsReadOnlyAndNullContentClearsTheProperty()
        {
            var control = AddRadioButton(out var file);
            file.TransactionManager.TransactTopLevel("Output", TransactionPurpose.User, () =>
            {
                // Switching to Output makes the control read-only.
                control.Directionality = Directionality.Output;
                control.Content = "Label";
            });
            Assert.True(control.IsReadOnly);
            Assert.Equal("Label", control.Content);

            file.TransactionManager.TransactTopLevel("Clear", TransactionPurpose.User, () => control.Content = null);
            // Setting null removes the property's expression altogether instead of storing a null
            // value.
            Assert.Null(control.GetPropertyExpression(BooleanControlModel.ContentSymbol));

            // The first undo reverses the clear and brings the content back; the second reverses
            // the Output transaction, restoring Input and writability.
            file.TransactionManager.Undo();
            Assert.Equal("Label", control.Content);
            file.TransactionManager.Undo();
            Assert.False(control.IsReadOnly);
            Assert.Equal(Directionality.Input, control.Directionality);
        }
    }
}
