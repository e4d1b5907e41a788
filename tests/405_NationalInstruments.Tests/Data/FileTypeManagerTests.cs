/*
 * Builds a FileTypeManager from two lazily created exports whose metadata gives a name, a model
 * definition type and a file extension. The tests look file types up by envoy, by file path and by
 * model definition type. They also read a data depot item's document type through a
 * DocumentManager that binds a document for an envoy.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// The file-type manager: the exported document and file types found by model definition type and by file
    /// extension, as a data depot item's document type is read through its document's manager.
    /// </summary>
    public class FileTypeManagerTests
    {
        /// <summary>
        /// Pairs a value with the three metadata entries (Name, ModelDefinitionType, FileExtension)
        /// that the manager reads back as a file type's name, type and extension.
        /// </summary>
        private static Lazy<object, IDictionary<string, object>> Export(object value, string name, string modelDefinitionType, string extension)
        {
            var metadata = new Dictionary<string, object> { { "Name", name }, { "ModelDefinitionType", modelDefinitionType }, { "FileExtension", extension } };
            return new Lazy<object, IDictionary<string, object>>(() => value, metadata);
        }

        /// <summary>
        /// The first export's value is always a plain object; the caller supplies the value of the
        /// second export.
        /// </summary>
        private static FileTypeManager CreateManager(object tdmsType)
        {
            return new FileTypeManager(new[]
            {
                Export(new object(), "Multi Mode Editor", "NationalInstruments.SourceModel.ModesPaletteDocumentType", ".gmme"),
                Export(tdmsType, "TDMS File", "{http://www.ni.com/PlatformFramework}TdmsFile", ".tdms"),
            });
        }

        [Fact]
        public void ADocumentsTypeIsTheModelDefinitionTypeOfItsEnvoysFileType()
        {
            var manager = new DocumentManager { FileTypeManager = CreateManager(new object()) };
            var envoy = new EmbeddedDefinitionReference { ModelDefinitionType = "{http://www.ni.com/PlatformFramework}TdmsFile" };

            // Binding a document for the envoy yields an item whose document type equals the
            // envoy's ModelDefinitionType.
            Assert.Equal((BindingKeyword)"{http://www.ni.com/PlatformFramework}TdmsFile", DataDepotMetadata.GetDocumentType(manager.BindDocument(envoy)));
            Assert.Equal("TDMS File", manager.FileTypeManager.GetFileTypeInfo(envoy).Name);
            Assert.Equal(".tdms", manager.FileTypeManager.GetFileTypeInfo(envoy).FileExtension);
        }

        [Fact]
        public void AFileTypeIsFoundByItsExtensionAndAnUnknownOneIsEmptyOrNull()
        {
            var manager = CreateManager(new object());

            // The extension is matched without regard to case: Modes.GMME finds the ".gmme" type.
            Assert.Equal((BindingKeyword)"NationalInstruments.SourceModel.ModesPaletteDocumentType", manager.GetModelDefinitionTypeForFile("/projects/Modes.GMME"));
            // An unknown extension gives an empty keyword, not null.
            Assert.True(manager.GetModelDefinitionTypeForFile("/projects/readme.txt").IsEmpty());
            Assert.Null(manager.GetFileTypeInfo((BindingKeyword)"Unknown"));
            // An unknown type and an envoy without a model definition type both give null.
            Assert.Null(manager.GetFileTypeInfo(new EmbeddedDefinitionReference()));
            // GetFileType returns null for this registered type, whose export value is a plain
            // object.
            Assert.Null(manager.GetFileType((BindingKeyword)"NationalInstruments.SourceModel.ModesPaletteDocumentType"));
        }
    }
}
