using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A table of the icons of call targets (qualified name -&gt; <see cref="Icon"/>), written beside the calls in a file or
    /// a merge script so that a loaded or pasted call shows its target's icon before the target is loaded. While a file or
    /// script is generated, the calls add their targets' icons to the table of that generation
    /// (<see cref="GetIconTableToGenerate"/>); a source file writes its table after its content, a merge script builder is
    /// handed it. When a file is read, the table read with it answers the icons (<see cref="GetIconTableCache"/>).
    /// Written new: declared in no part of this generation (206's export cache registers its parser factory "IconTable" of
    /// the platform framework namespace; 309's member functions and 351/381's merge script services call it).
    /// </summary>
    public class IconTable : Element
    {
        /// <summary>The XML name of an icon table.</summary>
        public const string ElementName = "IconTable";

        /// <summary>The targets of the icons, in the order of the icons written as the table's components.</summary>
        public static readonly PropertySymbol TargetsPropertySymbol = ExposeStaticProperty<IconTable>(
            "Targets", table => table.Targets.ToList(), (table, value) => table._parsedTargets = ((IEnumerable<QualifiedName>)value)?.ToList(), PropertySerializers.EnumerableQualifiedNameSerializer, null);

        private static readonly ConditionalWeakTable<ElementGenerationOptions, IconTable> _tablesToGenerate = new ConditionalWeakTable<ElementGenerationOptions, IconTable>();

        private readonly List<KeyValuePair<QualifiedName, Icon>> _iconsToGenerate = new List<KeyValuePair<QualifiedName, Icon>>();
        private List<QualifiedName> _parsedTargets;
        private OwnerComponentCollection _components;

        /// <summary>Initializes a new, empty table.</summary>
        public IconTable()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>Gets the icons read with the table (its owned components).</summary>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the targets the table holds icons of, in order.</summary>
        public IEnumerable<QualifiedName> Targets => _iconsToGenerate.Count > 0
            ? _iconsToGenerate.Select(pair => pair.Key)
            : (IEnumerable<QualifiedName>)_parsedTargets ?? Enumerable.Empty<QualifiedName>();

        /// <summary>Gets whether the table holds no icon.</summary>
        public bool IsEmpty => !Targets.Any();

        /// <summary>Creates a table read from a file.</summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The table.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static IconTable Create(IElementCreateInfo info)
        {
            var table = new IconTable();
            table.Initialize(info);
            return table;
        }

        /// <summary>
        /// Gets the table the icons of a generation are collected in: one table for each generation (its options), which
        /// a source file writes after its content; null when there is no element or options.
        /// </summary>
        /// <param name="element">The element being generated.</param>
        /// <param name="options">The options of the generation.</param>
        /// <returns>The table, or null.</returns>
        public static IconTable GetIconTableToGenerate(Element element, ElementGenerationOptions options)
        {
            if (element == null || options == null)
            {
                return null;
            }
            return _tablesToGenerate.GetValue(options, _ => new IconTable());
        }

        /// <summary>
        /// Gets the table read with the file (or pasted with the script) an element stands in: the first icon table among
        /// the components of the element or of its ancestors.
        /// </summary>
        /// <param name="owner">The element.</param>
        /// <returns>The table, or null when none was read.</returns>
        public static IconTable GetIconTableCache(Element owner)
        {
            return owner?.GetSelfAndAncestors().SelectMany(element => element.Components.OfType<IconTable>()).FirstOrDefault();
        }

        /// <summary>
        /// Takes the table a generation collected icons in, if it holds any, and forgets it.
        /// </summary>
        /// <param name="options">The options of the generation.</param>
        /// <param name="table">The table.</param>
        /// <returns>Whether the generation collected icons.</returns>
        public static bool TryTakeIconTableToGenerate(ElementGenerationOptions options, out IconTable table)
        {
            table = null;
            if (options == null || !_tablesToGenerate.TryGetValue(options, out var collected))
            {
                return false;
            }
            _tablesToGenerate.Remove(options);
            table = collected.IsEmpty ? null : collected;
            return table != null;
        }

        /// <summary>Adds the icon of a target to be written (a target already in the table keeps its first icon).</summary>
        /// <param name="target">The target.</param>
        /// <param name="icon">Its icon.</param>
        public void AddIcon(QualifiedName target, Icon icon)
        {
            if (target == null || icon == null || _iconsToGenerate.Any(pair => pair.Key == target))
            {
                return;
            }
            _iconsToGenerate.Add(new KeyValuePair<QualifiedName, Icon>(target, icon));
        }

        /// <summary>Gets the icon of a target.</summary>
        /// <param name="target">The target.</param>
        /// <returns>The icon, or null when the table holds none for it.</returns>
        public Icon GetIcon(QualifiedName target)
        {
            var added = _iconsToGenerate.FirstOrDefault(pair => pair.Key == target);
            if (added.Value != null)
            {
                return added.Value;
            }
            var index = _parsedTargets?.IndexOf(target) ?? -1;
            var icons = Components.OfType<Icon>().ToList();
            return index >= 0 && index < icons.Count ? icons[index] : null;
        }

        /// <inheritdoc />
        /// <remarks>The icons added to be written belong to their targets' files: they are written, not taken over.</remarks>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            return _iconsToGenerate.Count > 0 ? _iconsToGenerate.Select(pair => (Element)pair.Value) : base.ComponentsForGenerate(options);
        }

        /// <inheritdoc />
        /// <remarks>A table read from a file is not written again: each generation collects its own.</remarks>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            return _iconsToGenerate.Count == 0;
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            AddComponent(component);
        }
    }
}
