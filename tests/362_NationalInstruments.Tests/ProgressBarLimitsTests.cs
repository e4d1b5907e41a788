/*
 * Both tests add a linear progress bar inside a transaction. The first edits its limits only
 * through ProgressBarMinMaxPropertySymbolDataModel and reads the model after each write. The
 * second sets the minimum directly and round trips the file through UniversalGenerator and
 * SourceFileParser, then reads the bar back.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Design.Tests
{
    // A progress bar's limits: edited through the design layer's own property data model (a minimum at or above the
    // maximum, or a maximum at or below the minimum, is refused and the model keeps its value), and saved and read back.
    public sealed class ProgressBarLimitsTests : System.IDisposable
    {
        /// <summary>
        /// xUnit creates the class for each test, so each test has its own host, which Dispose
        /// releases.
        /// </summary>
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(ControlsTestDefinition), typeof(LVLinearProgressBarModel)));

        public void Dispose()
        {
            _host.Dispose();
        }

        [Fact]
        public void CrossedLimitsAreRefusedAndValidOnesTaken()
        {
            var definition = new ControlsTestDefinition();
            SourceFile.Create(_host, definition);
            var bar = LVLinearProgressBarModel.Create(ElementCreateInfo.ForNew);
            definition.TransactionManager.TransactTopLevel("Bar", TransactionPurpose.User, () => definition.AddComponent(bar));

            // The data model wraps a one-element selection and the Minimum symbol, and each write
            // to Value is expected to reach the bar.
            var minimum = new ProgressBarMinMaxPropertySymbolDataModel(new Element[] { bar }, LVProgressBarModel.MinimumSymbol);
            // The limits start at 0 to 100. A minimum of 150 is above the maximum and is refused.
            // A minimum of 100 equals the maximum and is refused too. A minimum of 20 is taken.
            minimum.Value = 150.0;
            Assert.Equal(0.0, bar.Minimum);
            minimum.Value = 100.0;
            Assert.Equal(0.0, bar.Minimum);
            minimum.Value = 20.0;
            Assert.Equal(20.0, bar.Minimum);

            var maximum = new ProgressBarMinMaxPropertySymbolDataModel(new Element[] { bar }, LVProgressBarModel.MaximumSymbol);
            // The minimum is now 20, so a maximum of 10 is refused and the bar keeps 100, while 50
            // is taken.
            maximum.Value = 10.0;
            Assert.Equal(100.0, bar.Maximum);
            maximum.Value = 50.0;
            Assert.Equal(50.0, bar.Maximum);
        }

        [Fact]
        public void ItsDefaultMaximumIsSavedAndReadBack()
        {
            var definition = new ControlsTestDefinition();
            var file = SourceFile.Create(_host, definition);
            var bar = LVLinearProgressBarModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Bar", TransactionPurpose.User, () =>
            {
                definition.AddComponent(bar);
                // Only the minimum is changed, so the maximum stays at its default of 100, and the
                // test expects that default to be written and read back as well.
                bar.Minimum = 10.0;
            });

            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;
            var loaded = new SourceFile(_host, null);
            // Recording is off while parsing, so the load adds no undoable transactions.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(_host, stream, "Panel.test", true).ParseSourceFile(loaded, out _);
            }

            var read = loaded.MainDefinition.Components.OfType<LVLinearProgressBarModel>().Single();
            Assert.Equal(10.0, read.Minimum);
            Assert.Equal(100.0, read.Maximum);
        }
    }
}
