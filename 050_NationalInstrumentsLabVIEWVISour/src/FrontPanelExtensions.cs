using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// A collection of helper extension methods related to the VI front panel (or other GUI's) in the
    /// LabVIEW source code model.
    /// </summary>
    public static class FrontPanelExtensions
    {
        /// <summary>
        /// Returns the "user visible" version of a property name.
        /// </summary>
        /// <param name="prop">The property name in a control class.</param>
        /// <returns>The user visible form of the name.</returns>
        public static string MakeUserVisiblePropertyName(string prop)
        {
            string propExternalName = prop;

            // Make a user visible form of the property path
            if (prop.Contains('.'))
            {
                // Only the segment after the first dot is kept, so "Slider.Value" becomes "Value"
                // and "A.B.C" becomes "B". A name with no dot is returned as is.
                propExternalName = prop.Split('.')[1];
            }
            return propExternalName;
        }

        /// <summary>
        /// Returns the hierarchical list of VI XAML elements.
        /// </summary>
        /// <param name="xamlElement">The hierarchical list you are requesting will start at <paramref name="xamlElement"/>.</param>
        /// <param name="includeOwnedItems">Whether or not owned objects should be returned in the hierarchical list.</param>
        /// <param name="sortNames">Whether or not the list should be returned sorted by name.</param>
        /// <returns>The hierarchical list of XAML elements.</returns>
        public static IEnumerable<XamlElement> GetHierarchicalControlList(this XamlElement xamlElement, bool includeOwnedItems, bool sortNames)
        {
            var elements = new List<XamlElement>();
            // Pre-order: an element comes before its descendants. Its children are still walked
            // even when the element itself is left out.
            if (IsUserVisible(xamlElement, includeOwnedItems))
            {
                elements.Add(xamlElement);
            }

            IEnumerable<XamlElement> children = xamlElement.Children.OfType<XamlElement>();
            if (sortNames)
            {
                // Sorting applies only among siblings of one parent, so the output keeps the tree
                // shape. The list is built once here so the ordering is not re-run during the
                // loop.
                children = children.OrderBy(proxy => proxy.GetName()).ToList();
            }

            foreach (var child in children)
            {
                // Recursion depth equals the depth of the element tree.
                elements.AddRange(child.GetHierarchicalControlList(includeOwnedItems, sortNames));
            }

            return elements;
        }

        /// <summary>
        /// Whether or not an element is user visible.
        /// </summary>
        /// <param name="xamlElement">The XAML element to test.</param>
        /// <param name="includeOwnedItems">Whether or not owned items should be included in this test.</param>
        /// <returns>true if the item is visible; false otherwise</returns>
        public static bool IsUserVisible(this XamlElement xamlElement, bool includeOwnedItems)
        {
            // the root panel is user visible
            if (xamlElement is FrontPanel)
            {
                return true;
            }

            IBuddyElement buddy = xamlElement as IBuddyElement;
            // Visible means a non-empty name and, unless includeOwnedItems is set, no owner
            // element. An element that is not an IBuddyElement never counts as owned.
            return !string.IsNullOrEmpty(xamlElement.Name.ToString()) && (includeOwnedItems || buddy == null || buddy.GetOwnerElement() == null);
        }

        /// <summary>
        /// Returns the control name plus 4 spaces times the indent depth - the root is 0 indent.
        /// </summary>
        /// <param name="control">The control whose name is to retrieve with indent.</param>
        /// <returns>The control name with indentation.</returns>
        public static string IndentedControlName(this XamlElement control)
        {
            // The root control is not shown.
            string indentedName = string.Empty;

            if (control != null)
            {
                indentedName = QualifiedName.ToStringOrDefault(control.Name);

                var element = (Element)control;

                // Walks from the control up to its FrontPanel, adding four spaces for each visible
                // element on the way, the control included. The panel itself adds none. A named
                // control directly on the panel gets 4 spaces; one inside a named container on the
                // panel gets 8; the panel gets 0.
                while (!((element as FrontPanel) != null))
                {
                    // Owned items count toward depth here because includeOwnedItems is true.
                    if (IsUserVisible(element as XamlElement, true))
                    {
                        indentedName = "    " + indentedName;
                    }

                    element = element.Parent;

                    // With no FrontPanel above, the walk ends at the top of the tree, keeping the
                    // indent counted so far.
                    if (element == null)
                    {
                        break;
                    }
                }
            }

            return indentedName;
        }
    }
}
