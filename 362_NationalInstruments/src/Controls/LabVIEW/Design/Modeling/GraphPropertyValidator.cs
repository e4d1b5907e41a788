/*
 * Upgrades a Graph element from the legacy layout, where scales sit in Graph.Resources and Axis
 * elements in Graph.Axes, to one DoubleAxis resource per scale plus StaticResource references. The
 * first pass only reads: it collects each scale's and each axis's attributes into tuples. The
 * second pass removes the legacy elements, builds the DoubleAxis resources by pairing each scale
 * tuple with an axis tuple, and refills Graph.Axes. The order matters: gathering must finish
 * before anything is removed, because the rewrite reads only the collected tuples and not the
 * original elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Validator class that is hooked up for the Graph type and namespace.
    /// </summary>
    [ExportPropertyValidator("Graph", "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class GraphPropertyValidator : IPropertyValidator
    {
        /// <summary>
        /// The number of new axes and of new references both equal the number of gathered scales,
        /// not the number of original Axis elements.
        /// </summary>
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            // Scale tuple: Item1 is the key, Item2 the Range text, Item3 the RangeAdjuster text,
            // and Item4 the scale kind, either "Linear" or "LogarithmBase10".
            var scales = new List<Tuple<string, string, string, string>>();
            // Axis tuple: Item1 is the referenced scale key, Item2 the label, Item3 the
            // orientation and Item4 the location. Items 5 to 7 hold the raw major-division,
            // minor-division and major-grid-line values, which stay null when they are absent.
            var axes = new List<Tuple<string, string, string, string, object, object, object>>();

            foreach (var property in elementToValidate.ElementPropertyValues.Keys)
            {
                // Gather data from the scales
                if (property.Name == "Graph.Resources")
                {
                    // The as-cast yields null when the property value is not a list of elements,
                    // and in that case nothing is gathered from it.
                    var resources = elementToValidate.ElementPropertyValues[property] as IList<TypelessXamlElement>;
                    if (resources != null)
                    {
                        var scalesToGather = resources.Where(
                        sub => sub.ParsedType.Name == "LinearDoubleScale" || sub.ParsedType.Name == "LogarithmicDoubleScale");
                        foreach (var scale in scalesToGather)
                        {
                            var key = scale.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "Key");
                            var range = scale.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "Range");
                            var rangeAdjuster = scale.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "RangeAdjuster");
                            // An attribute that is missing leaves its field empty. An attribute
                            // that is present but not a string becomes null, and the later
                            // IsNullOrEmpty checks treat both cases as absent.
                            var name = string.Empty;
                            var rng = string.Empty;
                            var adjuster = string.Empty;
                            if (key != null)
                            {
                                name = scale.AttributePropertyValues[key] as string;
                            }
                            if (range != null)
                            {
                                rng = scale.AttributePropertyValues[range] as string;
                            }
                            if (rangeAdjuster != null)
                            {
                                adjuster = scale.AttributePropertyValues[rangeAdjuster] as string;
                            }
                            // Only the two scale types pass the filter above, so any scale that is
                            // not linear is logarithmic.
                            var scaleKind = scale.ParsedType.Name == "LinearDoubleScale" ? "Linear" : "LogarithmBase10";
                            scales.Add(new Tuple<string, string, string, string>(name, rng, adjuster, scaleKind));
                        }
                    }
                }
                else if (property.Name == "Graph.Axes")
                {
                    var resources = elementToValidate.ElementPropertyValues[property] as IList<TypelessXamlElement>;
                    if (resources != null)
                    {
                        var axesToGather = resources.Where(sub => sub.ParsedType.Name == "Axis");
                        foreach (var axis in axesToGather)
                        {
                            var scale = axis.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "Scale");
                            var label = axis.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "Label");
                            var location = axis.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "Location");
                            var orientation = axis.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "Orientation");
                            // Divisions and grid lines are element (child) properties rather than
                            // attributes, so their values are kept as objects and later copied
                            // unchanged onto the new axis.
                            var majorDivisions = axis.ElementPropertyValues.Keys.FirstOrDefault(k => k.Name == "Axis.MajorDivisions");
                            var minorDivisions = axis.ElementPropertyValues.Keys.FirstOrDefault(k => k.Name == "Axis.MinorDivisions");
                            var solidLines = axis.ElementPropertyValues.Keys.FirstOrDefault(k => k.Name == "Axis.MajorGridLines");
                            var scnm = string.Empty;
                            var lablTx = string.Empty;
                            var lcn = string.Empty;
                            var ornt = string.Empty;
                            object majorDiv = null;
                            object minorDiv = null;
                            object grid = null;
                            if (scale != null)
                            {
                                // Scale="{StaticResource key}" is read as a markup extension that holds
                                // the key as its property name.
                                var scaleReference = axis.AttributePropertyValues[scale] as MarkupExtension;
                                // When the Scale value is not a markup extension, the raw
                                // attribute value is used as the key if it is a string.
                                scnm = scaleReference != null ? scaleReference.Properties.Keys.FirstOrDefault() : axis.AttributePropertyValues[scale] as string;
                            }
                            if (label != null)
                            {
                                lablTx = axis.AttributePropertyValues[label] as string;
                            }
                            if (location != null)
                            {
                                lcn = axis.AttributePropertyValues[location] as string;
                            }
                            if (orientation != null)
                            {
                                ornt = axis.AttributePropertyValues[orientation] as string;
                            }
                            if (majorDivisions != null)
                            {
                                majorDiv = axis.ElementPropertyValues[majorDivisions];
                            }
                            if (minorDivisions != null)
                            {
                                minorDiv = axis.ElementPropertyValues[minorDivisions];
                            }
                            if (solidLines != null)
                            {
                                grid = axis.ElementPropertyValues[solidLines];
                            }
                            // The tuple stores orientation before location, which is the order the
                            // rewrite pass relies on when it reads Item3 and Item4.
                            axes.Add(new Tuple<string, string, string, string, object, object, object>(scnm, lablTx, ornt, lcn, majorDiv, minorDiv, grid));
                        }
                    }
                }
            }

            // Replace the legacy scales and axes with the new format
            foreach (var property in elementToValidate.ElementPropertyValues.Keys)
            {
                if (property.Name == "Graph.Resources")
                {
                    var elements = elementToValidate.ElementPropertyValues[property] as IList<TypelessXamlElement>;

                    // remove all the scales
                    var oldElement = elements.ToList();
                    // This uses the same type-name filter as the gathering pass, so exactly the
                    // kinds of scale that were recorded are the ones removed.
                    var scalesToRemove = oldElement.Where(sub => sub.ParsedType.Name == "LinearDoubleScale" || sub.ParsedType.Name == "LogarithmicDoubleScale");
                    scalesToRemove.ForEach(sub => elements.Remove(sub));

                    // add doubleaxis
                    for (int i = 0; i < scales.Count; i++)
                    {
                        var info = scales[i] as Tuple<string, string, string, string>;
                        // Each scale pairs with the axis whose Scale names its key. When no axis
                        // names it, the axis at the same position is used, and when there is none
                        // the axis settings are left empty.
                        var axInfo = (string.IsNullOrEmpty(info.Item1) ? null : axes.FirstOrDefault(a => a.Item1 == info.Item1))
                            ?? (i < axes.Count ? axes[i] : new Tuple<string, string, string, string, object, object, object>(string.Empty, string.Empty, string.Empty, string.Empty, null, null, null));

                        // The replacement element is a DoubleAxis in the controls namespace, and
                        // it merges the settings of the scale and of its paired axis.
                        var daType = new TypelessXamlElement()
                        {
                            ParsedType = new NameWithNamespace("DoubleAxis", "http://schemas.ni.com/controls/2009/xaml/presentation")
                        };

                        // Create DoubleAxis objects from old format
                        var keyProp = new NameWithNamespace("Key", "http://schemas.microsoft.com/winfx/2006/xaml");
                        // The key goes into the XAML language namespace as x:Key, so that the
                        // StaticResource references added to Graph.Axes can resolve to this
                        // resource by the same key.
                        daType.AttributePropertyValues.Add(keyProp, info.Item1);

                        var rngProp = new NameWithNamespace("Range", "http://schemas.ni.com/controls/2009/xaml/presentation");
                        // Optional attributes are written only when they have a value; otherwise
                        // the DoubleAxis keeps its own defaults.
                        if (!string.IsNullOrEmpty(info.Item2))
                        {
                            daType.AttributePropertyValues.Add(rngProp, info.Item2);
                        }

                        var adstrProp = new NameWithNamespace("Adjuster", "http://schemas.ni.com/controls/2009/xaml/presentation");
                        if (!string.IsNullOrEmpty(info.Item3))
                        {
                            daType.AttributePropertyValues.Add(adstrProp, info.Item3);
                        }

                        var sclKndProp = new NameWithNamespace("ScaleKind", "http://schemas.ni.com/controls/2009/xaml/presentation");
                        if (!string.IsNullOrEmpty(info.Item4))
                        {
                            daType.AttributePropertyValues.Add(sclKndProp, info.Item4);
                        }

                        // Set axis properties
                        // Labels
                        var lblProp = new NameWithNamespace("Label", "http://schemas.ni.com/controls/2009/xaml/presentation");
                        if (!string.IsNullOrEmpty(axInfo.Item2))
                        {
                            daType.AttributePropertyValues.Add(lblProp, axInfo.Item2);
                        }

                        // Orientations
                        var locProp = new NameWithNamespace("Orientation", "http://schemas.ni.com/controls/2009/xaml/presentation");
                        // Item3 is the orientation and Item4 the location, matching the order in
                        // which the tuple was built in the first pass.
                        if (!string.IsNullOrEmpty(axInfo.Item3))
                        {
                            daType.AttributePropertyValues.Add(locProp, axInfo.Item3);
                        }

                        // Locations
                        var orProp = new NameWithNamespace("Location", "http://schemas.ni.com/controls/2009/xaml/presentation");
                        if (!string.IsNullOrEmpty(axInfo.Item4))
                        {
                            daType.AttributePropertyValues.Add(orProp, axInfo.Item4);
                        }

                        // Divisions
                        var majorProp = new NameWithNamespace("MajorDivisions", "http://schemas.ni.com/controls/2009/xaml/presentation");
                        // Major divisions are copied as an element property, as they were read,
                        // and are simply omitted when absent.
                        if (axInfo.Item5 != null)
                        {
                            daType.ElementPropertyValues.Add(majorProp, axInfo.Item5);
                        }

                        var minorProp = new NameWithNamespace("MinorDivisions", "http://schemas.ni.com/controls/2009/xaml/presentation");
                        if (axInfo.Item6 != null)
                        {
                            daType.ElementPropertyValues.Add(minorProp, axInfo.Item6);
                        }
                        else
                        {
                            // minor divs are null
                            var minorDivNull = new MarkupExtension()
                            {
                                Name = "Null"
                            };
                            // The x prefix is registered so that the Null extension resolves
                            // against the XAML language namespace.
                            minorDivNull.NamespacePrefixes.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
                            daType.AttributePropertyValues.Add(minorProp, minorDivNull);
                        }

                        // Grid
                        var gridProp = new NameWithNamespace("MajorGridLines", "http://schemas.ni.com/controls/2009/xaml/presentation");
                        if (axInfo.Item7 != null)
                        {
                            daType.ElementPropertyValues.Add(gridProp, axInfo.Item7);
                        }
                                               
                        // New axes are appended after any remaining resources, in the same order
                        // as the gathered scales.
                        elements.Add(daType);
                    }
                }

                else if (property.Name == "Graph.Axes")
                {
                    var elements = elementToValidate.ElementPropertyValues[property] as IList<TypelessXamlElement>;

                    // remove all the axes
                    var oldElement = elements.ToList();
                    // This removes every Axis child, whether or not it was paired with a scale.
                    var scalesToRemove = oldElement.Where(sub => sub.ParsedType.Name == "Axis");
                    scalesToRemove.ForEach(sub => elements.Remove(sub));
                 
                    // add axis references
                    for (int i = 0; i < scales.Count; i++)
                    {
                        // Add axis reference
                        var info = scales[i] as Tuple<string, string, string, string>;
                        // One reference is added per scale. Example: scales keyed "x" and "y"
                        // produce two StaticResource entries with ResourceKey "x" and "y", each
                        // pointing at the DoubleAxis created with that key.
                        var axisType = new TypelessXamlElement
                        {
                            ParsedType = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
                        };
                        axisType.AttributePropertyValues.Add(new NameWithNamespace("ResourceKey", "http://schemas.ni.com/controls/2009/xaml/presentation"), info.Item1);

                        elements.Add(axisType);
                    }
                }
           }
        }
    }
}
