using System.Xml;

namespace NationalInstruments.DynamicProperties
{
	/// <summary>
	/// Extension methods for xml readers
	/// </summary>
	public static class XmlReaderExtensions
	{
		/// <summary>
		/// Skips all remaining nodes and sets the reader to the EndElement
		/// </summary>
		/// <param name="reader">The XmlReader to skip to the end element on. </param>
		public static void SkipToEnd(this XmlReader reader)
		{
			if (!reader.IsEmptyElement)
			{
				reader.Read();
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					// Skip consumes whole subtrees, so the loop stops on this element's own end
					// tag.
					reader.Skip();
				}
			}
		}
	}
}
