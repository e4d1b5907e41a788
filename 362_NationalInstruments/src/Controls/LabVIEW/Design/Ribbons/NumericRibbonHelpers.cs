using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

using NationalInstruments.Controls;
using NationalInstruments.Controls.Numerics;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides helper methods for customizing the representation of a numeric control.
    /// </summary>
    public static class NumericRibbonHelpers
    {
        // This represents the name used for the tag for transactions that change the type of a numeric control.
        private const string ChangeNumericControlTypeTag = "change numeric control type";

        /// <summary>
        /// Determines if the designer node is a child of array viewer.
        /// </summary>
        /// <param name="element">A designer node that represents a control.</param>
        /// <param name="owner">If this element is the first child of an array viewer, output this element,
        /// otherwise, output null.</param>
        /// <returns>True if this element is a child of an array viewer, false otherwise.</returns>
        private static bool IsInsideArray(FrameworkElement element, out ArrayViewerProxy owner)
        {
            // The cast throws if the visual's model is not a XamlElement, so callers must pass
            // controls that are backed by a XamlElement model.
            var model = (XamlElement)element.GetModelForVisual();
            return IsInsideArray(model, out owner);
        }

        /// <summary>
        /// Determines if the designer model is a child of array viewer.
        /// </summary>
        /// <param name="model">A model that represents a control</param>
        /// <param name="owner">If this element is the first child of an array viewer, output this element,
        /// otherwise, output null.</param>
        /// <returns>True if this element is a child of an array viewer, false otherwise.</returns>
        internal static bool IsInsideArray(XamlElement model, out ArrayViewerProxy owner)
        {
            var parentModel = model.Parent as XamlElement;
            // The owning array is found through the parent's owning element rather than through
            // the parent itself, because the control sits inside an intermediate element that the
            // array viewer owns.
            owner = parentModel != null ? parentModel.OwningXamlElement as ArrayViewerProxy : null;
            return owner != null;
        }

        /// <summary>
        /// Provides a generic way of changing the framework type for a map of FrameworkElements.
        /// </summary>
        /// <param name="selectedElements">The FrameworkElements we want to change.</param>
        /// <param name="genericArgs">Generic Args from the GenericListItemModel.</param>
        /// <param name="coreAdaptableTypes">Dictionary containing GenericArgs to Type.</param>
        public static void ChangeNumericRepresentation(
            IEnumerable<FrameworkElement> selectedElements,
            Type[] genericArgs,
            Dictionary<FrameworkElement, TypeArrayToTDictionary<Type>> coreAdaptableTypes)
        {
            // Only the first element's transaction manager is used, so every selected element must
            // share it, and an empty selection throws here. One transaction makes the whole
            // multi-control change a single undo step.
            using (var transaction = selectedElements.First().GetModelForVisual().TransactionManager.BeginTransaction("Change Data Type"))
            {
                // The tag lets other code recognise transactions that change a numeric control's
                // type.
                transaction.AddTag(new BasicTag(ChangeNumericControlTypeTag));
                // All the per-control replacements and data item retyping run before Commit, so a
                // failure part-way disposes the transaction without committing.
                ChangeNumericRepresentationCore(selectedElements, genericArgs, coreAdaptableTypes);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Changes the Numeric Control represented by the selectedItem depending on the specific number of dimensions.
        /// </summary>
        /// <param name="selectedElements">The FrameworkElement we want to change.</param>
        /// <param name="genericArgs">The number of dimensions specified in the GenericListItemModel.</param>
        /// <param name="coreAdaptableTypes">The set of different type(s) a core control could adapt to in order to humor
        /// the generic arguments a wrapper control type may have.</param>
        private static void ChangeNumericRepresentationCore(
            IEnumerable<FrameworkElement> selectedElements,
            Type[] genericArgs,
            Dictionary<FrameworkElement, TypeArrayToTDictionary<Type>> coreAdaptableTypes)
        {
            // Dictionary will eliminate control's DataItem registered more than twice.
            var allEntangledDataItems = new Dictionary<DataItem, Type>();

            foreach (var element in selectedElements)
            {
                // Every selected element must have an entry in the map, and genericArgs must be a
                // key of its inner dictionary, or the lookup throws.
                var typesByGenericArgs = coreAdaptableTypes[element];
                var newControlType = typesByGenericArgs[genericArgs];
                // All the types the control could adapt to are passed on, so that animations bound
                // to any of their entangled properties are found.
                var adaptableControlTypes = typesByGenericArgs.Values;
                ReplaceTypeOrUpdateDataItemDictionary(allEntangledDataItems, element, newControlType, adaptableControlTypes);
            }

            // Data items are retyped only after every element has been visited, and each one once,
            // even when several selected controls share it.
            ChangeTypeOfAllDataItems(allEntangledDataItems);
        }

        /// <summary>
        /// Provides a generic way of changing the framework type for a selected item.
        /// </summary>
        /// <param name="selectedElement">The FrameworkElement we want to change.</param>
        /// <param name="newFrameworkType">The new framework type will correspond to this input.</param>
        public static void ChangeNumericRepresentation(FrameworkElement selectedElement, Type newFrameworkType)
        {
            // Unlike the multi-element overload, this transaction gets no change-type tag.
            using (var transaction = selectedElement.GetModelForVisual().TransactionManager.BeginTransaction("Change Data Type"))
            {
                ChangeNumericRepresentationCore(selectedElement, newFrameworkType);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Adjusts the control and the data item associated with it if appropriate.
        /// </summary>
        /// <param name="selected">The FrameworkElement we want to change.</param>
        /// <param name="newControlType">The new framework should correspond to this input.</param>
        private static void ChangeNumericRepresentationCore(FrameworkElement selected, Type newControlType)
        {
            // Dictionary will eliminate control's DataItem registered more than twice.
            var allEntangledDataItems = new Dictionary<DataItem, Type>();

            // We pass a List<Type> containing the given control type and the new control proxy type we want
            // to change to into ReplaceTypeOrUpdateDataItemDictionary in order to handle the animations
            // on the original control.
            var allPossibleControlTypes = new List<Type>();
            // Both the current and the target type are listed, so that the entangled properties of
            // either one decide which animations are stale.
            allPossibleControlTypes.Add(selected.GetType());
            allPossibleControlTypes.Add(newControlType);
            ReplaceTypeOrUpdateDataItemDictionary(
                allEntangledDataItems,
                selected,
                newControlType,
                allPossibleControlTypes);

            ChangeTypeOfAllDataItems(allEntangledDataItems);
        }

        /// <summary>
        /// Replaces the control representing the given DataItem with another control of the specified type,
        /// or saves the DataItem to a Dictionary to be updated explicitly.
        /// </summary>
        /// <param name="allEntangledDataItems">A dictionary of all the Handles we will ultimately change.
        /// If we change a control right away, to the given type, we will not put its
        /// handle into this dictionary, however, if the given control has 2 ore more values entangled,
        /// we will put its corresponding handle into this Dictionary to be changed later.</param>
        /// <param name="selected">The control we want to changed.</param>
        /// <param name="newControlType">The new control type we want to change to. To this end,
        /// we will attempt to replace this particular control, as long as len(allEntangledDataTypes) = 0.
        /// If it turns out that len(allEntangledDataTypes) > 0, we will update the Dictionary with the
        /// the Handles and the new control types- these will be update later.</param>
        /// <param name="adaptableControlTypes">A list of types that the given control can adapt to, to
        /// accommodate the datatypes of the data items it wraps. This list is use to update animations
        /// that may or may not exist on a control and are bound to the value.</param>
        private static void ReplaceTypeOrUpdateDataItemDictionary(
            Dictionary<DataItem, Type> allEntangledDataItems,
            FrameworkElement selected,
            Type newControlType,
            IEnumerable<Type> adaptableControlTypes)
        {
            var currentControlModel = (XamlElement)selected.GetModelForVisual();
            var vi = VirtualInstrument.GetVirtualInstrument(currentControlModel);

            var oldType = selected.GetType();

            // A null type or the current type leaves the control and the dictionary untouched.
            if (newControlType != null && !oldType.Equals(newControlType))
            {
                ArrayViewerProxy owner;
                bool isInsideArray = IsInsideArray(selected, out owner);

                if (isInsideArray)
                {
                    var arrayModerator = currentControlModel as IProvidePropertyBindingBehavior;
                    // Each step yields null when the one before it is missing, and any null skips
                    // the array case entirely without replacing anything.
                    var typeMod = arrayModerator != null ? arrayModerator.CreateModerator() : null;
                    var propertyToChange = typeMod != null ? typeMod.GetDefaultProperty() : null;
                    // GetProperty returns null when the new control type lacks the default
                    // property, and then .PropertyType throws.
                    var type = propertyToChange != null ? newControlType.GetProperty(propertyToChange).PropertyType : null;

                    if (type != null)
                    {
                        // The element's property type becomes the array's type. For example, an
                        // int property in a 2-D array becomes int[,], and in a 1-D array int[].
                        // MakeArrayType(1) is avoided because it would give a multi-dimensional
                        // rank-1 array rather than int[].
                        type = owner.NumDimensions == 1 ? type.MakeArrayType() : type.MakeArrayType(owner.NumDimensions);

                        var datums = from idAndBinding in owner.BoundProperties()
                                     where idAndBinding.Property.Name.Equals("Value")
                                     select idAndBinding.DataItem;

                        // When the array's Value is bound, only the data items are retyped and the
                        // element type is expected to follow from them. Only an unbound array has
                        // its element replaced directly.
                        if (datums.Any())
                        {
                            foreach (var d in datums)
                            {
                                // The indexer overwrites rather than adds, so a data item reached
                                // twice keeps the type from the last visit instead of throwing.
                                allEntangledDataItems[d] = type;
                            }
                        }
                        else
                        {
                            owner.ReplaceElementWithType(newControlType);
                        }
                    }
                }
                else
                {
                    // This is the set of property names whose type depends on the data type, such
                    // as the bound value across all adaptable types.
                    var entangledProperties = new HashSet<string>(DataTypeChangeHelper.GetEntangledProperties(adaptableControlTypes));

                    // Remove any animations that are bound to entangled properties- these animations will be invalid once the control changes.
                    // The animation will regenerated when the control is added via a new setbindingexpression on "value" coming back
                    // from the DataItem.
                    foreach (DictionaryEntry control in selected.Resources)
                    {
                        var resource = control.Value as Storyboard;
                        if (resource != null)
                        {
                            bool removeAnimation = false;
                            foreach (Timeline childAnimation in resource.Children)
                            {
                                // One child timeline targeting an entangled property is enough to
                                // drop the whole storyboard.
                                if (entangledProperties.Contains(Storyboard.GetTargetProperty(childAnimation).Path))
                                {
                                    removeAnimation = true;
                                    break;
                                }
                            }

                            if (removeAnimation)
                            {
                                // First() throws if the model has no ResourceDictionary-typed
                                // property. The first such property is taken to be the one holding
                                // these storyboards.
                                var dictionaryEntry = currentControlModel.Properties.Where(p => p.PropertyType.Equals(typeof(ResourceDictionary))).First();
                                var modelExpression = (ModelExpression)currentControlModel.GetPropertyExpression(new PropertyIdentifier(dictionaryEntry.DisplayName));
                                var resourceDictionary = (ResourceDictionaryModelElement)modelExpression.Model;
                                // The storyboard is removed from the model, not from
                                // selected.Resources, so the enumeration being iterated is not
                                // modified directly by this code.
                                resourceDictionary.Remove(control.Key);

                                // Remove animation in animationProperties
                                var animationProperty = currentControlModel.Properties.Where(p => p.PropertyName.Equals("AnimationProperties.Animations", StringComparison.Ordinal)).First();
                                var animationPropertyValue = currentControlModel.GetPropertyValue(animationProperty);
                                var animationsContainer = (AnimationsContainer)animationPropertyValue.Value;
                                var animations = animationsContainer.Animations;
                                for (int i = 0; i < animations.Count; i++)
                                {
                                    var animation = animations[i];
                                    // Entries in the animations list are matched to the resource
                                    // by name, and the resource key's text must equal the
                                    // animation name. Only the first match is removed.
                                    if (animation.Name.Equals(control.Key.ToString(), StringComparison.Ordinal))
                                    {
                                        animations.RemoveAt(i);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    var dataItemBindings = from idAndBinding in currentControlModel.BoundProperties()
                                           where entangledProperties.Contains(idAndBinding.Property.Name)
                                           select idAndBinding;

                    // Bound entangled properties retype their data items instead, so the control
                    // adapts when the data type changes and is not replaced here.
                    if (dataItemBindings.Any())
                    {
                        foreach (var pair in dataItemBindings)
                        {
                            // The new type is read from the property with the same name on the new
                            // control type, and that property must exist there.
                            var type = newControlType.GetProperty(pair.Property.Name).PropertyType;
                            allEntangledDataItems[pair.DataItem] = type;
                        }
                    }
                    else
                    {
                        // Unbound controls are replaced outright. First() throws if there are no
                        // entangled properties.
                        currentControlModel.ReplaceWithType(newControlType, entangledProperties.First());
                    }
                }
            }
        }

        /// <summary>
        /// Changes the types of the data items in the specified dictionary.
        /// </summary>
        /// <param name="allEntangledDataItems">The dictionary containing the data items and the new types to change them to.</param>
        private static void ChangeTypeOfAllDataItems(Dictionary<DataItem, Type> allEntangledDataItems)
        {
            foreach (var pair in allEntangledDataItems)
            {
                var dataItem = pair.Key;
                // A null result means the CLR type has no built-in data type, and then that data
                // item is left unchanged.
                var newDataType = BuiltinDataType.FromType(pair.Value);
                if (newDataType != null)
                {
                    // Change the Type to the new type.
                    dataItem.AdaptToDiagramType = false;
                    dataItem.DataType = newDataType;
                }
            }
        }

        /// <summary>
        /// Determines if a type inherits from a generic type definition.
        /// </summary>
        /// <param name="type">The type to check if it inherits from the generic definition.</param>
        /// <param name="genericTypeDefinitions">The generic type definitions.</param>
        /// <returns>Returns true if the type inherits from a generic definition, false if it does not.</returns>
        public static bool TypeInheritsFromAnyGenericDefinition(Type type, params Type[] genericTypeDefinitions)
        {
            // Only the base-class chain is walked, not interfaces. The type itself is checked
            // first, and the loop ends after Object.
            for (Type currentType = type; currentType != null; currentType = currentType.BaseType)
            {
                if (currentType.IsGenericType)
                {
                    Type genericTypeDef = currentType.GetGenericTypeDefinition();

                    for (int i = 0; i < genericTypeDefinitions.Length; ++i)
                    {
                        if (genericTypeDef == genericTypeDefinitions[i])
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Initializes the check box based on the selected framework elements.
        /// </summary>
        /// <param name="selectedElements">The selected framework elements.</param>
        /// <param name="function">Gets the boolean associated with the selected framework element.</param>
        /// <param name="checkBox">The checkbox that indicates whether something is true or not.</param>
        public static void InitializeToggleButtonForSelection(IList<FrameworkElement> selectedElements, GetBooleanFromFrameworkElement function, ToggleButton checkBox)
        {
            // If not all the items are the same, use the null value.
            // Otherwise, set it to the item in the collection.
            bool firstItem = function.Invoke(selectedElements[0]);

            foreach (var element in selectedElements)
            {
                if (firstItem != function.Invoke(element))
                {
                    // A mixed selection shows the indeterminate state.
                    checkBox.IsChecked = null;
                    return;
                }
            }

            checkBox.IsChecked = firstItem;
        }
    }
}
