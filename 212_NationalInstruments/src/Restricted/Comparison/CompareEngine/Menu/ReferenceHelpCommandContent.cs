using System.ComponentModel.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Menu
{
    /// <summary>
    /// Exports the Reference Help command to the studio
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    public class ReferenceHelpCommandContent : PushCommandContent
    {
        /// <summary>
        /// The unique export identifier for this command content's metadata.
        /// </summary>
        public const string ExportIdentifierKey = "{D7A70148-9A7C-414D-9D72-3E0717418393}";

        /// <inheritdoc />
        public override void CreateApplicationContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            // Adds the shared help command from HelpCommonHelpers rather than a new instance. The
            // ExportIdentifier metadata lets this export be found by its key.
            context.Add(HelpCommonHelpers.ReferenceHelpMenuCommand);
        }
    }
}
