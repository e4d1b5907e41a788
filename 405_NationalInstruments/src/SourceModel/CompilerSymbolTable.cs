using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part; part 206's composition cache lists its parser factory, "CompilerSymbolTable" of
    // the PlatformFramework namespace): a component configuration's compiler symbols, which the compiler turns into the
    // symbols of a build (conditional disable structures select their frames by them).

    /// <summary>
    /// The compiler symbols a build defines (name, value pairs), as children of the table.
    /// </summary>
    public class CompilerSymbolTable : Content
    {
        /// <summary>The element's name in files.</summary>
        public const string ElementName = "CompilerSymbolTable";

        /// <summary>Initializes an empty table.</summary>
        public CompilerSymbolTable()
        {
        }

        private OwnerComponentCollection _components;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the symbols, in order.</summary>
        public IEnumerable<CompilerSymbol> CompilerSymbols => Components.OfType<CompilerSymbol>();

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>Creates a table read from a file.</summary>
        /// <param name="info">The creation info.</param>
        /// <returns>The table.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static CompilerSymbolTable Create(IElementCreateInfo info)
        {
            var table = new CompilerSymbolTable();
            table.Initialize(info);
            return table;
        }

        /// <summary>Adds a symbol to the table.</summary>
        /// <param name="name">Its name.</param>
        /// <param name="value">Its value.</param>
        /// <returns>The symbol.</returns>
        public CompilerSymbol AddCompilerSymbol(string name, string value)
        {
            var symbol = new CompilerSymbol { Name = name, Value = value };
            AddComponent(symbol);
            return symbol;
        }

        /// <inheritdoc />
        /// <summary>
        /// Removes a symbol from the table.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <returns>Whether the table held it.</returns>
        public bool RemoveCompilerSymbol(CompilerSymbol symbol)
        {
            return RemoveComponent(symbol);
        }

        protected override void AddParsedComponent(Element component)
        {
            AddComponent(component);
        }
    }

    /// <summary>
    /// A compiler symbol: a name and its value.
    /// </summary>
    public class CompilerSymbol : Content
    {
        /// <summary>The element's name in files.</summary>
        public const string ElementName = "CompilerSymbol";

        /// <summary>The symbol's name.</summary>
        public static readonly PropertySymbol NamePropertySymbol = ExposeStaticProperty<CompilerSymbol>(
            "Name", symbol => symbol.Name, (symbol, value) => symbol.Name = (string)value, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>The symbol's value.</summary>
        public static readonly PropertySymbol ValuePropertySymbol = ExposeStaticProperty<CompilerSymbol>(
            "Value", symbol => symbol.Value, (symbol, value) => symbol.Value = (string)value, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>Gets or sets the symbol's name.</summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>Gets or sets the symbol's value.</summary>
        public string Value { get; set; } = string.Empty;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>Creates a symbol read from a file.</summary>
        /// <param name="info">The creation info.</param>
        /// <returns>The symbol.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static CompilerSymbol Create(IElementCreateInfo info)
        {
            var symbol = new CompilerSymbol();
            symbol.Initialize(info);
            return symbol;
        }
    }
}
