/*
 * Rewrites an intensity graph's XAML element. The IntensityDataSource attribute is renamed to
 * DataSource. Any HorizontalAxis or VerticalAxis property element whose type is Axis is replaced
 * by a DoubleAxis built from it. Replacements are found in one pass and written back in a second,
 * and MutateOldAxis does the conversion for each axis by copying a fixed set of attributes and
 * element properties into a new element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportPropertyValidator("IntensityGraph", "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class IntensityGraphPropertyValidator : IPropertyValidator
    {
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            // Collects name and new-axis pairs so that ElementPropertyValues is not modified while
            // its Keys are being enumerated in the loop below.
            List<Tuple<NameWithNamespace, TypelessXamlElement>> toBeChanged = new List<Tuple<NameWithNamespace, TypelessXamlElement>>();
            elementToValidate.RenameAttribute("IntensityDataSource", "DataSource");
            foreach (var name in elementToValidate.ElementPropertyValues.Keys)
            {
                if (name.Name == "IntensityGraph.HorizontalAxis" || name.Name == "IntensityGraph.VerticalAxis")
                {
                    
                    var axis = elementToValidate.ElementPropertyValues[name] as TypelessXamlElement;
                    // check for old axis
                    if (axis != null && axis.ParsedType.Name == "Axis")
                    {
                        TypelessXamlElement newAxis = MutateOldAxis(axis, name);
                        toBeChanged.Add(new Tuple<NameWithNamespace, TypelessXamlElement>(name, newAxis));
                    }
                }
            }
            foreach (var swap in toBeChanged)
            {
                elementToValidate.ElementPropertyValues[swap.Item1] = swap.Item2;
            }
        }
        /// <summary>
        /// Builds a DoubleAxis from an Axis element. Only these parts carry over: the Orientation,
        /// Label and Location attributes; the Axis.MajorDivisions, Axis.MinorDivisions and
        /// Axis.MajorGridLines element properties; and the Range and RangeAdjuster attributes of
        /// Axis.Scale. Anything else is dropped. For example, an Axis with a Label and a Scale that
        /// holds a Range, and with no MinorDivisions, yields a DoubleAxis with Label, Range and
        /// MinorDivisions set to x:Null.
        /// </summary>
        private TypelessXamlElement MutateOldAxis(TypelessXamlElement axis, NameWithNamespace name)
        {
            var newAxis = new TypelessXamlElement();
            newAxis.ParsedType = new NameWithNamespace("DoubleAxis", "http://schemas.ni.com/controls/2009/xaml/presentation");
            // Keys are matched by local name only, so their namespace is ignored, and the key
            // object that is found is reused in the new element.
            var oldOrientationName = axis.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "Orientation");
            var oldLabelName = axis.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "Label");
            var oldLocationName = axis.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "Location");
            var oldMajorDivisionsName = axis.ElementPropertyValues.Keys.FirstOrDefault(k => k.Name == "Axis.MajorDivisions");
            var oldMinorDivisionsName = axis.ElementPropertyValues.Keys.FirstOrDefault(k => k.Name == "Axis.MinorDivisions");
            var oldMajorGridLinesName = axis.ElementPropertyValues.Keys.FirstOrDefault(k => k.Name == "Axis.MajorGridLines");

            string oldOrientation = String.Empty;
            string oldLabel = String.Empty;
            string oldLocation = String.Empty;
            object oldMajorDivisions = null;
            object oldMinorDivisions = null;
            object oldMajorGridLines = null;

            if (oldOrientationName != null)
            {
                // The as-string cast turns a non-string attribute value into null, and that null
                // is what gets copied.
                oldOrientation = axis.AttributePropertyValues[oldOrientationName] as string;
                newAxis.AttributePropertyValues.Add(oldOrientationName, oldOrientation);
            }
            if (oldLabelName != null)
            {
                oldLabel = axis.AttributePropertyValues[oldLabelName] as string;
                newAxis.AttributePropertyValues.Add(oldLabelName, oldLabel);
            }
            if (oldLocationName != null)
            {
                oldLocation = axis.AttributePropertyValues[oldLocationName] as string;
                newAxis.AttributePropertyValues.Add(oldLocationName, oldLocation);
            }
            if (oldMajorDivisionsName != null)
            {
                oldMajorDivisions = axis.ElementPropertyValues[oldMajorDivisionsName];
                newAxis.ElementPropertyValues.Add(oldMajorDivisionsName, oldMajorDivisions);
            }
            if (oldMinorDivisionsName != null)
            {
                oldMinorDivisions = axis.ElementPropertyValues[oldMinorDivisionsName];
                newAxis.ElementPropertyValues.Add(oldMinorDivisionsName, oldMinorDivisions);
            }
            else
            {
                // With no MinorDivisions on the source, the new axis gets an explicit
                // MinorDivisions attribute holding the x:Null markup extension, with the prefix x
                // mapped to the XAML namespace.
                var nullExprsn = new MarkupExtension();
                nullExprsn.Name = "Null";
                nullExprsn.NamespacePrefixes.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
                newAxis.AttributePropertyValues.Add(new NameWithNamespace("MinorDivisions", "http://schemas.ni.com/controls/2009/xaml/presentation"), nullExprsn);
            }
            if (oldMajorGridLinesName != null)
            {
                oldMajorGridLines = axis.ElementPropertyValues[oldMajorGridLinesName];
                newAxis.ElementPropertyValues.Add(oldMajorGridLinesName, oldMajorGridLines);
            }

            var oldScaleName = axis.ElementPropertyValues.Keys.FirstOrDefault(k => k.Name == "Axis.Scale");
            TypelessXamlElement oldScale = null;
            if (oldScaleName != null)
            {
                // A Scale that is not a TypelessXamlElement contributes nothing.
                oldScale = axis.ElementPropertyValues[oldScaleName] as TypelessXamlElement;

                if (oldScale != null)
                {
                    var oldScaleRangeName = oldScale.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "Range");
                    var oldScaleAdjustersName = oldScale.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == "RangeAdjuster");

                    string oldScaleRange=string.Empty;
                    string oldScaleAdjuster=string.Empty;

                    if (oldScaleRangeName != null)
                    {
                        oldScaleRange = oldScale.AttributePropertyValues[oldScaleRangeName] as string;
                        newAxis.AttributePropertyValues.Add(oldScaleRangeName, oldScaleRange);
                    }
                    if (oldScaleAdjustersName != null)
                    {
                        oldScaleAdjuster = oldScale.AttributePropertyValues[oldScaleAdjustersName] as string;
                        // RangeAdjuster is written under the new name Adjuster while Range keeps
                        // its key, and both land on the axis itself rather than on a nested scale.
                        newAxis.AttributePropertyValues.Add(new NameWithNamespace("Adjuster", "http://schemas.ni.com/controls/2009/xaml/presentation"), oldScaleAdjuster);
                    }
                }
            }

            return newAxis;
        }
    }
}
