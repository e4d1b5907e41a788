/*
 * Registers the MATLAB document type with the shell through export attributes. The attributes bind
 * MatlabDocument to the MATLAB model definition type and namespace, use ".mli" as the file
 * extension, and supply icons, an export identifier and internal code readiness. For each opened
 * envoy, the override creates the document through the composition host.
 */
using NationalInstruments.Composition;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.Design
{
    [ExportDocumentAndFileType(typeof(MatlabDocument), SourceModel.MatlabDefinition.ModelDefinitionTypeLocalName, typeof(MatlabDocument),
        SourceModel.MatlabNamespaceSchema.ParsableNamespaceName, null, false, ".mli", "{1}", 0.89,
        @"Resources/gmath.ico", true, false, true,
        "openDocument {0}", @"Resources/MathLibrary_16x16.png", @"Resources/MathLibrary_32x32.png", "", IsUserAddable = true, IncludeDisplayNameInText = true,
        Image16x16URI = @"Resources/MathLibrary_16x16.png", Image32x32URI = @"Resources/MathLibrary_32x32.png", CodeReadiness = CodeReadiness.Internal)]
    [PartMetadata(ShellComponentCreatorMetadataNames.ExportIdentifier, "{2810E37E-5BF0-4C80-BE78-18503385BB98}")]
    [PartMetadata(ShellComponentCreatorMetadataNames.CodeReadiness, CodeReadiness.Internal)]
    public class MatlabDocumentType : SharedLibraryDocumentType
    {
        /// <summary>
        /// The envoy argument is ignored, so every document is created the same way, through
        /// Host.CreateInstance rather than by direct construction.
        /// </summary>
        protected override Document CreateDocumentCore(NationalInstruments.SourceModel.Envoys.Envoy envoy) =>
           Host.CreateInstance<MatlabDocument>();
    }
}
