using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay
{
    /// <summary>
    /// A parsed value display definition: the entries that pick a terminal's image from its value, in document order.
    /// </summary>
    public class ValueDisplayDefinition
    {
        private const string NamingSeparator = "_";
        private const string ImageExtension = ".png";

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueDisplayDefinition"/> class.
        /// </summary>
        /// <param name="definitionType">The type of the values the entries match.</param>
        /// <param name="definitionPath">The path of the definition (or, for a static image, of the image).</param>
        /// <param name="imageNameBase">The start of the entries' image names; null takes the definition's file name.</param>
        /// <param name="terminalName">The terminal whose value is matched; null or empty matches the block's value.</param>
        public ValueDisplayDefinition(DefinitionType definitionType, string definitionPath, string imageNameBase, string terminalName)
        {
            DefinitionType = definitionType;
            DefinitionPath = definitionPath;
            ImageNameBase = imageNameBase;
            TerminalName = terminalName;
            Entries = new List<ValueDisplayEntry>();
        }

        public DefinitionType DefinitionType { get; private set; }

        public string DefinitionPath { get; private set; }

        public string ImageNameBase { get; private set; }

        public string TerminalName { get; private set; }

        public IList<ValueDisplayEntry> Entries { get; private set; }

        /// <summary>
        /// Gets whether this definition or one of its entries' sub-definitions matches a named terminal's value.
        /// </summary>
        public bool ThisOrSubDefinitionSpecifiesTerminalName
        {
            get
            {
                return !string.IsNullOrEmpty(TerminalName)
                    || Entries.Any(entry => entry.SubDefinition != null && entry.SubDefinition.ThisOrSubDefinitionSpecifiesTerminalName);
            }
        }

        /// <summary>
        /// Returns the first entry, in document order, that matches the value, or null.
        /// </summary>
        public ValueDisplayEntry FindFirstEntryMatch(string value, bool wired)
        {
            return Entries.FirstOrDefault(entry => entry.Matches(value, wired));
        }

        /// <summary>
        /// Returns the path of an entry's image, beside the definition: the image name base, then "_" and the entry's
        /// suffix when it has one, then ".png" ("Motor.xml", suffix "On": "Motor_On.png"). A static entry's image is the
        /// definition path itself. Null when the definition has no path and no name base.
        /// </summary>
        public string GetImagePath(ValueDisplayEntry entry)
        {
            if (entry is ValueDisplayStatic)
            {
                return DefinitionPath;
            }

            string nameBase = ImageNameBase;
            if (nameBase == null && !string.IsNullOrEmpty(DefinitionPath))
            {
                nameBase = Path.GetFileNameWithoutExtension(DefinitionPath);
            }

            if (nameBase == null)
            {
                return null;
            }

            string imageName = nameBase + (string.IsNullOrEmpty(entry.ImageSuffix) ? string.Empty : NamingSeparator + entry.ImageSuffix) + ImageExtension;
            return string.IsNullOrEmpty(DefinitionPath) ? imageName : Path.Combine(Path.GetDirectoryName(DefinitionPath), imageName);
        }
    }
}
