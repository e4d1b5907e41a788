using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Writes elements as a merge script: the XML text of the elements (as <see cref="UniversalGenerator"/> writes them,
    /// with the builder's options) inside a MergeScript element, the form pasted or dropped content is merged from.
    /// </summary>
    public class MergeScriptBuilder
    {
        private const string MergeScriptElementName = "MergeScript";
        private readonly List<MergeElementInfo> _elements = new List<MergeElementInfo>();

        /// <summary>
        /// Creates a builder.
        /// </summary>
        /// <param name="host">The composition host of the elements.</param>
        public MergeScriptBuilder(ICompositionHost host)
        {
            Host = host;
        }

        /// <summary>Gets the composition host of the elements.</summary>
        public ICompositionHost Host { get; }

        /// <summary>Gets the options the elements are written with; services attached to them tell the elements how.</summary>
        public ElementGenerationOptions Options { get; } = new ElementGenerationOptions(GenerationReason.MergeScript);

        /// <summary>
        /// Adds an element to the script, after those added before.
        /// </summary>
        /// <param name="info">The element.</param>
        public void AddElement(MergeElementInfo info)
        {
            _elements.Add(info);
        }

        /// <summary>
        /// Gets the merge script.
        /// </summary>
        /// <returns>The XML text of the script.</returns>
        public override string ToString()
        {
            var generator = new UniversalGenerator(Options);
            var root = new XElement(XName.Get(MergeScriptElementName, Constants.Namespace));
            foreach (var info in _elements)
            {
                root.Add(generator.Generate(info.Element, null));
            }
            return root.ToString(SaveOptions.DisableFormatting);
        }
    }
}
