using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Writes elements as a merge script: the XML text of the elements (as <see cref="UniversalGenerator"/> writes them,
    /// with the builder's options) inside a MergeScript element, the form pasted or dropped content is merged from.
    /// </summary>
    public partial class MergeScriptBuilder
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

        /// <summary>
        /// Creates a builder of a script for a kind of merge.
        /// </summary>
        /// <param name="host">The composition host of the elements.</param>
        /// <param name="scriptType">The kind of merge the script is for.</param>
        public MergeScriptBuilder(ICompositionHost host, MergeScriptType scriptType)
            : this(host)
        {
            ScriptType = scriptType;
        }

        /// <summary>
        /// Creates a builder of a script for a kind of merge whose cookies it may refer to weakly (a transient script
        /// does not keep them alive).
        /// </summary>
        /// <param name="host">The composition host of the elements.</param>
        /// <param name="scriptType">The kind of merge the script is for.</param>
        /// <param name="useWeakCookies">Whether the script refers to its cookies weakly.</param>
        public MergeScriptBuilder(ICompositionHost host, MergeScriptType scriptType, bool useWeakCookies)
            : this(host, scriptType)
        {
            UseWeakCookies = useWeakCookies;
        }

        /// <summary>Gets whether the script refers to its cookies weakly.</summary>
        public bool UseWeakCookies { get; }

        /// <summary>Gets the kind of merge the script is for.</summary>
        public MergeScriptType ScriptType { get; }

        /// <summary>Gets the composition host of the elements.</summary>
        public ICompositionHost Host { get; }

        /// <summary>Gets the options the elements are written with; services attached to them tell the elements how.</summary>
        public ElementGenerationOptions Options { get; } = new ElementGenerationOptions(GenerationReason.MergeScript);

        /// <summary>Gets the properties of the elements written otherwise (<see cref="PropertySubstitution"/>).</summary>
        public PropertyContext PropertyContext { get; } = new PropertyContext();

        /// <summary>
        /// Adds an element to the script, after those added before.
        /// </summary>
        /// <param name="info">The element.</param>
        public void AddElement(MergeElementInfo info)
        {
            AddElement(info, true);
        }

        // The elements that an added element or one of its descendants brings along (IMergeSource.GetItemsToAddToBuilder)
        // are written after it, unless they or an ancestor of theirs are in the script already; an element is written once.
        private void AddElement(MergeElementInfo info, bool isPrimary)
        {
            if (!isPrimary && _elements.Any(added => info.Element.GetSelfAndAncestors().Contains(added.Element))
                || _elements.Any(added => added.Element == info.Element))
            {
                return;
            }
            _elements.Add(info);
            if (!isPrimary)
            {
                _broughtAlongElements.Add(info);
            }
            var elements = new[] { info.Element }.Concat(info.Element.GetDescendantsBreadthFirst()).ToList();
            foreach (var element in elements)
            {
                element.AddFusedParameters(this);
            }
            foreach (var item in elements.SelectMany(element => element.GetItemsToAddToBuilder(isPrimary)).ToList())
            {
                AddElement(item, false);
            }
        }

        /// <summary>
        /// Gets the merge script with the parse tables of the files its elements come from.
        /// </summary>
        /// <returns>The script.</returns>
        public MergeScriptBuildResult CreateResult()
        {
            return CreateResult(true);
        }

        /// <summary>
        /// Gets the merge script with, when asked, the parse tables of the files its elements come from.
        /// </summary>
        /// <param name="includeParseTables">Whether the result carries the parse tables.</param>
        /// <returns>The script.</returns>
        public MergeScriptBuildResult CreateResult(bool includeParseTables)
        {
            var parseTables = includeParseTables
                ? _elements.Select(info => info.Element.GetFirstSelfAndAncestorOfType<SourceFileBase>())
                    .Where(file => file != null).Distinct().SelectMany(file => file.ParseTables).Distinct().ToList()
                : new List<IParseTable>();
            return new MergeScriptBuildResult(ToString(), parseTables);
        }

        /// <summary>
        /// Gets the merge script.
        /// </summary>
        /// <returns>The XML text of the script.</returns>
        public override string ToString()
        {
            var generator = new UniversalGenerator(Options);
            var root = new XElement(XName.Get(MergeScriptElementName, Constants.Namespace));
            foreach (var data in _mergeData)
            {
                root.SetAttributeValue(data.Key, data.Value);
            }
            root.SetAttributeValue(MergeIdsKey, string.Join(" ", _elements.Select(info => (info.Element as Content)?.Identifier.ToParsableString() ?? string.Empty)));
            root.SetAttributeValue(PrimaryItemsKey, string.Join(" ", _elements.Select(info => _broughtAlongElements.Contains(info) ? "0" : "1")));
            foreach (var info in _elements)
            {
                root.Add(generator.Generate(info.Element, PropertyContext));
            }
            root.Add(ItemElements);
            return root.ToString(SaveOptions.DisableFormatting);
        }
    }

    /// <summary>
    /// The kinds of merge a merge script is built for.
    /// </summary>
    public enum MergeScriptType
    {
        /// <summary>An ordinary merge.</summary>
        Ordinary,

        /// <summary>The primary content of a drop or paste.</summary>
        Primary,

        /// <summary>Copy and paste.</summary>
        CopyPaste,

        /// <summary>A swap of one element for another.</summary>
        Swap,

        /// <summary>A script added to a catalog (a palette).</summary>
        AddToCatalog,

        /// <summary>A script made for the moment and not kept.</summary>
        Transient,

        /// <summary>A script of the standard library.</summary>
        StandardLibraryScript
    }
}
