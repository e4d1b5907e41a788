/*
 * Reads and writes code snippets in the Visual Studio code snippet XML format, turning each
 * CodeSnippet element into a CodeSnippet object and back again. Loading runs from LoadFromFile,
 * which opens the file, into LoadFromStream, which parses the whole document with LINQ to XML and
 * uses the GetStringValue helpers to trim text and turn blank values into null. Saving runs from
 * SaveToFile into SaveToStream, which writes forward-only with an XmlWriter in a fixed element
 * order. The class keeps no instance state, and every element name in both directions is qualified
 * with the one namespace constant.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
	/// <summary>
	/// Represents a serializer for <see cref="ICodeSnippet"/> objects to/from an XML representation.
	/// </summary>
	public class CodeSnippetSerializer
	{
		/// <summary>
		/// Element lookups and written elements both use this namespace, so snippet elements with
		/// no namespace or another namespace are not found when loading. Attributes such as
		/// Delimiter, Language, Kind and Editable are read and written unqualified.
		/// </summary>
		private const string CodeSnippetXmlNamespace = "http://schemas.microsoft.com/VisualStudio/2005/CodeSnippet";

		/// <summary>
		/// Returns a trimmed non-empty string value of the specified attribute or null.
		/// </summary>
		/// <param name="attribute">The attribute.</param>
		/// <returns>A <see cref="string"/> representing the value of the specified attribute, trimmed, or null if its value is empty.</returns>
		private static string GetStringValue(XAttribute attribute)
		{
			// A missing attribute gives null, so callers can pass the result of Attribute()
			// straight in without checking it.
			if (attribute != null)
			{
				var result = attribute.Value;
				if (result != null)
				{
					result = result.Trim();
					// Whitespace-only text counts as absent: "  " trims to a length of 0 and
					// returns null, while " ctor " returns "ctor".
					if (result.Length > 0)
						return result;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns a trimmed non-empty string value of the specified element or null.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>A <see cref="string"/> representing the value of the specified element, trimmed, or null if its value is empty.</returns>
		private static string GetStringValue(XElement element)
		{
			if (element != null)
			{
				// Value joins the text of all descendants, so an element with child elements
				// yields their combined text.
				string result = element.Value;
				if (result != null)
				{
					result = result.Trim();
					if (result.Length > 0)
						return result;
				}
			}
			return null;
		}

		/// <summary>
		/// Loads Code Snippet objects from an XML file at the specified path.
		/// </summary>
		/// <param name="path">The path where the XML file resides.</param>
		/// <returns>An enumerable collection of <see cref="ICodeSnippet"/> objects.</returns>
		public IEnumerable<ICodeSnippet> LoadFromFile(string path)
		{
			// Validate
			if (path == null)
				throw new ArgumentNullException("path");

			// FileMode.Open throws if the file does not exist. The stream is disposed on leaving
			// the using block, which is fine because LoadFromStream has already built and returned
			// a complete list.
			using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				if (stream != null)
					return LoadFromStream(stream);
			}

			return null;
		}

		/// <summary>
		/// Loads Code Snippet objects from the specified stream containing an XML representation.
		/// </summary>
		/// <param name="stream">The <see cref="Stream"/> to read from.</param>
		/// <returns>An enumerable collection of <see cref="ICodeSnippet"/> objects.</returns>
		public IEnumerable<ICodeSnippet> LoadFromStream(Stream stream)
		{
			// Validate
			if (stream == null)
				throw new ArgumentNullException("stream");

			// The whole document is loaded into memory, and malformed XML throws from
			// XDocument.Load. The root element's name is not checked; only its direct CodeSnippet
			// children are used.
			var codeSnippetsElement = XDocument.Load(stream).Root;
			var result = new List<ICodeSnippet>();
			if (codeSnippetsElement != null)
			{
				foreach (var codeSnippetElement in codeSnippetsElement.Elements(XName.Get("CodeSnippet", CodeSnippetXmlNamespace)))
				{
					var codeSnippetHeaderElement = codeSnippetElement.Element(XName.Get("Header", CodeSnippetXmlNamespace));
					// A CodeSnippet element without a Header is skipped entirely.
					if (codeSnippetHeaderElement != null)
					{
						// The snippet is only added to the result further down if a Snippet
						// element with a Code child exists. Otherwise it is dropped after its
						// header has been parsed.
						var codeSnippet = new CodeSnippet();

						// Header
						codeSnippet.Author = GetStringValue(codeSnippetHeaderElement.Element(XName.Get("Author", CodeSnippetXmlNamespace)));
						codeSnippet.Description = GetStringValue(codeSnippetHeaderElement.Element(XName.Get("Description", CodeSnippetXmlNamespace)));
						codeSnippet.HelpUrl = GetStringValue(codeSnippetHeaderElement.Element(XName.Get("HelpUrl", CodeSnippetXmlNamespace)));
						codeSnippet.Shortcut = GetStringValue(codeSnippetHeaderElement.Element(XName.Get("Shortcut", CodeSnippetXmlNamespace)));
						codeSnippet.Title = GetStringValue(codeSnippetHeaderElement.Element(XName.Get("Title", CodeSnippetXmlNamespace)));

						// Header->Keywords
						XElement element = codeSnippetHeaderElement.Element(XName.Get("Keywords", CodeSnippetXmlNamespace));
						if (element != null)
						{
							// Every child element of Keywords is taken, whatever its name.
							foreach (var subElement in element.Elements())
							{
								var value = GetStringValue(subElement);
								// GetStringValue never returns an empty string, so this check only
								// filters out null.
								if (!string.IsNullOrEmpty(value))
									codeSnippet.Keywords.Add(value);
							}
						}

						// Header->SnippetTypes
						element = codeSnippetHeaderElement.Element(XName.Get("SnippetTypes", CodeSnippetXmlNamespace));
						if (element != null)
						{
							foreach (var subElement in element.Elements())
							{
								var value = GetStringValue(subElement);
								if (!string.IsNullOrEmpty(value))
								{
									// Type names are matched without regard to case, so
									// "surroundsWith" counts as SurroundsWith. Unknown names are
									// ignored, and the flags are OR'd, so several types combine
									// and repeated ones do no harm.
									switch (value.ToUpperInvariant())
									{
										case "EXPANSION":
											codeSnippet.SnippetTypes |= CodeSnippetTypes.Expansion;
											break;

										case "REFACTORING":
											codeSnippet.SnippetTypes |= CodeSnippetTypes.Refactoring;
											break;

										case "SURROUNDSWITH":
											codeSnippet.SnippetTypes |= CodeSnippetTypes.SurroundsWith;
											break;
									}
								}
							}
						}

						// Snippet
						var codeSnippetSnippetElement = codeSnippetElement.Element(XName.Get("Snippet", CodeSnippetXmlNamespace));
						if (codeSnippetSnippetElement != null)
						{
							// Snippet->Code
							var codeSnippetSnippetCodeElement = codeSnippetSnippetElement.Element(XName.Get("Code", CodeSnippetXmlNamespace));
							if (codeSnippetSnippetCodeElement != null)
							{
								codeSnippet.CodeDelimiter = GetStringValue(codeSnippetSnippetCodeElement.Attribute(XName.Get("Delimiter")));
								codeSnippet.CodeLanguage = GetStringValue(codeSnippetSnippetCodeElement.Attribute(XName.Get("Language")));
								// Unlike the other values, the code text is not trimmed, so
								// leading and trailing line breaks and indentation are kept.
								codeSnippet.CodeText = codeSnippetSnippetCodeElement.Value;

								// Auto-detect surrounds-with
								if (codeSnippet.SnippetTypes == CodeSnippetTypes.None
									&& !string.IsNullOrEmpty(codeSnippet.CodeText)
									&& codeSnippet.CodeText.IndexOf(codeSnippet.GetSelectedTag(), StringComparison.OrdinalIgnoreCase) != -1)
								{
									// This only happens when no SnippetType was recognised and the
									// code contains the tag from GetSelectedTag (compared without
									// regard to case). A snippet declared as Expansion stays
									// Expansion only, even if its code contains the tag.
									codeSnippet.SnippetTypes |= CodeSnippetTypes.SurroundsWith;
								}

								var kind = GetStringValue(codeSnippetSnippetCodeElement.Attribute(XName.Get("Kind")));
								if (!string.IsNullOrEmpty(kind))
								{
									// For example, "Method Body" upper-cases to "METHOD BODY" and
									// becomes MemberBody. Any other non-empty value becomes Any.
									// If the attribute is missing, CodeKind keeps whatever value
									// the new CodeSnippet started with.
									switch (kind.ToUpperInvariant())
									{
										case "METHOD BODY":
											codeSnippet.CodeKind = CodeSnippetKind.MemberBody;
											break;

										case "METHOD DECL":
											codeSnippet.CodeKind = CodeSnippetKind.MemberDeclaration;
											break;

										case "TYPE DECL":
											codeSnippet.CodeKind = CodeSnippetKind.TypeDeclaration;
											break;

										case "FILE":
											codeSnippet.CodeKind = CodeSnippetKind.File;
											break;

										default:
											codeSnippet.CodeKind = CodeSnippetKind.Any;
											break;
									}
								}

								// Snippet->Declarations
								var codeSnippetSnippetDeclarationsElement = codeSnippetSnippetElement.Element(XName.Get("Declarations", CodeSnippetXmlNamespace));
								// Declarations, Imports and References are children of Snippet,
								// not of Code. They are only read when Code exists.
								if (codeSnippetSnippetDeclarationsElement != null)
								{
									foreach (var codeSnippetSnippetDeclarationElement in codeSnippetSnippetDeclarationsElement.Elements())
									{
										CodeSnippetDeclarationBase codeSnippetDeclaration = null;
										// Only the local name is compared here, so the
										// declaration's namespace is not checked. Elements with
										// other names leave the declaration null and are skipped.
										switch (codeSnippetSnippetDeclarationElement.Name.LocalName)
										{
											case "Literal":
												codeSnippetDeclaration = new CodeSnippetLiteralDeclaration();
												break;

											case "Object":
												codeSnippetDeclaration = new CodeSnippetObjectDeclaration
												{
													Type = GetStringValue(codeSnippetSnippetDeclarationElement.Element(XName.Get("Type", CodeSnippetXmlNamespace)))
												};
												break;
										}

										if (codeSnippetDeclaration != null)
										{
											var value = GetStringValue(codeSnippetSnippetDeclarationElement.Attribute(XName.Get("Editable")));
											// The default IsEditable value is only overridden when
											// the attribute is present. Any value other than
											// "false" (in any case) gives true, so "no" gives
											// true.
											if (!string.IsNullOrEmpty(value))
												codeSnippetDeclaration.IsEditable = value.ToUpperInvariant() != "FALSE";
											codeSnippetDeclaration.DefaultText = GetStringValue(codeSnippetSnippetDeclarationElement.Element(XName.Get("Default", CodeSnippetXmlNamespace)));
											codeSnippetDeclaration.FunctionInvocation = GetStringValue(codeSnippetSnippetDeclarationElement.Element(XName.Get("Function", CodeSnippetXmlNamespace)));
											codeSnippetDeclaration.Id = GetStringValue(codeSnippetSnippetDeclarationElement.Element(XName.Get("ID", CodeSnippetXmlNamespace)));
											codeSnippetDeclaration.ToolTip = GetStringValue(codeSnippetSnippetDeclarationElement.Element(XName.Get("ToolTip", CodeSnippetXmlNamespace)));
											codeSnippet.Declarations.Add(codeSnippetDeclaration);
										}
									}
								}

								// Snippet->Imports
								var codeSnippetSnippetImportsElement = codeSnippetSnippetElement.Element(XName.Get("Imports", CodeSnippetXmlNamespace));
								if (codeSnippetSnippetImportsElement != null)
								{
									// Each Import's whole text is used, so
									// <Import><Namespace>System</Namespace></Import> yields
									// "System", which matches what SaveToStream writes.
									foreach (var codeSnippetSnippetImportElement in codeSnippetSnippetImportsElement.Elements())
									{
										var value = GetStringValue(codeSnippetSnippetImportElement);
										if (!string.IsNullOrEmpty(value))
											codeSnippet.ImportedNamespaces.Add(value);
									}
								}

								// Snippet->References
								var codeSnippetSnippetReferencesElement = codeSnippetSnippetElement.Element(XName.Get("References", CodeSnippetXmlNamespace));
								if (codeSnippetSnippetReferencesElement != null)
								{
									foreach (var codeSnippetSnippetReferenceElement in codeSnippetSnippetReferencesElement.Elements())
									{
										// A reference is added even when both Assembly and Url are
										// missing.
										var codeSnippetSnippetReference = new CodeSnippetAssemblyReference();
										codeSnippetSnippetReference.Assembly = GetStringValue(codeSnippetSnippetReferenceElement.Element(XName.Get("Assembly", CodeSnippetXmlNamespace)));
										codeSnippetSnippetReference.Url = GetStringValue(codeSnippetSnippetReferenceElement.Element(XName.Get("Url", CodeSnippetXmlNamespace)));
										codeSnippet.References.Add(codeSnippetSnippetReference);
									}
								}

								result.Add(codeSnippet);
							}
						}
					}
				}
			}

			// The list is empty, not null, when the document has no usable snippets.
			return result;
		}

		/// <summary>
		/// Saves an array of Code Snippet objects to an XML file at the specified path.
		/// </summary>
		/// <param name="path">The path where the XML file will be written.</param>
		/// <param name="codeSnippets">An array of <see cref="ICodeSnippet"/> items to write.</param>
		public void SaveToFile(string path, params ICodeSnippet[] codeSnippets)
		{
			// Validate
			if (path == null)
				throw new ArgumentNullException("path");

			// FileMode.Create truncates an existing file. If codeSnippets is null or empty,
			// SaveToStream writes nothing and the file is left at zero length.
			using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				if (stream != null)
					SaveToStream(stream, codeSnippets);
			}
		}

		/// <summary>
		/// Saves an array of Code Snippet objects to the specified stream.
		/// </summary>
		/// <param name="stream">The <see cref="Stream"/> to write to.</param>
		/// <param name="codeSnippets">An array of <see cref="ICodeSnippet"/> items to write.</param>
		public void SaveToStream(Stream stream, params ICodeSnippet[] codeSnippets)
		{
			// Validate
			if (stream == null)
				throw new ArgumentNullException("stream");

			// In this case not even the XML declaration is written.
			if ((codeSnippets == null) || (codeSnippets.Length == 0))
				return;

			var xmlWriterSettings = new XmlWriterSettings
			{
				Indent = true,
				IndentChars = ("\t")
			};
			// The writer is only flushed, never disposed, so the stream is left open and remains
			// the caller's to close.
			var xmlWriter = XmlWriter.Create(stream, xmlWriterSettings);

			// Write header
			xmlWriter.WriteStartDocument();
			// The namespace is declared on the root, so child elements in the same namespace are
			// written without repeating it.
			xmlWriter.WriteStartElement("CodeSnippets", CodeSnippetXmlNamespace);

			foreach (var codeSnippet in codeSnippets)
			{
				if (codeSnippet != null)
				{
					xmlWriter.WriteStartElement("CodeSnippet", CodeSnippetXmlNamespace);
					// The Format value is fixed, and the loader does not read it back.
					xmlWriter.WriteAttributeString("Format", "1.0.0");

					// Header
					xmlWriter.WriteStartElement("Header", CodeSnippetXmlNamespace);
					// Null and empty values are omitted. On reload a missing element gives null,
					// so both round-trip as null.
					if (!string.IsNullOrEmpty(codeSnippet.Title))
						xmlWriter.WriteElementString("Title", CodeSnippetXmlNamespace, codeSnippet.Title);
					if (!string.IsNullOrEmpty(codeSnippet.Shortcut))
						xmlWriter.WriteElementString("Shortcut", CodeSnippetXmlNamespace, codeSnippet.Shortcut);
					if (!string.IsNullOrEmpty(codeSnippet.Description))
						xmlWriter.WriteElementString("Description", CodeSnippetXmlNamespace, codeSnippet.Description);
					if (!string.IsNullOrEmpty(codeSnippet.Author))
						xmlWriter.WriteElementString("Author", CodeSnippetXmlNamespace, codeSnippet.Author);
					if (!string.IsNullOrEmpty(codeSnippet.HelpUrl))
						xmlWriter.WriteElementString("HelpUrl", CodeSnippetXmlNamespace, codeSnippet.HelpUrl);
					// SnippetTypes is always written, even as an empty element when no flag is
					// set. On reload that allows the surrounds-with auto-detection to apply.
					xmlWriter.WriteStartElement("SnippetTypes", CodeSnippetXmlNamespace);
					if ((codeSnippet.SnippetTypes & CodeSnippetTypes.Expansion) == CodeSnippetTypes.Expansion)
						xmlWriter.WriteElementString("SnippetType", CodeSnippetXmlNamespace, "Expansion");
					if ((codeSnippet.SnippetTypes & CodeSnippetTypes.Refactoring) == CodeSnippetTypes.Refactoring)
						xmlWriter.WriteElementString("SnippetType", CodeSnippetXmlNamespace, "Refactoring");
					if ((codeSnippet.SnippetTypes & CodeSnippetTypes.SurroundsWith) == CodeSnippetTypes.SurroundsWith)
						xmlWriter.WriteElementString("SnippetType", CodeSnippetXmlNamespace, "SurroundsWith");
					xmlWriter.WriteEndElement(); // SnippetTypes
					// Keywords come after SnippetTypes here, but the loader finds header elements
					// by name, so their order does not matter.
					if ((codeSnippet.Keywords != null) && codeSnippet.Keywords.Any())
					{
						xmlWriter.WriteStartElement("Keywords", CodeSnippetXmlNamespace);
						foreach (var keyword in codeSnippet.Keywords)
						{
							if (!string.IsNullOrEmpty(keyword))
								xmlWriter.WriteElementString("Keyword", CodeSnippetXmlNamespace, keyword);
						}
						xmlWriter.WriteEndElement(); // Keywords
					}
					xmlWriter.WriteEndElement(); // Header
					// Snippet
					xmlWriter.WriteStartElement("Snippet", CodeSnippetXmlNamespace);

					// Snippet->Declarations
					if ((codeSnippet.Declarations != null) && codeSnippet.Declarations.Any())
					{
						xmlWriter.WriteStartElement("Declarations", CodeSnippetXmlNamespace);
						foreach (var codeSnippetDeclaration in codeSnippet.Declarations)
						{
							if (codeSnippetDeclaration != null)
							{
								// Any declaration that is not an object declaration is written as
								// Literal.
								var codeSnippetObjectDeclaration = codeSnippetDeclaration as CodeSnippetObjectDeclaration;
								if (codeSnippetObjectDeclaration != null)
									xmlWriter.WriteStartElement("Object", CodeSnippetXmlNamespace);
								else
									xmlWriter.WriteStartElement("Literal", CodeSnippetXmlNamespace);

								// Editable is only written when it is false, and bool.ToString
								// gives "False". The loader upper-cases this to "FALSE" and
								// restores false. A true value is omitted and reloads as the
								// declaration's default.
								if (!codeSnippetDeclaration.IsEditable)
									xmlWriter.WriteAttributeString("Editable", codeSnippetDeclaration.IsEditable.ToString(CultureInfo.InvariantCulture));
								if ((codeSnippetObjectDeclaration != null) && !string.IsNullOrEmpty(codeSnippetObjectDeclaration.Type))
									xmlWriter.WriteElementString("Type", CodeSnippetXmlNamespace, codeSnippetObjectDeclaration.Type);
								if (!string.IsNullOrEmpty(codeSnippetDeclaration.Id))
									xmlWriter.WriteElementString("ID", CodeSnippetXmlNamespace, codeSnippetDeclaration.Id);
								if (!string.IsNullOrEmpty(codeSnippetDeclaration.ToolTip))
									xmlWriter.WriteElementString("ToolTip", CodeSnippetXmlNamespace, codeSnippetDeclaration.ToolTip);
								if (!string.IsNullOrEmpty(codeSnippetDeclaration.DefaultText))
									xmlWriter.WriteElementString("Default", CodeSnippetXmlNamespace, codeSnippetDeclaration.DefaultText);
								if (!string.IsNullOrEmpty(codeSnippetDeclaration.FunctionInvocation))
									xmlWriter.WriteElementString("Function", CodeSnippetXmlNamespace, codeSnippetDeclaration.FunctionInvocation);

								xmlWriter.WriteEndElement(); // Object or Literal
							}
						}
						xmlWriter.WriteEndElement(); // Declarations
					}

					// Snippet->Code
					if (!string.IsNullOrEmpty(codeSnippet.CodeText))
					{
						// When CodeText is empty, no Code element is written. The loader then
						// drops the whole snippet, so such a snippet does not survive a save and
						// reload.
						xmlWriter.WriteStartElement("Code", CodeSnippetXmlNamespace);
						if (!string.IsNullOrEmpty(codeSnippet.CodeDelimiter))
							xmlWriter.WriteAttributeString("Delimiter", codeSnippet.CodeDelimiter);
						if (!string.IsNullOrEmpty(codeSnippet.CodeLanguage))
							xmlWriter.WriteAttributeString("Language", codeSnippet.CodeLanguage);
						// Any, and any kind not listed here, writes no Kind attribute. On reload
						// CodeKind then keeps its initial value instead of being read back as Any.
						switch (codeSnippet.CodeKind)
						{
							case CodeSnippetKind.MemberBody:
								xmlWriter.WriteAttributeString("Kind", "method body");
								break;

							case CodeSnippetKind.MemberDeclaration:
								xmlWriter.WriteAttributeString("Kind", "method decl");
								break;

							case CodeSnippetKind.TypeDeclaration:
								xmlWriter.WriteAttributeString("Kind", "type decl");
								break;

							case CodeSnippetKind.File:
								xmlWriter.WriteAttributeString("Kind", "file");
								break;
						}
						// CDATA keeps the code text verbatim, including the whitespace that the
						// loader preserves.
						xmlWriter.WriteCData(codeSnippet.CodeText);
						xmlWriter.WriteEndElement();
					}

					// Snippet->Imports
					if ((codeSnippet.ImportedNamespaces != null) && codeSnippet.ImportedNamespaces.Any())
					{
						// Each namespace is wrapped as Import/Namespace. The loader reads the
						// Import element's whole text, so the value round-trips.
						xmlWriter.WriteStartElement("Imports", CodeSnippetXmlNamespace);
						foreach (var importedNamespace in codeSnippet.ImportedNamespaces)
						{
							if (!string.IsNullOrEmpty(importedNamespace))
							{
								xmlWriter.WriteStartElement("Import", CodeSnippetXmlNamespace);
								xmlWriter.WriteElementString("Namespace", CodeSnippetXmlNamespace, importedNamespace);
								xmlWriter.WriteEndElement(); // Import
							}
						}
						xmlWriter.WriteEndElement(); // Imports
					}

					// Snippet->References
					if ((codeSnippet.References != null) && codeSnippet.References.Any())
					{
						xmlWriter.WriteStartElement("References", CodeSnippetXmlNamespace);
						foreach (var codeSnippetAssemblyReference in codeSnippet.References)
						{
							if (codeSnippetAssemblyReference != null)
							{
								// The Reference element is written even when both of its values
								// are empty, just as the loader accepts empty references.
								xmlWriter.WriteStartElement("Reference", CodeSnippetXmlNamespace);
								if (!string.IsNullOrEmpty(codeSnippetAssemblyReference.Assembly))
									xmlWriter.WriteElementString("Assembly", CodeSnippetXmlNamespace, codeSnippetAssemblyReference.Assembly);
								if (!string.IsNullOrEmpty(codeSnippetAssemblyReference.Url))
									xmlWriter.WriteElementString("Url", CodeSnippetXmlNamespace, codeSnippetAssemblyReference.Url);
								xmlWriter.WriteEndElement(); // Reference
							}
						}
						xmlWriter.WriteEndElement(); // References
					}

					// Footer
					xmlWriter.WriteEndElement(); // Snippet
					xmlWriter.WriteEndElement(); // CodeSnippet
				}
			}

			xmlWriter.WriteEndElement(); // CodeSnippets
			xmlWriter.WriteEndDocument();

			// Because the writer is not disposed, this flush is what pushes the buffered output
			// into the stream. Without it, some or all of the XML could stay in the writer's
			// buffer.
			xmlWriter.Flush();
		}
	}
}
