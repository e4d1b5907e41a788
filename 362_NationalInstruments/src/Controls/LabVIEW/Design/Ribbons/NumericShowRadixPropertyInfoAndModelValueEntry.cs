using System;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using NationalInstruments.Controls.LabVIEW.Design.Modeling;
    using NationalInstruments.LabVIEW.Editor.Interfaces;
    using NationalInstruments.LabVIEW.VI.SourceModel;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.SourceModel.PropertyEditing;
    using NationalInstruments.SourceModel.Shell;

    /// <summary>
    /// This class represents the Radix visibility property info and model value entry.
    /// </summary>
    public class NumericShowRadixPropertyInfoAndModelValueEntry : PropertyInfoAndModelValueEntry
    {
        /// <summary>
        /// The Radix visible property identifier.
        /// </summary>
        public static readonly PropertyIdentifier RadixVisiblePropertyIdentifier = new PropertyIdentifier("RadixVisibility");

        private const string DisplayName = "Radix";

        /// <summary>
        /// Void constructor for <see cref="NumericShowRadixPropertyInfoAndModelValueEntry" />.
        /// </summary>
        public NumericShowRadixPropertyInfoAndModelValueEntry()
            : base(RadixVisiblePropertyIdentifier, DisplayName, typeof(System.Windows.Visibility))
        {
            ModelCreator = NumericShowRadixDataModel.GetCreator();
        }

        /// <summary>
        /// This class represents NumericShowRadixDataModel class.
        /// </summary>
        public sealed class NumericShowRadixDataModel : PropertyIdentifierDataModel
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="NumericShowRadixDataModel" /> class.
            /// </summary>
            /// <param name="models">The models.</param>
            private NumericShowRadixDataModel(IEnumerable<XamlElement> models) : base(models, RadixVisiblePropertyIdentifier, typeof(System.Windows.Visibility), DisplayName)
            {
            }

            /// <summary>
            /// Gets the visibility on one element.
            /// </summary>
            /// <param name="model">The model.</param>
            /// <returns>The radix visibility on one element.</returns>
            protected override object GetValueOnOneElement(XamlElement model)
            {
                if (model != null)
                {
                    // Only radix controls have a real RadixVisibility value. Every other control,
                    // and a null model, reports Collapsed.
                    if (NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(model.ReflectedType, typeof(RadixNumericTextBox<>)))
                    {
                        return model.GetValueProperty(RadixVisiblePropertyIdentifier);
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }

                return Visibility.Collapsed;
            }

            /// <summary>
            /// Determines whether the control type is radix numeric.
            /// </summary>
            /// <param name="controlType">Type of the control.</param>
            /// <returns>
            ///   <c>true</c> if control type is radix numeric; otherwise, <c>false</c>.
            /// </returns>
            private bool IsRadixNumeric(Type controlType)
            {
                return NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(controlType, typeof(RadixNumericTextBox<>));
            }

            /// <summary>
            /// Determines whether the control type is integer numeric.
            /// </summary>
            /// <param name="controlType">Type of the control.</param>
            /// <returns>
            ///   <c>true</c> if control type is integer numeric; otherwise, <c>false</c>.
            /// </returns>
            private bool IsIntegerNumeric(Type controlType)
            {
                // Only the signed and unsigned integer text boxes count as integer numerics.
                return typeof(Int64NumericTextBox) == controlType || typeof(Int32NumericTextBox) == controlType
                    || typeof(Int16NumericTextBox) == controlType || typeof(Int8NumericTextBox) == controlType
                    || typeof(UInt64NumericTextBox) == controlType || typeof(UInt32NumericTextBox) == controlType
                    || typeof(UInt16NumericTextBox) == controlType || typeof(UInt8NumericTextBox) == controlType;
            }

            /// <summary>
            /// Gets a value indicating whether is radix enabled.
            /// </summary>
            /// <value>
            ///   <c>true</c> if is radix enabled; otherwise, <c>false</c>.
            /// </value>
            public bool IsRadixEnabled
            {
                get
                {
                    foreach (var model in Models)
                    {
                        var controlType = model.ReflectedType;
                        // Radix is enabled if at least one selected model qualifies, and an empty
                        // selection gives false.
                        if (IsIntegerNumeric(controlType) || IsRadixNumeric(controlType))
                        {
                            return true;
                        }
                    }

                    return false;
                }
            }

            /// <summary>
            /// Sets the value on one model.
            /// </summary>
            /// <param name="model">The model.</param>
            /// <param name="value">The value of the radix indicator.</param>
            protected override void SetValueOnOneElement(XamlElement model, object value)
            {
                if (model != null)
                {
                    Type controlType = model.ReflectedType;
                    // A control that is already a radix control just stores the visibility. Any
                    // other integer control is replaced with its radix counterpart whatever value
                    // is passed.
                    if (IsRadixNumeric(controlType))
                    {
                        model.SetValueProperty(RadixVisiblePropertyIdentifier, value);
                    }
                    else if (IsIntegerNumeric(controlType))
                    {
                        Type radixControlType;
                        if (typeof(Int64NumericTextBox) == controlType)
                        {
                            radixControlType = typeof(Int64RadixNumericTextBox);
                        }
                        else if (typeof(Int32NumericTextBox) == controlType)
                        {
                            radixControlType = typeof(Int32RadixNumericTextBox);
                        }
                        else if (typeof(Int16NumericTextBox) == controlType)
                        {
                            radixControlType = typeof(Int16RadixNumericTextBox);
                        }
                        else if (typeof(Int8NumericTextBox) == controlType)
                        {
                            radixControlType = typeof(Int8RadixNumericTextBox);
                        }
                        else if (typeof(UInt64NumericTextBox) == controlType)
                        {
                            radixControlType = typeof(UInt64RadixNumericTextBox);
                        }
                        else if (typeof(UInt32NumericTextBox) == controlType)
                        {
                            radixControlType = typeof(UInt32RadixNumericTextBox);
                        }
                        else if (typeof(UInt16NumericTextBox) == controlType)
                        {
                            radixControlType = typeof(UInt16RadixNumericTextBox);
                        }
                        else if (typeof(UInt8NumericTextBox) == controlType)
                        {
                            radixControlType = typeof(UInt8RadixNumericTextBox);
                        }
                        else
                        {
                            // Integer types that are not listed above fall back to the 32-bit
                            // signed radix control.
                            radixControlType = typeof(Int32RadixNumericTextBox);
                        }

                        // The name and the selection tool are captured before the replacement,
                        // because the old proxied object no longer represents the control
                        // afterwards.
                        var controlName = model.XamlName;
                        var frontPanel = model.GetFirstAncestorOfType<FrontPanel>();

                        var current = SelectionTool.GetSelectionTool((FrameworkElement)model.ProxiedObject);

                        // Replace the type.
                        ArrayViewerProxy owner;
                        if (NumericRibbonHelpers.IsInsideArray(model, out owner))
                        {
                            owner.ReplaceElementWithType(radixControlType);
                        }
                        else
                        {
                            model.ReplaceWithType(radixControlType, "Value");
                        }

                        if (frontPanel != null && current != null)
                        {
                            // The replacement is looked up again by its name on the front panel.
                            var newControlModel = frontPanel.FindName(controlName);

                            ((FrameworkElement)model.ProxiedObject).Dispatcher.BeginInvoke(
                                () => current.SelectItem(newControlModel, false));
                        }
                    }
                }
            }

            /// <summary>
            /// Gets the creator.
            /// </summary>
            /// <returns>The creator.</returns>
            internal static PropertyIdentifierDataModelCreator GetCreator()
            {
                return _creator;
            }

            /// <summary>
            /// The creator.
            /// </summary>
            private static readonly PropertyIdentifierDataModelCreator _creator = new NumericShowRadixDataModel.NumericShowRadixDataModelCreator();

            /// <summary>
            /// This class represents NumericShowRadixDataModelCreator class.
            /// </summary>
            private class NumericShowRadixDataModelCreator : PropertyIdentifierDataModelCreator
            {
                /// <summary>
                /// Constructs the data model.
                /// </summary>
                /// <param name="models">The models.</param>
                /// <param name="property">The property.</param>
                /// <param name="propertyType">Type of the property.</param>
                /// <param name="startTransaction">if set to <c>true</c> [start transaction].</param>
                /// <returns>The PropertyIdentifierDataModel.</returns>
                protected override PropertyIdentifierDataModel ConstructDataModel(IEnumerable<XamlElement> models, PropertyIdentifier property, Type propertyType, bool startTransaction)
                {
                    return new NumericShowRadixDataModel(models);
                }

                /// <summary>
                /// Identifies the type of the property on all models.
                /// </summary>
                /// <param name="models">The models.</param>
                /// <param name="property">The property.</param>
                /// <returns>The visibility type.</returns>
                protected override Type IdentifyPropertyTypeOnAllModels(IEnumerable<XamlElement> models, PropertyIdentifier property)
                {
                    Type propertyType = typeof(Visibility);
                    foreach (var model in models)
                    {
                        // The radix property is offered only when every model is a
                        // NumericTextBase. A single other control makes the type null for the
                        // whole selection.
                        if (!NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(model.ReflectedType, typeof(NumericTextBase<,>)))
                        {
                            propertyType = null;
                            break;
                        }
                    }

                    return propertyType;
                }
            }
        }
    }
}
