using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ContextualHelp
{
    /// <summary>
    /// The kinds of help an element shows, by name (the help brokers of 295, 316 and 381 and 351's property node compare
    /// the kind they are asked for with these names).
    /// </summary>
    public static class HelpTypes
    {
        /// <summary>The tip shown when the pointer rests on the element.</summary>
        public const string InfoTip = "InfoTip";

        /// <summary>The text of the context help window.</summary>
        public const string ContextHelp = "ContextHelp";

        /// <summary>The link to more help.</summary>
        public const string MoreHelp = "MoreHelp";

        /// <summary>The category of help content written as HTML (the element name a help broker wraps it in).</summary>
        public const string HtmlContentCategory = "HTMLContent";

        /// <summary>The category of help content that is a link (the element name a help broker wraps it in).</summary>
        public const string LinkCategory = "Link";
    }

    /// <summary>
    /// The documentation users write on elements, one text per kind of help, kept on the element as an attached
    /// property (saved and read with it).
    /// </summary>
    public static class UserCreatedDocumentation
    {
        /// <summary>The XML namespace of the documentation's attached properties.</summary>
        public const string NamespaceName = PlatformFrameworkNamespace.NamespaceName + "/UserCreatedDocumentation";

        private static readonly Dictionary<string, PropertySymbol> Symbols = new[] { HelpTypes.InfoTip, HelpTypes.ContextHelp, HelpTypes.MoreHelp }
            .ToDictionary(type => type, type => Element.ExposeEnlistedAttachedProperty(
                XName.Get(type, NamespaceName), PropertySerializers.StringSerializer, Element.EnlistAttachedPropertyChanged, null, typeof(string), PropertySymbolAttributes.None), System.StringComparer.OrdinalIgnoreCase);

        /// <summary>Gets the symbol of the documentation of a kind of help.</summary>
        /// <param name="type">The kind of help.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol GetPropertySymbol(string type) => Symbols[type];

        /// <summary>Gets the documentation of a kind given by its name (<see cref="HelpTypes"/>, case ignored) the user wrote
        /// on an element; null when the name is no kind or nothing is written.</summary>
        /// <param name="element">The element.</param>
        /// <param name="type">The name of the kind.</param>
        /// <returns>The text, or null.</returns>
        public static string GetDocumentationForHelpType(Element element, string type)
        {
            return element != null && type != null && Symbols.TryGetValue(type, out var symbol) && element.TryGetValue(symbol, out var value) ? value as string : null;
        }

        /// <summary>Gets the symbol of the info tip the user wrote on an element.</summary>
        public static PropertySymbol UserCreatedInfoTipSymbol => Symbols[HelpTypes.InfoTip];

        /// <summary>Gets the info tip the user wrote on an element.</summary>
        /// <param name="element">The element.</param>
        /// <param name="emptyWhenNone">Whether an element without one gives an empty string rather than null.</param>
        /// <returns>The text, or null (or empty) when there is none.</returns>
        public static string GetInfoTipDescription(Element element, bool emptyWhenNone)
        {
            return GetDocumentationForHelpType(element, HelpTypes.InfoTip) ?? (emptyWhenNone ? string.Empty : null);
        }

        /// <summary>Gets the description the user wrote for an element (its context help text).</summary>
        /// <param name="element">The element.</param>
        /// <param name="emptyWhenNone">Whether an element with no description gives an empty string (else null).</param>
        /// <returns>The description.</returns>
        public static string GetUserCreatedDescription(Element element, bool emptyWhenNone)
        {
            return GetDocumentationForHelpType(element, HelpTypes.ContextHelp) ?? (emptyWhenNone ? string.Empty : null);
        }

        /// <summary>Sets the description the user wrote for an element (its context help text); an empty one clears it.</summary>
        /// <param name="element">The element.</param>
        /// <param name="description">The description.</param>
        public static void SetUserCreatedDescription(this Element element, string description)
        {
            var symbol = GetPropertySymbol(HelpTypes.ContextHelp);
            if (string.IsNullOrEmpty(description))
            {
                element.ClearValue(symbol);
            }
            else
            {
                element.TrySetValue(symbol, description);
            }
        }

        /// <summary>Sets the info tip of an element; null or an empty text removes it.</summary>
        /// <param name="element">The element.</param>
        /// <param name="description">The text.</param>
        public static void SetInfoTipDescription(this Element element, string description)
        {
            if (string.IsNullOrEmpty(description))
            {
                element.ClearValue(UserCreatedInfoTipSymbol);
            }
            else
            {
                element.TrySetValue(UserCreatedInfoTipSymbol, description);
            }
        }
    }
}
