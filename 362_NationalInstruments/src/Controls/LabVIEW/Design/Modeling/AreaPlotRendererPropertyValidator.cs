/*
 * Rewrites a FillTo attribute on an AreaPlotRenderer element into FillBaseline. It maps the three
 * listed FillTo values to shorter names and keeps any other value as it is.
 */
using System.Linq;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
	/// <summary>
	/// The validator for the AreaPlotRenderer, which updates the elementToValidate.
	/// </summary>
	[ExportPropertyValidator("AreaPlotRenderer", "http://schemas.ni.com/controls/2009/xaml/presentation")]
	public class AreaPlotRendererPropertyValidator : IPropertyValidator
	{
		/// <inheritdoc />
		public void ValidateProperties(TypelessXamlElement elementToValidate)
		{
			int index = 0;
			foreach (var key in elementToValidate.AttributePropertyValues.Keys)
			{
				if (key.Name == "FillTo")
				{
					// index tracks the loop position, so this fetches the same key as key.
					NameWithNamespace fillToKey = elementToValidate.AttributePropertyValues.Keys.ElementAt(index);
					var fillToString = elementToValidate.AttributePropertyValues[fillToKey] as string;
					if (fillToString == "FillToNegativeInfinity")
					{
						elementToValidate.AttributePropertyValues[fillToKey] =
							"NegativeInfinity";
					}
					else if (fillToString == "FillToPositiveInfinity")
					{
						elementToValidate.AttributePropertyValues[fillToKey] =
							"PositiveInfinity";
					}
					else if (fillToString == "FillToZero")
					{
						elementToValidate.AttributePropertyValues[fillToKey] =
							"Zero";
					}

					// The rename runs for every FillTo value, including ones that were not mapped.
					elementToValidate.RenameAttribute("FillTo", "FillBaseline");

					// Only the first FillTo is handled, and the loop stops before enumerating keys
					// that have just been changed.
					break;
				}

				index++;
			}
		}
	}
}
