using System;
using System.Text;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Globalization;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
	/// <summary>
	/// Provides HTML-based content for an <see cref="CompletionListBox"/>.
	/// </summary> 
	public class HtmlContentProvider : IContentProvider {
		/// <summary>
		/// Initializes a new instance of the <c>HtmlContentProvider</c> class.
		/// </summary>
		/// <param name="htmlSnippet">The HTML snippet.</param>
		public HtmlContentProvider(string htmlSnippet) {
			// Save the property values
			this.HtmlSnippet = htmlSnippet;
		}

		/// <summary>
		/// Returns the font family that matches the specified family name.
		/// </summary>
		/// <param name="familyName">The requested font family name.</param>
		/// <returns>The font family for the specified family name.</returns>
		private static FontFamily GetFontFamily(string familyName) {
			// Strip quotes
			if (familyName.StartsWith("'", StringComparison.Ordinal))
				familyName = familyName.Substring(1);
			// Quotes are stripped one at a time from each end, so "'Arial'" and "\"Arial\"" both
			// become Arial, and a mixed pair such as 'Arial" loses both quotes as well.
			if (familyName.EndsWith("'", StringComparison.Ordinal))
				familyName = familyName.Substring(0, familyName.Length - 1);
			if (familyName.StartsWith("\"", StringComparison.Ordinal))
				familyName = familyName.Substring(1);
			if (familyName.EndsWith("\"", StringComparison.Ordinal))
				familyName = familyName.Substring(0, familyName.Length - 1);

			// Normalize generics
			switch (familyName.ToUpperInvariant()) {
				// Generic CSS family names are mapped to concrete Windows fonts, since WPF cannot
				// resolve the CSS keywords themselves.
				case "SANS-SERIF"	: familyName = "Arial"; break;
				case "SERIF"		: familyName = "Times New Roman"; break;
				case "MONOSPACE"	: familyName = "Courier New"; break;
			}

			// Try to create the font family
			return new FontFamily(familyName);
		}

		/// <summary>
		/// Applies the specified CSS style string.
		/// </summary>
		/// <param name="inline">The inline to apply formatting to.</param>
		/// <param name="css">The CSS string.</param>
		private static void ApplyStyle(Inline inline, string css) {
			// A null style string leaves the inline untouched. Empty groups, groups without
			// exactly one colon and empty values are skipped, so "color:red;;x" applies only the
			// color.
			if (css != null) {
				foreach (string styleGroup in css.Split(';')) {
					if (styleGroup.Trim().Length > 0) {
						// A value that contains a colon splits into more than two parts and is
						// ignored as a whole.
						string[] styleKeyValue = styleGroup.Trim().Split(':');
						if (styleKeyValue.Length == 2) {
							string styleValue = styleKeyValue[1].Trim();
							if (styleValue.Length > 0) {
								switch (styleKeyValue[0].Trim()) {
									
									//
									// background-color
									//
									
									case "background-color":
										// A color string that cannot be parsed throws
										// ArgumentException, which is swallowed so that one bad
										// property does not drop the rest of the style.
										try {
											inline.Background = (Brush)CompatibilityHelper.CreateSolidColorBrush(UIColor.FromWebColor(styleValue).ToColor());
										}
										catch (ArgumentException) {
										}
										break;
										
									//
									// color
									//
									
									case "color":
										try {
											inline.Foreground = (Brush)CompatibilityHelper.CreateSolidColorBrush(UIColor.FromWebColor(styleValue).ToColor());
										}
										catch (ArgumentException) {
										}
										break;
									
									//
									// font-family
									//
									
									case "font-family":
										// The first non-empty family in the list wins.
										// GetFontFamily never returns null, so later fallback
										// families are never tried.
										string[] styleValueFamilies = styleValue.Split(',');
										if (styleValueFamilies != null) {
											foreach (string styleValueFamily in styleValueFamilies) {
												if ((styleValueFamily != null) && (!string.IsNullOrEmpty(styleValueFamily.Trim()))) {
													FontFamily fontFamily = GetFontFamily(styleValueFamily.Trim());
													if (fontFamily != null) {
														inline.FontFamily = fontFamily;
														break;
													}
												}
											}
										}
										break;
										
									//
									// font-size
									//
									
									case "font-size":
										// A value whose second-to-last character is not a digit is
										// treated as carrying a two-letter unit and that unit is
										// cut off. For example, "9pt" becomes 9 * 96 / 72 = 12
										// device-independent units. A bare number is read as
										// points too, while a "px" value is used as is.
										if ((styleValue.Length > 2) && (!char.IsNumber(styleValue[styleValue.Length - 2]))) {
											double pixelSize;
											if (double.TryParse(styleValue.Substring(0, styleValue.Length - 2), out pixelSize)) {
												if (styleValue.EndsWith("px", StringComparison.OrdinalIgnoreCase))
													inline.FontSize = pixelSize;
												else
													inline.FontSize = pixelSize * 96 / 72; // Based on 96 DPI resolution
											}
										}
										else {
											double pointSize;
											if (double.TryParse(styleValue, out pointSize)) {
												inline.FontSize = pointSize * 96 / 72; // Based on 96 DPI resolution
											}
										}
										break;
										
									//
									// font-weight
									//
									
									case "font-weight":
										// Numeric weights of 600 and above map to Bold, and the
										// rest map to Normal. Any other value leaves the weight
										// unchanged.
										switch (styleValue.ToUpperInvariant()) {
											case "600":
											case "700":
											case "800":
											case "900":
											case "BOLD":
											case "BOLDER":
												inline.FontWeight = FontWeights.Bold;
												break;
											case "100":
											case "200":
											case "300":
											case "400":
											case "500":
											case "LIGHTER":
											case "NORMAL":
												inline.FontWeight = FontWeights.Normal;
												break;
										}
										break;
										
									//
									// font-style
									//
									
									case "font-style":
										switch (styleValue.ToUpperInvariant()) {
											case "ITALIC":
											case "OBLIQUE":
												inline.FontStyle = FontStyles.Italic;
												break;
											case "NORMAL":
												inline.FontStyle = FontStyles.Normal;
												break;
										}
										break;
										
									//
									// text-decoration
									//
									
									case "text-decoration":
										// Unlike the other properties, any unrecognized value,
										// "none" included, clears the decorations instead of
										// leaving them unchanged.
										switch (styleValue.ToUpperInvariant()) {
											case "LINE-THROUGH":
												inline.TextDecorations = TextDecorations.Strikethrough;
												break;
											case "UNDERLINE":
												inline.TextDecorations = TextDecorations.Underline;
												break;
											default:
												inline.TextDecorations = null;
												break;
										}
										break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a block span, which is a span that contains child inlines.
		/// </summary>
		/// <param name="reader">The XML reader.</param>
		/// <param name="tagName">The element name for which to create the block.</param>
		/// <param name="span">The root span.</param>
		/// <returns>Returns the root span.</returns>
		private Span CreateBlockSpan(XmlReader reader, string tagName, Span span) {
			// Consumes nodes up to the matching end tag, adding nested inlines and text to the
			// given span. If the reader runs out first, null is returned and the partially filled
			// span is discarded.
			while (reader.Read()) {				
				switch (reader.NodeType) {
					case XmlNodeType.Element:
						Inline inline = CreateInline(reader);
						if (inline != null)
							span.Inlines.Add(inline);
						break;
					case XmlNodeType.EndElement:
						// Tag names are compared lower-cased, so <B>...</b> still closes a bold
						// span, but only an end tag with the same name as the opening element
						// closes this span.
						if (reader.Name.ToLower(CultureInfo.CurrentCulture) == tagName)
							return span;
						break;
					case XmlNodeType.Whitespace:
					case XmlNodeType.SignificantWhitespace:
						span.Inlines.Add(new Run() { Text = reader.Value });
						break;
					case XmlNodeType.Text:
						span.Inlines.Add(new Run() { Text = reader.Value });
						break;
				}
			}
			return null;
		}

		/// <summary>
		/// Creates a UI element for the specified HTML snippet.
		/// </summary>
		/// <param name="htmlSnippet">The HTML snippet to convert into a UI element.</param>
		/// <returns>The UI element representing the specified HTML snippet.</returns>
		private UIElement CreateElement(string htmlSnippet) {
			// Wrap the snippet into a root element
			string normalizedHTMLSnippet = string.Format(CultureInfo.InvariantCulture, "<body>{0}</body>", htmlSnippet).Replace("&nbsp;", "&#160;");
			using (StringReader stringReader = new StringReader(normalizedHTMLSnippet)) {
				// Create the reader, and create a TextBlock to add inlines to
				XmlReader reader = XmlReader.Create(stringReader);
				// The reader is consumed completely inside the using block, before the
				// StringReader is disposed.
				return new TextBlock() {
					SnapsToDevicePixels = true, 
					TextWrapping		= TextWrapping.Wrap,
					Inlines				= {
						GetRootInline(reader)
					}
				};
			}
		}
		
		/// <summary>
		/// Creates an in-line element.
		/// </summary>
		/// <param name="reader">The <see cref="XmlReader"/> to create the element with.</param>
		/// <returns>The in-line element.</returns>
		private Inline CreateInline(XmlReader reader) {
			// Create an inline
			Inline inline = null;
			// The style attribute is read before any child reading moves the reader off this
			// element.
			string style = reader.GetAttribute("style");
			
			string localName = reader.Name.ToLower(CultureInfo.CurrentCulture);
			switch (localName) {
				case "a":
					// Anchor
					string href = reader.GetAttribute("href");
					// An anchor without an href, or a self-closing one, yields no inline at all.
					// Its children are then read as siblings by the caller. A relative href is
					// kept as a relative Uri.
					if ((href != null) && (!reader.IsEmptyElement))
						inline = CreateBlockSpan(reader, localName, new Hyperlink() {
							NavigateUri	= new Uri(href, UriKind.RelativeOrAbsolute),
							Focusable	= false
						});
					break;

				case "b":
				case "strong":
					// Bold
					if (!reader.IsEmptyElement)
						inline = CreateBlockSpan(reader, localName, new Bold());
					break;

				// <br> is handled whether or not it is self-closing. A non-empty <br> has its
				// contents read as siblings of the break.
				case "br":
					// Line break
					inline = new LineBreak();
					break;

				case "em":
				case "i":
					// Italic
					if (!reader.IsEmptyElement)
						inline = CreateBlockSpan(reader, localName, new Italic());
					break;

				case "img":
					// Image
					string src = reader.GetAttribute("src");
					if (src != null) {
						// Get image
						Image image = GetImageCore(src);

						// Only include images that can be found
						if (image != null) {
							// Only a found image produces an inline. If the src cannot be
							// resolved, the tag is silently dropped.
							inline = new InlineUIContainer() {
								Child = image
							};

							// Check align
							string val = reader.GetAttribute("align");
							// Only "absbottom" aligns the image to the bottom. Any other align
							// value gives Baseline, and with no align attribute the default
							// alignment is kept.
							if (val != null) {
								val = val.ToLower(CultureInfo.CurrentCulture);
								if (val == "absbottom") {
									inline.BaselineAlignment = BaselineAlignment.Bottom;
								}
								else {
									inline.BaselineAlignment = BaselineAlignment.Baseline;
								}
							}
						}
					}
					break;

				case "span":
					// Span
					if (!reader.IsEmptyElement)
						inline = CreateBlockSpan(reader, localName, new Span());
					break;

				case "u":
					// Underline
					if (!reader.IsEmptyElement)
						inline = CreateBlockSpan(reader, localName, new Underline());
					break;
			}
			
			// Check if the inline must be styled with a "style" attribute
			if ((inline != null) && (style != null))
				ApplyStyle(inline, style);
			
			// Unknown tags return null, and the caller then reads their text content as plain text
			// of the parent.
			return inline;
		}

		/// <summary>
		/// Escapes text for XML.
		/// </summary>
		/// <param name="text">The value to escape.</param>
		/// <param name="useLineBreakTag">if set to <c>true</c> to use a line-break XML tag instead of a carriage return and line feed character.</param>
		/// <returns>The escaped text.</returns>
		internal static string EscapeXml(string text, bool useLineBreakTag) {
			// Returns null for null input. Otherwise '&', '"', '<' and '>' become entities, '\r'
			// is dropped, '\n' becomes <br /> or "\r\n", and characters from 160 up become numeric
			// references. For example, "é" (233) becomes "&#233;".
			if (text == null)
				return null;

			StringBuilder result = new StringBuilder();
			foreach (char ch in text) {
				switch (ch) {
					case '&':
						result.Append("&amp;");
						break;
					case '"':
						result.Append("&quot;");
						break;
					case '<':
						result.Append("&lt;");
						break;
					case '>':
						result.Append("&gt;");
						break;
					case '\n':
						if (useLineBreakTag)
							result.Append("<br />");
						else
							result.Append("\r\n");
						break;
					case '\r':
						continue;
					default:
						int charCode = (int)ch;
						if (charCode >= 160)
							result.Append("&#" + charCode.ToString(NumberFormatInfo.InvariantInfo) + ";");
						else
							result.Append(ch);
						break;
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// Gets an image from the source.
		/// </summary>
		/// <param name="src">The image source to use.</param>
		/// <returns>An <see cref="Image"/> control.</returns>
		private Image GetImageCore(string src) {
			// Check if the image is a common image
			if ((src != null) && src.StartsWith("resource:", StringComparison.OrdinalIgnoreCase)) {
				// "resource:Name" resolves Name against CommonImage without regard to case. An
				// unknown or empty name makes Enum.Parse throw, and the lookup falls through to
				// GetImage.
				string imageName = src.Substring("resource:".Length);
				try {
					CommonImage image = (CommonImage)Enum.Parse(typeof(CommonImage), imageName, true);
					return new Image() {
						SnapsToDevicePixels	= true,
						Stretch				= Stretch.None,
						Source				= new CommonImageSourceProvider(image).GetImageSource()
					};
				}
				catch (ArgumentNullException) {
				}
				catch (ArgumentException) {
				}
			}

			// Allow for overriding
			return GetImage(src);
		}
		
		/// <summary>
		/// Gets the root inline.
		/// </summary>
		/// <param name="reader">The <see cref="XmlReader"/> to create the element with.</param>
		/// <returns>The root inline.</returns>
		private Inline GetRootInline(XmlReader reader) {
			Span root = new Span();
			
			// Reads to the end of input. Elements, text and whitespace outside any recognized span
			// are collected directly under the root span.
			while (reader.Read()) {
				switch (reader.NodeType) {
					case XmlNodeType.Element:
						Inline inline = CreateInline(reader);
						if (inline != null)
							root.Inlines.Add(inline);
						break;
					case XmlNodeType.Whitespace:
					case XmlNodeType.SignificantWhitespace:
						root.Inlines.Add(new Run() { Text = reader.Value });
						break;
					case XmlNodeType.Text:
						root.Inlines.Add(new Run() { Text = reader.Value });
						break;
				}
			}
			
			return root;
		}

		/// <summary>
		/// Escapes a string so that it will not be interpreted as an XML element or attribute.  For example, &lt; and &gt; brackets in an XML string would
		/// become entity references.
		/// </summary>
		/// <param name="text">The value to escape.</param>
		/// <returns>The escaped text.</returns>
		public static string Escape(string text) {
			// Newlines become <br /> tags, so the escaped text can be embedded in a snippet for
			// this provider.
			return EscapeXml(text, true);
		}

		/// <summary>
		/// Gets or sets the HTML snippet.
		/// </summary>
		/// <value>A string specifying the HTML snippet to parse and display in the content element.</value>
		public string HtmlSnippet { get; set; }

		/// <summary>
		/// Returns the content element.
		/// </summary>
		/// <returns>The content element.</returns>
		public virtual object GetContent() {
			// A new element is built on every call, from whatever HtmlSnippet holds at that
			// moment.
			return CreateElement(this.HtmlSnippet);
		}

		/// <summary>
		/// Returns an <see cref="Image"/> for the specified source.
		/// </summary>
		/// <param name="source">The source of the image to find.</param>
		/// <returns>The <see cref="Image"/> that was found.</returns>
		protected virtual Image GetImage(string source) {
			// Returns null by default, so only "resource:" images are shown unless a subclass
			// overrides this.
			return null;
		}
	}
}
