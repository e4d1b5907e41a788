using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Writes a built member's context help (its description, its terminals' descriptions and its connector pane image) into
    /// the member's compile metadata, and reads it back when the built file's help resources are written. Written new
    /// (declared in no part): the member builder behavior writes these entries and the PE file builder reads them.
    /// </summary>
    internal static class ContextHelpMetadataUtilities
    {
        private const string DescriptionKey = "ContextHelp.Description";
        private const string TerminalDescriptionsKey = "ContextHelp.TerminalDescriptions";
        private const string ContextHelpImageKey = "ContextHelp.Image";

        /// <summary>Adds the member's description; an empty description adds nothing.</summary>
        public static void AddDescription(IDictionary<string, object> metadata, string description)
        {
            if (!string.IsNullOrEmpty(description))
            {
                metadata[DescriptionKey] = description;
            }
        }

        /// <summary>Adds the descriptions of the member's terminals, by terminal name.</summary>
        public static void AddTerminalDescriptions(IDictionary<string, object> metadata, IDictionary<string, string> terminalDescriptions)
        {
            metadata[TerminalDescriptionsKey] = terminalDescriptions;
        }

        /// <summary>Adds the image of the member's connector pane; a null image adds nothing.</summary>
        public static void AddContextHelpImage(IDictionary<string, object> metadata, PlatformImage image)
        {
            if (image != PlatformImage.NullImage)
            {
                metadata[ContextHelpImageKey] = image;
            }
        }

        /// <summary>Gets the member's description, if it has one.</summary>
        public static bool TryGetDescription(CompileMetadata metadata, out string description)
        {
            description = null;
            return metadata != null && metadata.TryGetValue(DescriptionKey, out description);
        }

        /// <summary>Gets the descriptions of the member's terminals, if it has them.</summary>
        public static bool TryGetTerminalDescriptions(CompileMetadata metadata, out IDictionary<string, string> terminalDescriptions)
        {
            terminalDescriptions = null;
            return metadata != null && metadata.TryGetValue(TerminalDescriptionsKey, out terminalDescriptions);
        }

        /// <summary>Gets the image of the member's connector pane, if it has one.</summary>
        public static bool TryGetContextHelpImage(CompileMetadata metadata, out PlatformImage image)
        {
            image = PlatformImage.NullImage;
            return metadata != null && metadata.TryGetValue(ContextHelpImageKey, out image);
        }
    }
}
