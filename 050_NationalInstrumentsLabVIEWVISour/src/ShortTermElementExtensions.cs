using NationalInstruments.SourceModel.Modeling;
using System.Collections.Generic;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// Provides extension methods for short-term element tasks that should be formalized in
	/// the source model.
	/// </summary>
	public static class ShortTermElementExtensions
	{
		/// <summary>
		/// Gets all ancestors in the element tree starting with the logical parent of this instance.
		/// Typically, this will use Parent, if null it will use the Owning element.
		/// </summary>
		///  <param name="element">The element.</param>
		///  <returns>All logical ancestors.</returns>
		public static IEnumerable<Element> GetLogicalAncestors(this Element element)
		{
			Element currentElement = element;
			while (currentElement != null)
			{
				// The loop only stops after a parent comes back null; that null is not
				// yielded.
				Element parent = currentElement.GetLogicalParent();
				if (parent != null)
					yield return parent;
				currentElement = parent;
			}
		}

		/// <summary>
		/// Get the logical parent of an element.
		/// Typically, this will use Parent, if null it will use the Owning element.
		/// </summary>
		///  <param name="e">The element.</param>
		///  <returns>The logical parent element.</returns>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "e", Justification = "TODO")]
		public static Element GetLogicalParent(this Element e)
		{
			// Only XamlElement has an owning-element fallback; other elements use Parent alone.
			XamlElement xe = e as XamlElement;
			if (xe != null)
				return ((Element)xe).Parent ?? xe.OwningXamlElement;
			return e.Parent;
		}
	}
}
