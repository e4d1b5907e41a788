/*
 * Upgrades a parsed plot element's markup in place. An attribute named Name is moved to Label, and
 * the Plot.Renderer property is normalized to a PlotRendererGroup holding area, bar, line and
 * point renderers. A lone renderer is wrapped in a new group alongside freshly created renderers
 * of the other three kinds. An existing group of exactly three renderers gets a bar renderer
 * appended. Every change is made directly on the TypelessXamlElement's attribute and element
 * property dictionaries.
 */
namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using System.Linq;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Customizations how plot element properties validate
    /// </summary>
    [ExportPropertyValidator("Plot", "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class PlotPropertyValidator : IPropertyValidator
    {
        /// <summary>
        /// Validates properties of the plot
        /// </summary>
        /// <param name="elementToValidate">element to validate</param>
        public void ValidateProperties(NationalInstruments.SourceModel.Modeling.Proxy.TypelessXamlElement elementToValidate)
        {
            // Runs first, so the Name-to-Label rename happens whether or not the plot has any
            // renderer.
            MutateNameProperty(elementToValidate);
            NameWithNamespace rendererToRemove = null;
            TypelessXamlElement renderer = null;
            TypelessXamlElement newElement;
            // Only the key is recorded inside the loop and the dictionary is changed after the
            // loop ends, because removing during the foreach would break the enumeration; renderer
            // keeps the value of the last key visited, which after a break is the Plot.Renderer
            // value.
            foreach (var key in elementToValidate.ElementPropertyValues.Keys)
            {
                renderer = elementToValidate.ElementPropertyValues[key] as TypelessXamlElement;
                if (key.Name == "Plot.Renderer")
                {
                    if (renderer.ParsedType.Name != "PlotRendererGroup")
                    {
                        // Any single renderer, for example a LinePlotRenderer, is marked for
                        // wrapping; the break leaves renderer pointing at it for the second phase.
                        rendererToRemove = key;
                        break;
                    }
                    else
                    {
                        // The match is on the local name only; if no PlotRenderers entry exists,
                        // or its value is not a Collection of TypelessXamlElement, renderers is
                        // null and the group is left untouched.
                        var renderers = renderer.ElementPropertyValues.FirstOrDefault(key2 => key2.Key.Name == "PlotRendererGroup.PlotRenderers").Value as Collection<TypelessXamlElement>;

                        if (renderers != null && renderers.Count == 3) //this is an old rendererGroup
                        {
                            newElement = new TypelessXamlElement();
                            newElement.ParsedType = new NameWithNamespace("BarPlotRenderer", "http://schemas.ni.com/controls/2009/xaml/presentation");
                            // This one MarkupExtension instance is used as the value of both Fill
                            // and Stroke.
                            MarkupExtension nullExtension = new MarkupExtension();
                            nullExtension.Name = "Null";
                            nullExtension.NamespacePrefixes.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
                            newElement.AttributePropertyValues.Add(new NameWithNamespace("Fill", "http://schemas.ni.com/controls/2009/xaml/presentation"), nullExtension);
                            newElement.AttributePropertyValues.Add(new NameWithNamespace("Stroke", "http://schemas.ni.com/controls/2009/xaml/presentation"), nullExtension);
                            renderers.Add(newElement);
                        }
                        // The loop stops at the first Plot.Renderer key that holds a group,
                        // whatever number of renderers that group has.
                        break;
                    }
                }
            }

            TypelessXamlElement line = null, point = null, area = null, bar = null;
            MarkupExtension nullMarkup = null;
            // Reached only when a non-group renderer was found; with no Plot.Renderer key,
            // rendererToRemove stays null and the renderers are not changed.
            if (rendererToRemove != null && renderer != null)
            {
                // The existing renderer fills the slot for its own type and keeps its attributes;
                // a type outside these four fills no slot, so it is dropped and four new renderers
                // are used instead.
                if (renderer.ParsedType.Name == "LinePlotRenderer")
                {
                    line = renderer;
                }
                else if (renderer.ParsedType.Name == "PointPlotRenderer")
                {
                    point = renderer;
                }
                else if (renderer.ParsedType.Name == "AreaPlotRenderer")
                {
                    area = renderer;
                }
                else if (renderer.ParsedType.Name == "BarPlotRenderer")
                {
                    bar = renderer;
                }
                if (line == null)
                {
                    line = new TypelessXamlElement();
                    line.ParsedType = new NameWithNamespace("LinePlotRenderer", "http://schemas.ni.com/controls/2009/xaml/presentation");
                }
                if (point == null)
                {
                    point = new TypelessXamlElement();
                    point.ParsedType = new NameWithNamespace("PointPlotRenderer", "http://schemas.ni.com/controls/2009/xaml/presentation");
                }
                if (area == null)
                {
                    area = new TypelessXamlElement();
                    area.ParsedType = new NameWithNamespace("AreaPlotRenderer", "http://schemas.ni.com/controls/2009/xaml/presentation");
                }
                // Only a newly created bar renderer gets the x:Null Fill and Stroke; an existing
                // BarPlotRenderer is kept exactly as it was.
                if (bar == null)
                {
                    bar = new TypelessXamlElement();
                    nullMarkup = new MarkupExtension();
                    nullMarkup.Name = "Null";
                    nullMarkup.NamespacePrefixes.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
                    bar.AttributePropertyValues.Add(new NameWithNamespace("Fill", "http://schemas.ni.com/controls/2009/xaml/presentation"), nullMarkup);
                    bar.AttributePropertyValues.Add(new NameWithNamespace("Stroke", "http://schemas.ni.com/controls/2009/xaml/presentation"), nullMarkup);
                    bar.ParsedType = new NameWithNamespace("BarPlotRenderer", "http://schemas.ni.com/controls/2009/xaml/presentation");
                }

                // The replacement key always carries the presentation namespace, whatever
                // namespace the removed key had.
                elementToValidate.ElementPropertyValues.Remove(rendererToRemove);
                TypelessXamlElement rendererGroup = new TypelessXamlElement();
                rendererGroup.ParsedType = new NameWithNamespace("PlotRendererGroup", "http://schemas.ni.com/controls/2009/xaml/presentation");
                elementToValidate.ElementPropertyValues.Add(new NameWithNamespace("Plot.Renderer", "http://schemas.ni.com/controls/2009/xaml/presentation"), rendererGroup);
                // Renderers are added in the order area, bar, line, point; for example a plot with
                // only a LinePlotRenderer ends up with new area, bar and point renderers and its
                // original line renderer at index 2.
                var subRenderers = new Collection<TypelessXamlElement>();
                subRenderers.Add(area);
                subRenderers.Add(bar);
                subRenderers.Add(line);
                subRenderers.Add(point);
                rendererGroup.ElementPropertyValues.Add(new NameWithNamespace("PlotRendererGroup.PlotRenderers", "http://schemas.ni.com/controls/2009/xaml/presentation"), subRenderers);
            }
        }

        private void MutateNameProperty(TypelessXamlElement elementToValidate)
        {
            // Takes the first attribute whose local name is Name, in any namespace.
            var nameKey = elementToValidate.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "Name");
            if (nameKey != null)
            {
                // If the value is not a string, the as-cast yields null and Label is added with a
                // null value.
                var oldName = elementToValidate.AttributePropertyValues[nameKey] as string;
                elementToValidate.AttributePropertyValues.Remove(nameKey);
                elementToValidate.AttributePropertyValues.Add(new NameWithNamespace("Label", "http://schemas.ni.com/controls/2009/xaml/presentation"), oldName);
            }
        }
    }
}
