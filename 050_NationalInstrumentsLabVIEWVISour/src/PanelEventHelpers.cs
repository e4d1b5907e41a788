/*
 * Answers designer queries about a front panel: finding the enclosing FrontPanelCanvas of a
 * visual, turning display names into XamlNames, and listing controls, animations and bindable
 * property names. Most public methods first map a WPF visual to its model XamlElement with
 * DesignerNodeHelpers.GetModelForVisual, then walk that model's Children recursively or scan its
 * Properties. String-conversion checks rely on the TypeConverters import, which is filled lazily
 * by composing this object into the model host's CompositionContainer the first time such a check
 * is needed. _importSatisfied is shared by every such path so the batch is composed only once
 * after a successful Compose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;

    using NationalInstruments.SourceModel.DataTypes;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.PropertyEditing;

    public class PanelEventHelpers : IPanelEventHelpers
    {
        /// <summary>
        /// Becomes true after this instance has been composed into a container, which fills Host
        /// and TypeConverters; every composing path checks it first.
        /// </summary>
        private bool _importSatisfied;
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Returns el itself when it is a FrontPanelCanvas, otherwise the nearest ancestor that is
        /// one, following FrameworkElement.Parent (the logical tree); returns null for a null el or
        /// when no ancestor matches.
        /// </summary>
        public Canvas FindFrontPanelCanvas(FrameworkElement el)
        {
            if (el == null) 
                return null;
            if (el is FrontPanelCanvas)
                return el as Canvas;

            // The direct parent is tested before the loop, so the loop only runs when the parent
            // is not a FrontPanelCanvas.
            var ret = el.Parent as FrontPanelCanvas;
            while (ret == null && el != null)
            {
                // A parent that is not a FrameworkElement makes el null, which ends the walk and
                // returns null.
                el = el.Parent as FrameworkElement;
                if (el != null)
                    ret = el as FrontPanelCanvas;
            }

            return ret;
        }

        /// <summary>
        ///  Find the specified control in the tree starting from the given parent control.
        /// </summary>
        /// <param name="panelElement">Control to start looking from.</param>
        /// <param name="xamlName">The name of the control to find (XamlName)</param>
        /// <returns>The found element</returns>
        private XamlElement FindControlByXamlName(XamlElement panelElement, string xamlName)
        {
            
            // Depth-first, pre-order search with case-sensitive ordinal matching; the root is
            // tested first, then each child before its own subtree, so the first match in tree
            // order wins.
            if (string.CompareOrdinal(xamlName, panelElement.XamlName) == 0)
            {
                return panelElement;
            }
            else
            {   
                // for each child in the children collection 
                foreach (XamlElement child in panelElement.Children)
                {
                    // Testing the child here returns sooner; the recursive call would otherwise
                    // test it again as its own root.
                    if (child.XamlName != null && string.CompareOrdinal(child.XamlName, xamlName) == 0)
                    {
                        return child;
                    }
                    
                    // Only children that have children are searched; a null result means the scan
                    // moves on to the next sibling.
                    if (child.Children.Count > 0)
                    {
                        XamlElement possibleMatch = FindControlByXamlName(child, xamlName);
                        if (possibleMatch != null)
                        {
                            return possibleMatch;
                        }
                    }
                }
            }

            // couldn't find it
            return null;
        }

        /// <summary>
        /// Same depth-first walk as FindControlByXamlName, but matches on Name.ToString() and
        /// returns the match's XamlName; a root match returns displayName itself rather than the
        /// root's XamlName.
        /// </summary>
        private string ControlNameFromDisplayNameInternal(XamlElement panelElement, string displayName)
        {
            // The root's Name is dereferenced without a null check, unlike the children's Name
            // below.
            if (string.CompareOrdinal(displayName, panelElement.Name.ToString()) == 0)
            {
                return displayName;
            }
            else
            {
                // for each child in the children collection 
                foreach (XamlElement child in panelElement.Children)
                {
                    if (child.Name != null && string.CompareOrdinal(child.Name.ToString(), displayName) == 0)
                    {
                        // This is the translation the method exists for: display name in, XamlName
                        // out.
                        return child.XamlName;
                    }
                    
                    if (child.Children.Count > 0)
                    {
                        string possibleMatch = ControlNameFromDisplayNameInternal(child, displayName);
                        if (possibleMatch != null)
                        {
                            return possibleMatch;
                        }
                    }
                }
            }


            // couldn't find it
            return null;

        }

        /// <summary>
        /// The direct cast throws if the visual's model is not a XamlElement; a display name found
        /// nowhere in the tree yields null.
        /// </summary>
        public string ControlNameFromDisplayName(Panel parent, string displayName)
        {
            XamlElement startingPointParent = (XamlElement)DesignerNodeHelpers.GetModelForVisual(parent);
            return this.ControlNameFromDisplayNameInternal(startingPointParent, displayName);
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<String> PopulateAnimationList(Canvas parent, string controlName)
        {
            // A null controlName gives an empty list, never null.
            List<String> lstAnimationNames = new List<string> { };

            if (controlName == null)
            {
                return lstAnimationNames;
            }

            XamlElement startingPointParent = (XamlElement)DesignerNodeHelpers.GetModelForVisual(parent);
            var curControl = this.FindControlByXamlName(startingPointParent, controlName);

            // The FrontPanel itself has no animations listed; any other match is cast to
            // FrontPanelModelElement, so a match of another XamlElement type would throw
            // InvalidCastException.
            if (curControl != null && !(curControl is FrontPanel))
            {
                var animations = FrontPanelModelElementHelper.GetAnimations((FrontPanelModelElement)curControl);
                foreach (var animation in animations)
                {
                    lstAnimationNames.Add(animation.Name);
                }
            }

            // Sorted with the default string comparer.
            lstAnimationNames.Sort();
            return lstAnimationNames;
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<String> PopulatePropertyNameList(Canvas parent, string controlName, Type typeMatch)
        {
            // Passing false skips the string-conversion filter, so no composition is triggered.
            return PopulatePropertyNameList(parent, controlName, typeMatch, false);
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<String> PopulatePropertyNameList(Canvas parent, string controlName, Type typeMatch, bool mustConvertFromString)
        {
            List<String> propertyNameList = new List<string> { };
            if (controlName == null)
            {
                return propertyNameList;
            }

            XamlElement startingPointParent = (XamlElement)DesignerNodeHelpers.GetModelForVisual(parent);

            // A controlName equal to the root's display Name selects the root through the visual
            // overload; any other value is treated as a XamlName searched in the tree, and an
            // unknown name leaves the list empty.
            if (string.CompareOrdinal(controlName, startingPointParent.Name.ToString()) == 0)
            {
                propertyNameList = this.PopulatePropertyNameList(parent, typeMatch, mustConvertFromString);
            }
            else
            {
                var curControl = this.FindControlByXamlName(startingPointParent, controlName);

                if (curControl != null)
                {
                    propertyNameList = this.PopulatePropertyNameList(curControl, typeMatch, mustConvertFromString);
                }
            }

            propertyNameList.Sort();
            return propertyNameList;
        }

        private List<String> PopulatePropertyNameList(XamlElement modelElement, Type typeMatch, bool mustConvertFromString)
        {
            List<String> propertyNameList = new List<string> { };

            // Composition must happen before CanConvertFromString reads TypeConverters, which is
            // only consulted when mustConvertFromString is true.
            if (mustConvertFromString && !_importSatisfied)
            {
                var batch = new CompositionBatch();
                batch.AddPart(this);
                modelElement.Host.CompositionContainer.Compose(batch);
                _importSatisfied = true;
            }

            IEnumerable<PropertyEntry> pList = modelElement.Properties;

            foreach (PropertyEntry curProp in pList)
            {
                // A null typeMatch accepts every property; otherwise the type must be equal
                // exactly, so a derived type does not match. Convertibility is tested only when
                // requested, then bindability and the name-prefix exclusion apply.
                if (typeMatch == null || curProp.PropertyType == typeMatch)
                {
                    if ((mustConvertFromString && this.CanConvertFromString(curProp.PropertyType)) || !mustConvertFromString)
                        if (PanelEventHelpers.PropertyIsBindable(modelElement, curProp) && !ExcludePropertyByName(curProp.PropertyName)) {
                        propertyNameList.Add(curProp.PropertyName);
                    } 
                }
            }

            propertyNameList.Sort();
            return propertyNameList;
        }

        /// <summary>
        /// Filled by composition; each entry lazily creates a TypeConverter whose metadata names
        /// the type it converts.
        /// </summary>
        [ImportMany]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<TypeConverter, ITypeConverterMetadata>> TypeConverters { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<String> PopulatePropertyNameList(DependencyObject element, Type typeMatch,
            bool mustConvertFromString)
        {
            // The direct cast applies only on first composition; the later "as" lookup lets a
            // visual with no XamlElement model produce an empty list.
            if (mustConvertFromString && !_importSatisfied)
            {
                XamlElement model = (XamlElement)DesignerNodeHelpers.GetModelForVisual(element);
                var batch = new CompositionBatch();
                batch.AddPart(this);
                model.Host.CompositionContainer.Compose(batch);
                _importSatisfied = true;
            }
            List<String> propertyNameList = new List<string> { };
            XamlElement startingPointParent = DesignerNodeHelpers.GetModelForVisual(element) as XamlElement;

            if (startingPointParent != null)
            {
                IEnumerable<PropertyEntry> pList = startingPointParent.Properties;

                foreach (PropertyEntry curProp in pList)
                {
                    if (typeMatch == null || curProp.PropertyType == typeMatch)
                    {
                        if ((mustConvertFromString && this.CanConvertFromString(curProp.PropertyType)) || !mustConvertFromString)
                            if (PanelEventHelpers.PropertyIsBindable(startingPointParent, curProp) && !ExcludePropertyByName(curProp.PropertyName))
                            {
                            propertyNameList.Add(curProp.PropertyName);
                        }
                    }
                }
            }

            propertyNameList.Sort();

            return propertyNameList;
        }

        /// <summary>
        /// Ordinal, case-sensitive prefix test, so a name such as "EventPropertiesFoo" is excluded
        /// too while "eventProperties" is not.
        /// </summary>
        private static bool ExcludePropertyByName(String propertyName)
        {
            return propertyName.StartsWith("DesignerNodeProperties", StringComparison.Ordinal) ||
                propertyName.StartsWith("ControlMapInfo", StringComparison.Ordinal) ||
                propertyName.StartsWith("AnimationProperties", StringComparison.Ordinal) ||
                propertyName.StartsWith("EventProperties", StringComparison.Ordinal);
        }

        /// <summary>
        /// All four must hold: always browsable in editors, writable, a dependency property on the
        /// element, and of a type the binding layer supports according to DataItemHelpers.
        /// </summary>
        private static bool PropertyIsBindable(XamlElement element, PropertyEntry entry)
        {
            return entry.Browsable == System.ComponentModel.EditorBrowsableState.Always
                && !entry.IsReadOnly
                && element.IsDependencyProperty(entry.PropertyName)
                && DataItemHelpers.IsTypeSupportedByBinding(BuiltinDataType.FromType(entry.PropertyType));
        }

        /// <summary>
        /// String targets need no converter. Otherwise the first imported converter registered for
        /// exactly targetType is asked whether it can convert from string; no converter, a refusal,
        /// or one of the three caught exceptions gives false, and other exceptions propagate.
        /// </summary>
        private bool CanConvertFromString(Type targetType)
        {
            if (targetType == typeof(string))
            {
                return true;
            }
            else
            {
                bool canConvert = false;
                // When several converters register the same type, the first in import order is
                // used.
                Lazy<TypeConverter, ITypeConverterMetadata> tCMapping =
                    (from tc in this.TypeConverters where tc.Metadata.ConvertedType == targetType select tc).FirstOrDefault();

                if (tCMapping != null)
                {
                    try
                    {
                        // Reading Value creates the converter on first access, so construction
                        // failures surface here as well.
                        if (tCMapping.Value.CanConvertFrom(null, typeof(string)))
                        {
                            canConvert = true;
                        }
                    }
                    catch (NotSupportedException)
                    {
                        canConvert = false;
                    }
                    catch (FormatException)
                    {
                        canConvert = false;
                    }
                    catch (NullReferenceException)
                    {
                        canConvert = false;
                    }
                }

                return canConvert;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This is what the converter throws")]
        public bool CanConvertString(FrameworkElement element, string name, string value)
        {
            Type targetType = null;

            XamlElement startingPointParent =
                (XamlElement)DesignerNodeHelpers.GetModelForVisual(element);

            if (!_importSatisfied)
            {
                var batch = new CompositionBatch();
                batch.AddPart(this);
                startingPointParent.Host.CompositionContainer.Compose(batch);
                _importSatisfied = true;
            }

            bool conversionSuccess = false;

            IEnumerable<PropertyEntry> pList = startingPointParent.Properties;
            foreach (PropertyEntry curProp in pList)
            {
                if (curProp.PropertyName == name)
                {
                    targetType = curProp.PropertyType;
                    break;
                }
            }

            // An unknown property name cannot take a string value.
            if (targetType == null)
                return false;

            // Rejects types with no converter or whose converter refuses strings before any
            // conversion is attempted.
            if (!this.CanConvertFromString(targetType))
                return false;
            if (targetType == typeof(string))
            {
                return true;
            }
            else
            {
                Lazy<TypeConverter, ITypeConverterMetadata> tCMapping =
                    (from tc in this.TypeConverters where tc.Metadata.ConvertedType == targetType select tc).FirstOrDefault();

                if (tCMapping == null)
                {
                    // No converter for this type is available.
                    return false;
                }
                else
                {
                    TypeConverter converter = tCMapping.Value;
                    try
                    {
                        // Some type converters will throw a NotSupportedException like this:
                        //'{0}' is not a valid value for {1}.
                        // when this is converted back, so we need to catch that so we don't break on encountering it.
                        converter.ConvertFrom(null, System.Globalization.CultureInfo.CurrentCulture, value);
                        // The converted object is discarded; only whether ConvertFrom threw
                        // matters.
                        conversionSuccess = true;
                    }
                    catch (NotSupportedException)
                    {
                        conversionSuccess = false;
                    }
                    catch (FormatException)
                    {
                        conversionSuccess = false;
                    }
                    catch (NullReferenceException)
                    {
                        conversionSuccess = false;
                    }
                }

                return conversionSuccess;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<String> PopulateControlList(Canvas parent)
        {
            // The root is listed first with no indent, and its direct children start one level in.
            int indent = 1;
            List<String> lstControlNames = new List<string> { };

            XamlElement startingPointParent = (XamlElement)DesignerNodeHelpers.GetModelForVisual(parent);

            if (startingPointParent != null)
            {
                lstControlNames.Add(startingPointParent.Name.ToString());
                this.PopulateControlChildren(startingPointParent, lstControlNames, indent);
            }

            return lstControlNames;
        }

        /// <summary>
        /// Each level adds four spaces, so depth 1 yields "    Name" and depth 2 eight spaces;
        /// names are added in pre-order so the flat list reads like an indented tree.
        /// </summary>
        private void PopulateControlChildren(XamlElement parent, List<String> clist, int indent)
        {
            string indentStr = string.Empty;
            for (int i = 0; i < indent; i++)
            {
                indentStr += "    ";
            }

            foreach (XamlElement curProp in parent.Children)
            {
                var element = curProp as FrontPanelModelElement;
                // A FrontPanelModelElement that has an owner element is skipped along with its
                // whole subtree; children of other types are always visited.
                if (element == null || element.GetOwnerElement() == null)
                {
                    string curChildName = curProp.Name.ToString();

                    // An unnamed child is left out of the list, but its children are still walked.
                    if (!string.IsNullOrEmpty(curChildName))
                    {
                        clist.Add(indentStr + curChildName);
                    }

                    if (curProp.Children.Count > 0)
                    {
                        this.PopulateControlChildren(curProp, clist, indent + 1);
                    }
                }
            }
        }
    }
}
