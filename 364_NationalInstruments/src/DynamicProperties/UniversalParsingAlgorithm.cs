using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using System.Xml;
using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{    
	/// <summary>
	/// Universal parsing algorithm
	/// </summary>
	public sealed class UniversalParsingAlgorithm
	{
		private IParsableFactory ParsableFactory { get; set; }
		private IPropertyParserFactory PropertyParserFactory { get; set; }
		private XmlReader XmlReader { get; set; }
		private ISerializationManager SerializationManager { get; set; }

		private IParsableCreateInfo CreateInfo { get; set; }

		/// <summary>
		/// Constructor for the Universal Parsing Algorithm
		/// </summary>
		/// <param name="serializationManager"> The serialization manager to use</param>
		/// <param name="parsableFactory"> The parsable factory to use</param>
		/// <param name="propertyParserFactory"> The property parser factory to use</param>
		/// <param name="createInfo"> The create info including the first xml element to parse</param>
		public UniversalParsingAlgorithm(ISerializationManager serializationManager, IParsableFactory parsableFactory, IPropertyParserFactory propertyParserFactory, IParsableCreateInfo createInfo)
		{

			// The reader is shared with createInfo, so every parse step moves the same cursor.
			XmlReader = createInfo.XmlReader;
			SerializationManager = serializationManager;
			ParsableFactory = parsableFactory;
			PropertyParserFactory = propertyParserFactory;
			CreateInfo = createInfo;
		}

		private void IgnoreCurrentElement()
		{
			// Attributes are walked without being parsed, only so that the reader ends on the
			// element.
			if (XmlReader.MoveToFirstAttribute())
			{
				do
				{
					// Don't need to actually parse these
				}
				while (XmlReader.MoveToNextAttribute());
			}
			XmlReader.MoveToElement();
			// For an empty element, or a reader already on an end element, there is nothing more
			// to consume.
			if (!XmlReader.IsEmptyElement && (XmlReader.NodeType != XmlNodeType.EndElement))
			{
				int depth = XmlReader.Depth;
				while (XmlReader.Read())
				{
					// Stops on the matching end tag; nested elements at deeper depths are consumed
					// along the way.
					if (XmlReader.NodeType == XmlNodeType.EndElement && XmlReader.Depth == depth)
						break;
				}
			}
		}

		/// <summary>
		/// Parse an element
		/// </summary>
		/// <param name="parsedOwner">The IParsable for which to parse a child element</param>
		/// <param name="throwExceptionForUnknownContent">True to throw an exception if the element contains unknown content</param>
		/// <returns>The returned IParsable</returns>
		public IParsable ParseDynamicElement(IParsable parsedOwner, bool throwExceptionForUnknownContent)
		{
			IParsable parsableResult;
			bool isProxyParsable;
			// Save off the parent
			var previousOwner = CreateInfo.NewOwner;
			// Store the new owner
			CreateInfo.NewOwner = parsedOwner;
			// The flag is left set on the shared create info after this call returns.
			CreateInfo.ThrowExceptionForUnknownContent = throwExceptionForUnknownContent;
			if (!ParsableFactory.TryCreateParsableFromInfo(CreateInfo, out parsableResult, out isProxyParsable) ||
				parsableResult == null)
			{
				// The unknown element is skipped so that the reader stays positioned correctly for
				// its siblings.
				CreateInfo.ErrorReporter.ReportUnknownParsable(parsableResult, XName.Get(XmlReader.LocalName, XmlReader.NamespaceURI), throwExceptionForUnknownContent);
				IgnoreCurrentElement();
				return null;
			}

			// Do the recursion here. Before setting it to unknown we want to see if the object is an unknown store
			// because then we want to recurse through it. Otherwise we don't want to care about its data.
			if (isProxyParsable)
			{
				// Proxies parse their own attributes and recurse into children before the wrapper
				// is stripped.
				ParseDynamicPropertiesForElement(parsableResult, throwExceptionForUnknownContent,true);

				// strip off the proxy wrapper unless we need to keep that around
				var parsableProxy = parsableResult as IParsableProxy;

				if (parsableProxy != null)
				    parsableResult = parsableProxy.BackingObject;
			}

			// restore the parent
			CreateInfo.NewOwner = previousOwner;

			// Parse tables are attached as services rather than returned for addition as children.
			var parseTable = parsableResult as IParseTable;
			if (parseTable != null)
			{
				// Attach this parse table as a service on the attaching object
				CreateInfo.AttachService(parsableResult);
			}
			else
			{
				// Report an unknown parsable error 
				var unknownParsableResult = parsableResult as IUnknownParsableInfo;
				// Reported only once, at the outermost unknown parsable, not again for nested
				// unknowns.
				if (unknownParsableResult != null && !(parsedOwner is IUnknownParsableInfo))
					CreateInfo.ErrorReporter.ReportUnknownParsable(parsedOwner, unknownParsableResult, false);
				// Ensure that if parsedOwner is an unknown parsable that is being ignored,
				// any child parsables are also ignored.
				if (IsIgnoredUnknownContent(parsedOwner))
				{
					bool isIgnored = false;
					// Uses the first registered version-information service; with none registered,
					// the child is treated as not ignored.
					var isVersionCompatible = CreateInfo.QueryService<IParsableVersionInformation>().FirstOrDefault();
					if (isVersionCompatible != null
						&& isVersionCompatible.IgnoreUnknownContentForNamespace(parsableResult.Name.NamespaceName))
					{
						isIgnored = true;
					}
					if (!isIgnored)
					{
						// We assume that we want to ignore the parent's content only when it contains unknown parsables.
						// Since parsableResult isn't an unknown parsable and it's part of an unknown parsable's content,
						// we need to throw an exception because we ignored content we wanted to respect.
						throw new InvalidOperationException(
							String.Format(
								CultureInfo.InvariantCulture,
								"Unknown parsable \"{0}\" that is being ignored contains child \"{1}\" that isn't ignored.",
								parsedOwner.Name,
								parsableResult.Name
							)
						);
					}
				}
			}
			// Return the object
			return parsableResult;
		}

		/// <summary>
		/// Parse the dynamic properties on a parsable
		/// </summary>
		/// <param name="parsedElement">The IParsable to parse dynamic properties on</param>
		public void ParseDynamicPropertiesForElement(IParsable parsedElement)
		{
			ParseDynamicPropertiesForElement(parsedElement, true, false);
		}

		/// <summary>
		/// On a proxy, attributes in the proxy namespace are parsed against the proxy first, and
		/// the remaining attributes against its backing object.
		/// </summary>
		private void ParseDynamicPropertiesForElement(IParsable parsedElement, bool throwExceptionForUnknownProperty, bool recurseToChildElements)
		{

			var parsableProxy = parsedElement as IParsableProxy;

			if (parsableProxy != null)
			{
				var proxyPropertyParser =
					PropertyParserFactory.CreatePropertyParser(parsedElement, this, parsableProxy.SerializableSymbols.ToList());

				if (XmlReader.MoveToFirstAttribute())
				{
					do
					{
						// Namespace declaration attributes are not properties.
						if (XmlReader.Name.StartsWith(@"xmlns", StringComparison.OrdinalIgnoreCase))
							continue;

						// handle properties on the parsable
						if ((XNamespace) XmlReader.NamespaceURI == ParsableProxyDynamicPropertyNamespace.XmlNamespace)
							ParseDynamicProperty(proxyPropertyParser);
					} while (XmlReader.MoveToNextAttribute());
				}

				parsedElement = parsableProxy.BackingObject;
				// Children parsed below will be owned by the backing object, not by the proxy.
				CreateInfo.NewOwner = parsedElement;
			}

			var parserSerializableSymbols = parsedElement.SerializableSymbols.ToList();
			var propertyParser = PropertyParserFactory.CreatePropertyParser(parsedElement, this, parserSerializableSymbols);

			if (XmlReader.MoveToFirstAttribute())
			{
				do
				{
					if (XmlReader.Name.StartsWith(@"xmlns", StringComparison.OrdinalIgnoreCase))
						continue;

					// handle properties on the parsable
					if ((XNamespace)XmlReader.NamespaceURI != ParsableProxyDynamicPropertyNamespace.XmlNamespace)
						ParseDynamicProperty(propertyParser);
				} while (XmlReader.MoveToNextAttribute());
			}
			XmlReader.MoveToElement();
			// An empty element has no child nodes, so reading on would consume a sibling.
			if (XmlReader.IsEmptyElement)
				return;
			var depth = XmlReader.Depth;

			bool specialCaseParseDynamicPropertiesWithoutReadingTheReader = false;
			bool createNewPropertyParserNextIteration = false;

			// Skips Read when the previous property parse already left the reader on the next
			// element, so that element is not passed over.
			while (specialCaseParseDynamicPropertiesWithoutReadingTheReader || XmlReader.Read())
			{
				specialCaseParseDynamicPropertiesWithoutReadingTheReader = false;
				if (XmlReader.NodeType == XmlNodeType.EndElement && XmlReader.Depth == depth)
					break;
				if (XmlReader.NodeType == XmlNodeType.Text)
				{
					throw new InvalidOperationException(
						String.Format(
							CultureInfo.InvariantCulture,
							"XML node text of \"{0}\" on {1} isn't supported.",
							XmlReader.Value,
							parsedElement.Name
						)
					);
				}
				if (XmlReader.NodeType == XmlNodeType.Element)
				{
					if (XmlReader.LocalName.StartsWith(PropertySymbol.NestedXmlElementPrefix, StringComparison.Ordinal))
					{
						if (createNewPropertyParserNextIteration)
						{
							// A fresh parser is created after a child element has been recursed
							// into, so nested parsing cannot reuse its state.
							propertyParser = PropertyParserFactory.CreatePropertyParser(parsedElement, this, parserSerializableSymbols);
							createNewPropertyParserNextIteration = false;
						}
						if (ParseDynamicProperty(propertyParser))
						{
							// Check if we are done with what we are looking for.  If that is the case, don't read any
							// more, otherwise the DynamicPropertyWrapper can get screwed up.
							if (XmlReader.NodeType == XmlNodeType.EndElement && XmlReader.Depth == depth)
								break;
							if (XmlReader.NodeType == XmlNodeType.Element)
								specialCaseParseDynamicPropertiesWithoutReadingTheReader = true;
						}
					}
					else if (recurseToChildElements)
					{
						//if we are going to recurse down another level then create a new property parser at our next level
						createNewPropertyParserNextIteration = true;
						var parsedChild = ParseDynamicElement(parsedElement, throwExceptionForUnknownProperty);
						// Parse tables were already attached as services, so they are not added as
						// children.
						if (parsedChild != null && !(parsedChild is IParseTable))
						{
							// As dictated by schema, ignored unknown parsables don't provide their children with
							// version compatibility information, and these children should be ignored instead.
							// We skip adding parsedChild as a child of parsedElement if parsedElement
							// is is ignored for unknown content, but parsedChild isn't ignored.
							if (!IsIgnoredUnknownContent(parsedChild) || IsIgnoredUnknownContent(parsedElement))
							{
								parsedElement.AddParsedComponent(parsedChild);
							}
						}
					}
				}
			}
		}

		private static bool IsIgnoredUnknownContent(IParsable parsable)
		{
			var unknownParsable = parsable as IUnknownParsableInfo;
			return unknownParsable != null && unknownParsable.Schema.IgnoreUnknownContent;
		}

		private bool ParseDynamicProperty(IPropertyParser propertyParser)
		{
			return SerializationManager.ParseProperty(propertyParser, null, CreateInfo.ErrorReporter);
		}
	}
}
