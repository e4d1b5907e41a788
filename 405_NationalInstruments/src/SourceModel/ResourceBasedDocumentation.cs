using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Documentation of elements and their terminals read from the resources of the element's assembly, in the form the
    /// model's nodes call it (host first). Written new: declared in no part; it reads through
    /// <see cref="StaticDocumentation"/> and <see cref="DocumentationResourceHelpers"/>, which find the resources through the
    /// owner's host, so the given host is the owner's.
    /// </summary>
    public static class ResourceBasedDocumentation
    {
        /// <summary>Retrieves the documentation of an element under the given resource base name; the name falls back to
        /// the base name when no resource holds one.</summary>
        /// <param name="host">The composition host of the owner.</param>
        /// <param name="owner">The element the documentation belongs to.</param>
        /// <param name="resourceBaseName">Base name of the resources.</param>
        /// <returns>The documentation.</returns>
        public static IDocumentation Retrieve(ICompositionHost host, Element owner, string resourceBaseName)
        {
            return StaticDocumentation.Retrieve(owner, resourceBaseName);
        }

        /// <summary>Retrieves the documentation of a terminal of an element under the given resource base name (empty
        /// strings when no resource holds them).</summary>
        /// <param name="host">The composition host of the owner.</param>
        /// <param name="owner">The element the terminal belongs to.</param>
        /// <param name="resourceBaseName">Base name of the resources.</param>
        /// <returns>The documentation.</returns>
        public static IDocumentation RetrieveForTerminal(ICompositionHost host, Element owner, string resourceBaseName)
        {
            return StaticDocumentation.RetrieveForTerminal(owner, resourceBaseName);
        }

        /// <summary>Retrieves the documentation of a terminal of an element (the resource base name of the owner, "_"
        /// and the terminal's identifier).</summary>
        /// <param name="host">The composition host of the owner.</param>
        /// <param name="owner">The element the terminal belongs to.</param>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The documentation.</returns>
        public static IDocumentation RetrieveForTerminal(ICompositionHost host, Element owner, Terminal terminal)
        {
            return StaticDocumentation.RetrieveForTerminal(owner, terminal);
        }

        /// <summary>Gets the resource base name of an element (its type's short name).</summary>
        /// <param name="owner">The element.</param>
        /// <returns>The base name.</returns>
        public static string GetResourceBaseName(Element owner)
        {
            return DocumentationResourceHelpers.GetResourceBaseName(owner);
        }

        /// <summary>Gets the default value of a terminal from the owner's resources (its "_DefaultValue" resource).</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The default value text.</returns>
        public static string GetDefaultValueForTerminal(Terminal terminal)
        {
            return DocumentationResourceHelpers.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>Gets the default value text of a terminal in one mode of its owner from the owner's resources (its
        /// "owner_mode_terminal_DefaultValueText" resource).</summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="mode">The owner's mode.</param>
        /// <returns>The default value text.</returns>
        public static string GetDefaultValueTextForTerminal(Terminal terminal, string mode)
        {
            return DocumentationResourceHelpers.GetResources(terminal.Owner, terminal.Owner.XmlElementName.LocalName + "_" + mode + "_" + terminal.TerminalIdentifier + "_DefaultValueText").Name;
        }

        /// <summary>Gets the instance name of a terminal's documentation, or its name when it has none.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The name.</returns>
        public static string GetInstanceOrTypeNameForTerminal(this Terminal terminal)
        {
            return DocumentationResourceHelpers.GetInstanceOrTypeNameForTerminal(terminal);
        }
    }
}
