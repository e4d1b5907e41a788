/*
 * Rewrites a numeric pointer control element read from XAML into the newer scale form, changing it
 * in place. ValidateProperties forwards to ValidatePropertiesCore. That method first reads and
 * removes the ClassName.DependentScaleDefinition child, keeping its values in locals. It then
 * turns the ClassName.PrimaryScaleDefinition child into a Scale of type NumericScale. When a
 * dependent definition was found, the Scale is typed PrimaryNumericScale instead and gets a nested
 * DependentNumericScale built from the saved values. TryGetNamedElementValue and
 * RenameElementProperty match property keys by local name only, ignoring namespace. Subclasses
 * supply only ClassName, which drives every property name looked up.
 */
using System;
using System.Linq;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    /// <summary>
    /// Validator for Numeric Pointer Controls
    /// </summary>
    public abstract class NumericPointerPropertyValidator : IPropertyValidator
    {
        /// <summary>
        /// Entry point of IPropertyValidator; it delegates to the virtual core so a subclass can
        /// override the conversion while the interface call stays the same.
        /// </summary>
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            ValidatePropertiesCore(elementToValidate);
        }

        /// <summary>
        /// Converts the primary and dependent scale definitions of the control into scales.
        /// </summary>
        public virtual void ValidatePropertiesCore(TypelessXamlElement elementToValidate)
        {
            TypelessXamlElement dependentScaleDefToValidate;
            string visibility ="Visible";
            string interactionMode = null;
            string scaleVisibility = null;
            string map = null;
            string scaleLocation = null;

            TypelessXamlElement majorDivisionsElement = new TypelessXamlElement();
            TypelessXamlElement minorDivisionsElement = new TypelessXamlElement();
            // Tank detection is a substring test on ClassName, so glass tanks match as well:
            // "Int8GlassTank" sets isTank, while "Int8Knob" does not.
            bool isTank = ClassName.Contains("Tank") || ClassName.Contains("Slider");


            // The dependent definition has to be handled before the primary one. Its attributes
            // and division elements are kept in locals for re-attaching later, and whether it
            // existed decides the primary scale's type.
            bool existingDependentScale = TryGetNamedElementValue(
                elementToValidate,
                ClassName + ".DependentScaleDefinition",
                out dependentScaleDefToValidate);
            if (existingDependentScale)
            {
                // The values read here are copied onto the new dependent scale only when they are
                // not null.
                dependentScaleDefToValidate.TryGetNamedAttributeStringValue("ScaleVisibility", out scaleVisibility);
                dependentScaleDefToValidate.TryGetNamedAttributeStringValue("Map", out map);
                // A missing division child makes TryGetNamedElementValue set the local to null,
                // which replaces the placeholder instance created above, so that division is
                // skipped later.
                TryGetNamedElementValue(dependentScaleDefToValidate, "DependentNumericScaleDefinition.MajorDivisions", out majorDivisionsElement);
                TryGetNamedElementValue(dependentScaleDefToValidate, "DependentNumericScaleDefinition.MinorDivisions", out minorDivisionsElement);
                // The definition is removed only after its parts are read; the division elements
                // stay reachable through the locals.
                elementToValidate.RemoveNamedPropertyElement(ClassName + ".DependentScaleDefinition");
            }

            // The default is added only for tank or slider names, and an existing ScaleLocation of
            // any value is left untouched.
            if (isTank && !elementToValidate.TryGetNamedAttributeStringValue("ScaleLocation", out scaleLocation))
            {
                elementToValidate.AttributePropertyValues.Add(new NameWithNamespace("ScaleLocation",
                    elementToValidate.ParsedType.Namespace), "Near");
            }

            TypelessXamlElement scaleDefToValidate;
            if (TryGetNamedElementValue(
                elementToValidate,
                ClassName + ".PrimaryScaleDefinition",
                out scaleDefToValidate))
            {
                // The attribute is renamed in place, so its value is kept under the new Visibility
                // name.
                bool existingScaleVisibility = scaleDefToValidate.TryGetNamedAttributeStringValue("ScaleVisibility", out visibility);
                if (existingScaleVisibility)
                {
                    scaleDefToValidate.RenameAttribute("ScaleVisibility", "Visibility");
                }

                elementToValidate.RenameProperty("PrimaryScaleDefinition", "Scale");

                elementToValidate.RemoveNamedProperty("PrimaryScaleVisibility");

                // The type depends on the earlier lookup. A control that also had a
                // DependentScaleDefinition gets PrimaryNumericScale, so it can hold the nested
                // dependent scale added below, while a control with only a primary definition gets
                // NumericScale.
                if (existingDependentScale)
                {
                    scaleDefToValidate.ParsedType = new NameWithNamespace("PrimaryNumericScale",
                                            scaleDefToValidate.ParsedType.Namespace);
                }
                else
                {
                    scaleDefToValidate.ParsedType = new NameWithNamespace("NumericScale",
                                            scaleDefToValidate.ParsedType.Namespace);
                }

                // IsRangeEditable moves from the scale to an InteractionMode property on the
                // control. The comparison is case-sensitive: only the exact string "true" maps to
                // EditRange, and any other value, such as "false" or "True", maps to ReadOnly.
                if (scaleDefToValidate.TryGetNamedAttributeStringValue("IsRangeEditable", out interactionMode))
                {
                    scaleDefToValidate.RemoveNamedAttribute("IsRangeEditable");
                    if (interactionMode != null)
                    {
                        string mode = null;
                        if (interactionMode == "true")
                        {
                            mode = "EditRange";
                        }
                        else
                        {
                            mode = "ReadOnly";
                        }
                        elementToValidate.ElementPropertyValues.Add(new NameWithNamespace("InteractionMode",
                                elementToValidate.ParsedType.Namespace), mode);
                    }
                }


                // Division child keys are renamed to the NumericScale prefix, each keeping its own
                // namespace.
                RenameElementProperty(scaleDefToValidate, "NumericScaleDefinition.MajorDivisions", "NumericScale.MajorDivisions");
                RenameElementProperty(scaleDefToValidate, "NumericScaleDefinition.MinorDivisions", "NumericScale.MinorDivisions");
                if (existingDependentScale)
                {
                    // Builds the dependent scale from the values saved at the start, giving every
                    // new name the primary scale's namespace.
                    TypelessXamlElement dependentScaleElement = new TypelessXamlElement();

                    dependentScaleElement.ParsedType = new NameWithNamespace("DependentNumericScale",
                                            scaleDefToValidate.ParsedType.Namespace);

                    NameWithNamespace mapName = new NameWithNamespace("Map",
                                            scaleDefToValidate.ParsedType.Namespace);
                    NameWithNamespace visibilityName = new NameWithNamespace("Visibility",
                                                                scaleDefToValidate.ParsedType.Namespace);
                    NameWithNamespace majorDivisionsName = new NameWithNamespace("MajorDivisions",
                                            scaleDefToValidate.ParsedType.Namespace);
                    NameWithNamespace minorDivisionsName = new NameWithNamespace("MinorDivisions",
                                            scaleDefToValidate.ParsedType.Namespace);

                    // Each saved value is added only when present, so an absent Map or
                    // ScaleVisibility produces no attribute rather than a null one.
                    if (map != null)
                    {
                        dependentScaleElement.AttributePropertyValues.Add(mapName, map);
                    }
                    if (scaleVisibility != null)
                    {
                        dependentScaleElement.AttributePropertyValues.Add(visibilityName, scaleVisibility);
                    }
                    if (majorDivisionsElement != null)
                    {
                        dependentScaleElement.ElementPropertyValues.Add(majorDivisionsName, majorDivisionsElement);
                    }
                    if (minorDivisionsElement != null)
                    {
                        dependentScaleElement.ElementPropertyValues.Add(minorDivisionsName, minorDivisionsElement);
                    }

                    // The nested dependent scale is attached as an element property of the primary
                    // scale rather than of the control.
                    scaleDefToValidate.ElementPropertyValues.Add(new NameWithNamespace("niNumerics:PrimaryNumericScale.DependentScale", scaleDefToValidate.ParsedType.Namespace), dependentScaleElement);
                }

            }
        }


        /// <summary>
        /// Renames every element property key whose local name equals oldName, whatever its
        /// namespace, keeping each key's namespace. The matches are copied with ToList first
        /// because ReplaceKey changes the key collection that the query reads.
        /// </summary>
        private void RenameElementProperty(TypelessXamlElement value, string oldName, string newName)
        {
            var propertyElementsToRename = from nwns in value.ElementPropertyValues.Keys
                where nwns.Name == oldName
                select nwns;
            
            foreach (var nameWithNs in propertyElementsToRename.ToList())
            {
                value.ElementPropertyValues.ReplaceKey(nameWithNs, new NameWithNamespace(newName, nameWithNs.Namespace));
            }
        }

        /// <summary>
        /// Returns the first element property whose key name matches, ignoring namespace. It leaves
        /// value null and returns false when no key matches, or when the stored value is not a
        /// TypelessXamlElement, such as a plain string.
        /// </summary>
        protected bool TryGetNamedElementValue(TypelessXamlElement elementToValidate, string name, out TypelessXamlElement value)
        {
            value = null;
            var dict = elementToValidate.ElementPropertyValues;
            var registeredItem = dict.Keys.FirstOrDefault(nwns => nwns.Name == name);
            if (registeredItem != null)
            {
                if (dict[registeredItem] is TypelessXamlElement)
                {
                    value = (TypelessXamlElement)dict[registeredItem];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Element type name of the control. It prefixes the property names looked up, as in
        /// "Int8Tank.PrimaryScaleDefinition", and a Tank or Slider substring in it turns on the
        /// ScaleLocation default.
        /// </summary>
        protected abstract string ClassName { get; }
    }
}
