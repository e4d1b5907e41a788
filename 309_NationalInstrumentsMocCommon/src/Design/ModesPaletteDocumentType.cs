/*
 * Declares the modes palette document type through export attributes, with the ".gmme" extension
 * and a feature toggle that replaces its "UserCreatable" export value. Each way of creating an
 * envoy (new, from a stream, from a file) adds the "Modes" binding keyword to createInfo before
 * the base call, so every such envoy is bound the same way. Only a new envoy also gets its palette
 * definition set up, in one semantic transaction that sets the keywords, adds a modes content
 * category and sets the base name "Diagram".
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Class which represents the modes palette document type.
    /// </summary>
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [ExportDocumentAndFileType(
        typeof(ModesPaletteDocument),
        "ModesPaletteDocumentType",
        typeof(ModesPaletteDocument),
        "http://www.ni.com/MocCommon",
        null,
        false,
        FileExtension,
        "{1}",
        0.5,
        "Icons\\NationalInstruments.ModesPalette.ico",
        true,
        true,
        "openDocument {0}",
        "pack://application:,,,/NationalInstruments.MocCommon;component/Resources/ModesDocument_16x16.png",
        "pack://application:,,,/NationalInstruments.MocCommon;component/Resources/ModesDocument_40x40.png",
        defaultPath: "",
        addableToProject: false,
        userAddableState: UserAddableState.AddUserAddable,
        isAddableInEmptyProject:true,
        isOpenable:false,
        opensAs16X16Icon: "pack://application:,,,/NationalInstruments.MocCommon;component/Resources/ModesDocument_16x16.png",
        codeTemplateName: "",
        hasEditor:false,
        hasFileExtensionAssociation: true,
        exemptedDevelopmentStates: CodeReadiness.Release,
        codeExplorerPathFormat:null,
        headerIconState:CodeReadiness.Release,
        requiresLayoutRight: true,
        isLegacy: false)]
    [FeatureToggleReplacesExportValue("NI.MocCommon.FeatureToggles.CreatingModesAndOverloads", "UserCreatable", true)]
    public class ModesPaletteDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// The file extension for the modes palette documents
        /// </summary>
        public const string FileExtension = ".gmme";
        /// <summary>
        /// A const key for read/write the modes palette document type export identifier, which used in MEF annotations.
        /// </summary>
        public const string ExportIdentifierKey = "{0EFE8B90-3A50-45CF-8DEE-39EE09B88C25}";

        /// <summary>
        /// The model definition type of the modes palette document.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionType = new BindingKeyword("ModesPaletteDocumentType", "http://www.ni.com/MocCommon");

        /// <inheritdoc />
        public override Document CreateDocument(Envoy envoy)
        {
            // The document gets only the envoy's host and no other state.
            return new ModesPaletteDocument() { Host = envoy.Host };
        }

        /// <inheritdoc />
        protected override ILockedSourceFile AddNewEnvoyCore(Element parent, EnvoyCreateInfo createInfo)
        {
            // The keyword has to be in createInfo before the base call, because the base builds
            // the envoy from createInfo, and the palette service logs an error when "Modes" is
            // missing.
            createInfo.AddBindingKeyword((BindingKeyword)"Modes");
            ILockedSourceFile result = base.AddNewEnvoyCore(parent, createInfo);

            // The cast assumes the base made a PaletteDefinition as the reference definition; any
            // other type would throw InvalidCastException.
            var diagramPalette = (PaletteDefinition)result.Envoy.ReferenceDefinition;

            // Grouping the three edits in one transaction lets them commit together as a single
            // semantic change.
            using (var transaction =diagramPalette.TransactionManager.BeginTransaction("Initialize Modes Palette", TransactionPurpose.SemanticChange))
            {
                // This replaces any keywords already on the definition with just "Modes".
                diagramPalette.BindingKeywords= new[] { new BindingKeyword("Modes") };
                // The converter maps this category to a PaletteElementModeCategory that carries
                // the mode display name.
                diagramPalette.AddChild(ModesPaletteContentCategory.Create(ElementCreateInfo.ForNew));
                diagramPalette.PaletteBaseName = "Diagram";
                transaction.Commit();
            }

            return result;
        }

        /// <inheritdoc />
        protected override EnvoyAndLoadResult AddEnvoyForStreamCore(Element parent, EnvoyCreateInfo createInfo)
        {
            // Envoys loaded from a stream get the same keyword, but no default content, since
            // their content comes from the stream.
            createInfo.AddBindingKeyword((BindingKeyword)"Modes");
            return base.AddEnvoyForStreamCore(parent, createInfo);
        }

        /// <inheritdoc />
        protected override Envoy AddEnvoyForFileCore(Element parent, EnvoyCreateInfo createInfo)
        {
            // The file path follows the same rule as the stream path: the keyword is added and the
            // existing content is kept.
            createInfo.AddBindingKeyword((BindingKeyword)"Modes"); 
            return base.AddEnvoyForFileCore(parent, createInfo);
        }
    }
}
