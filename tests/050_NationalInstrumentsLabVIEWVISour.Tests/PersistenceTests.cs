/*
 * Writes and reads VI-model definitions through a composition host. A front panel skin goes
 * through its generator and back through the current and obsolete parsers, and an execution
 * instance VI's setting is changed, rolled back and saved with its file. The constructor registers
 * the source file, the two definitions and their generators and parsers in a host over a fresh
 * temporary directory, and Dispose removes both. ParseSkin positions a reader on the root element
 * and hands it to a parser.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using Xunit;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Tests
{
    // The VI model's own definitions in a source file: their transactions and how they are written
    // and read back through the model's generators and parsers.
    public sealed class PersistenceTests : IDisposable
    {
        /// <summary>
        /// A new GUID gives each test instance its own directory.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "vimodel" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public PersistenceTests()
        {
            Directory.CreateDirectory(_directory);
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            // The ExecutionInstanceVI parser is found by full name in that type's assembly instead
            // of through typeof.
            _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser), typeof(ExecutionInstanceVI),
                typeof(ExecutionInstanceVIGenerator), typeof(FrontPanelSkin), typeof(FrontPanelSkinGenerator), typeof(FrontPanelSkinParser),
                typeof(ExecutionInstanceVI).Assembly.GetType("NationalInstruments.LabVIEW.VI.SourceModel.ExecutionInstanceVIParser")));
        }

        public void Dispose()
        {
            _host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        private static FrontPanelSkin ParseSkin(FrontPanelSkinParser parser, string xml)
        {
            // MoveToContent skips any declaration and whitespace, so the parser starts at the root
            // element.
            var reader = XmlReader.Create(new StringReader(xml));
            reader.MoveToContent();
            parser.Initialize(reader, new ModelParserOptions());
            return (FrontPanelSkin)parser.Parse().RootElement;
        }

        [Fact]
        public void AFrontPanelSkinIsWrittenWithItsNameAndReadBackUnderTheCurrentAndTheOldNamespace()
        {
            var generator = _host.CreateInstance<FrontPanelSkinGenerator>();
            var stream = new MemoryStream();
            generator.Initialize(stream, null);
            generator.Generate(new FrontPanelSkin("Modern"), null);
            // The bytes are copied into a fresh stream, so the generator's stream position does
            // not matter when the text is read.
            string xml = new StreamReader(new MemoryStream(stream.ToArray())).ReadToEnd();
            Assert.Contains("http://www.ni.com/FrontPanelSkin.xsd", xml);

            Assert.Equal("Modern", ParseSkin(_host.CreateInstance<FrontPanelSkinParser>(), xml).SkinName);
            // The obsolete parser reads a skin written under the old namespace.
            Assert.Equal("Classic", ParseSkin(_host.CreateInstance<ObsoleteFrontPanelSkinParser>(),
                "<FrontPanelSkin xmlns=\"http://tempuri.org/FrontPanelSkin.xsd\" Name=\"Classic\"/>").SkinName);
            // A root that is not a FrontPanelSkin parses to no root element, so the result is
            // null.
            Assert.Null(ParseSkin(_host.CreateInstance<FrontPanelSkinParser>(), "<Other Name=\"x\"/>"));
        }

        [Fact]
        public void AnExecutionInstanceVIsWindowSettingIsUndoneWithItsTransactionAndTheVIIsSavedUnderItsNamespace()
        {
            SourceFile file = _host.CreateInstance<SourceFile>();
            var vi = _host.CreateInstance<ExecutionInstanceVI>();
            // Building the file is a NonUser transaction, so the later rollback does not take it
            // back.
            using (var transaction = file.TransactionManager.BeginTransaction("build", TransactionPurpose.NonUser))
            {
                var ns = new Namespace { Name = new QualifiedName("Instances") };
                ns.Definitions.Add(vi);
                file.Namespaces.Add(ns);
                transaction.Commit();
            }
            // RecycleWindow starts true.
            Assert.True(vi.RecycleWindow);
            using (var transaction = file.TransactionManager.BeginTransaction("edit", TransactionPurpose.User))
            {
                vi.RecycleWindow = false;
                transaction.Commit();
            }
            Assert.True(file.TransactionManager.IsDirty);
            // The rollback takes back the user edit, which restores true.
            file.TransactionManager.RollbackLastCommittedUserTransaction();
            Assert.True(vi.RecycleWindow);

            // Save returns bytes, which are read as UTF-8 to find the VI's namespace.
            byte[] saved = file.Save();
            Assert.Contains("http://tempuri.org/ExecutionInstanceVI.xsd", Encoding.UTF8.GetString(saved));
        }
    }
}
