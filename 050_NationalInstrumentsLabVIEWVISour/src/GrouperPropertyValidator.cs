/*
 * Rewrites a Grouper element read from XAML so that, when its only content is a Canvas, the
 * canvas's children sit directly under the Grouper. For each child, the absolute Canvas.Left and
 * Canvas.Top and the child's Width and Height become fractions of the grouper's own Width and
 * Height, stored as Grouper.Left, Grouper.Top, Grouper.RelativeWidth and Grouper.RelativeHeight.
 * The canvas position attributes are then removed and the child is moved from the canvas to the
 * grouper. ValidateProperties edits the passed element in place and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// Property validator for the Grouper
	/// </summary>
	[ExportPropertyValidator("Grouper", "http://schemas.ni.com/controls/2009/xaml/presentation")]
	public class GrouperPropertyValidator : IPropertyValidator
	{
		/// <summary>
		/// Post deserialization process.
		/// </summary>
		/// <param name="elementToValidate">Element to validate</param>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults",
			MessageId = "System.Double.TryParse(System.String,System.Double@)", Justification = "TODO")]
		public void ValidateProperties(TypelessXamlElement elementToValidate)
		{
			// A missing or unparsable Width or Height falls back to the 1.0 default, since TryParse
			// would set it to 0 and the relative values below would then divide by zero.
			string sWidth = elementToValidate.AttributePropertyValues[new NameWithNamespace("Width",
			                                                                                "http://schemas.ni.com/controls/2009/xaml/presentation")] as string;
			double width = 1.0;
			// The grouper's own Width is looked up only in the NI controls namespace, unlike the
			// child Width lookup below, which matches any namespace.
			if (!double.TryParse(sWidth, out width))
				width = 1.0;
			string sHeight = elementToValidate.AttributePropertyValues[new NameWithNamespace("Height",
			                                                                                 "http://schemas.ni.com/controls/2009/xaml/presentation")] as string;
			double height = 1.0;
			if (!double.TryParse(sHeight, out height))
				height = 1.0;
			//Find the single Canvas content object of the grouper.
			TypelessXamlElement grouperCanvas = null;
			// Conversion runs only when there is exactly one content object and it is a typeless
			// element whose parsed type is named Canvas; OfType skips other kinds of content
			// objects.
			if (elementToValidate.ContentObjects.Count == 1)
				grouperCanvas =
					elementToValidate.ContentObjects.OfType<TypelessXamlElement>().FirstOrDefault(
					                                                              delegate (TypelessXamlElement contentObject)
					                                                              {
					                                                              	return contentObject.ParsedType.Name == "Canvas";
					                                                              });
			if (grouperCanvas != null)
			{
				// The canvas is taken out before its children are added. Because it was the only
				// content object, the grouper ends up holding just the moved children.
				elementToValidate.ContentObjects.Remove(grouperCanvas);
				// Cast throws InvalidCastException if any canvas content object is not a
				// TypelessXamlElement.
				TypelessXamlElement[] children = grouperCanvas.ContentObjects.Cast<TypelessXamlElement>().ToArray();
				// Iterating the array snapshot lets each child be removed from the canvas while
				// keeping the original order.
				for (int i = 0; i < children.Length; i++)
				{
					//Read the Canvas.Left and Canvas.Top from the input xml.
					string sLeft =
						(string)
						children[i].AttributePropertyValues[
						                      new NameWithNamespace("Canvas.Left", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")];
					double left = 0.0;
					// TryParse sets left to 0 when the attribute is missing or unparsable, so such
					// a child is placed at the grouper's left edge.
					double.TryParse(sLeft, out left);
					string sTop =
						(string)
						children[i].AttributePropertyValues[
						                      new NameWithNamespace("Canvas.Top", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")];
					double top = 0.0;
					double.TryParse(sTop, out top);
					//Get the Width and Height of the child
					NameWithNamespace widthNamespace = children[i]
					                                   	.AttributePropertyValues.Keys.FirstOrDefault(
					                                                                        delegate (NameWithNamespace n)
					                                                                        {
					                                                                        	// Width is matched by name alone with an ordinal
					                                                                        	// comparison, so a Width attribute in any namespace
					                                                                        	// counts; the first match in key order wins.
					                                                                        	return String.CompareOrdinal(n.Name, "Width") ==
					                                                                        	       0;
					                                                                        });
					double childWidth = 1.0;
					if (widthNamespace != null)
					{
						string childSWidth = (string) children[i].AttributePropertyValues[widthNamespace];
						// An unparsable child Width sets childWidth to 0 and keeps the key, which
						// gives a RelativeWidth of 0.
						double.TryParse(childSWidth, out childWidth);
						// A NaN width is treated as if no Width were given, so RelativeWidth falls
						// back to the span from Grouper.Left to the right edge.
						if (double.IsNaN(childWidth))
							widthNamespace = null;
					}
					NameWithNamespace heightNamespace = children[i]
					                                    	.AttributePropertyValues.Keys.FirstOrDefault(
					                                                                         delegate (NameWithNamespace n)
					                                                                         {
					                                                                         	return String.CompareOrdinal(n.Name, "Height") ==
					                                                                         	       0;
					                                                                         });
					double childHeight = 1.0;
					if (heightNamespace != null)
					{
						string childSHeight = (string) children[i].AttributePropertyValues[heightNamespace];
						// Same handling as for Width: unparsable text gives 0, and NaN falls back
						// to the remaining height span.
						double.TryParse(childSHeight, out childHeight);
						if (double.IsNaN(childHeight))
							heightNamespace = null;
					}
					//Calculate the included grouper properties that we need to serialize with child.
					double groupererLeft = Math.Max(Math.Min(left/width, 1.0), 0.0);
					// Positions are clamped to 0..1. For example, grouper width 200 and
					// Canvas.Left 50 give 0.25, Canvas.Left 300 gives 1.0, and Canvas.Left -20
					// gives 0.
					double groupererTop = Math.Max(Math.Min(top/height, 1.0), 0.0);
					//Add the 4 new properties we need to child
					children[i]
						.AttributePropertyValues.Add(new NameWithNamespace("Grouper.Left",
						                                                   "http://schemas.ni.com/controls/2009/xaml/presentation"),
						                             groupererLeft.ToString(CultureInfo.InvariantCulture));
					children[i]
						.AttributePropertyValues.Add(new NameWithNamespace("Grouper.Top",
						                                                   "http://schemas.ni.com/controls/2009/xaml/presentation"),
						                             groupererTop.ToString(CultureInfo.InvariantCulture));
					// With grouper width 200, child Width 100 gives 0.5. With no child Width and
					// Grouper.Left 0.25, it gives 1.0 - 0.25 = 0.75. This value is not clamped, so
					// a child wider than the grouper yields more than 1.
					children[i]
						.AttributePropertyValues.Add(new NameWithNamespace("Grouper.RelativeWidth",
						                                                   "http://schemas.ni.com/controls/2009/xaml/presentation"),
						                             (widthNamespace != null ? childWidth/width : 1.0 - groupererLeft).ToString(
						                                                                                               CultureInfo.
						                                                                                               	InvariantCulture));
					// Computed the same way as RelativeWidth, using height, childHeight and
					// Grouper.Top.
					children[i]
						.AttributePropertyValues.Add(new NameWithNamespace("Grouper.RelativeHeight",
						                                                   "http://schemas.ni.com/controls/2009/xaml/presentation"),
						                             (heightNamespace != null ? childHeight/height : 1.0 - groupererTop).ToString(
						                                                                                                CultureInfo.
						                                                                                                	InvariantCulture));
					//Delete the Canvas.Left and Canvas.Top
					children[i].AttributePropertyValues.Remove(new NameWithNamespace("Canvas.Left",
					                                                                 "http://schemas.microsoft.com/winfx/2006/xaml/presentation"));
					// Once the relative Grouper values replace the absolute canvas coordinates,
					// the Canvas.Left and Canvas.Top attributes are dropped from the child.
					children[i].AttributePropertyValues.Remove(new NameWithNamespace("Canvas.Top",
					                                                                 "http://schemas.microsoft.com/winfx/2006/xaml/presentation"));
					//Directly re-parent the child
					grouperCanvas.ContentObjects.Remove(children[i]);
					// Children are appended in their original canvas order.
					elementToValidate.ContentObjects.Add(children[i]);
				}
			}
		}
	}
}
