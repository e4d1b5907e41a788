/*
 * Extension methods on VisualModel: one finds a control's default data item, one tests whether the
 * control is unwired, and one wraps the control's generated XAML in a WPF Grid. IsControlUnwired
 * builds on TryGetDataItem. GenerateXamlForControl generates the root element and moves its
 * control resources onto the wrapper Grid. It then makes the default property binding two-way,
 * lets the caller adjust the root, and gives the wrapper a margin.
 */
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Core.DataModel;
using NationalInstruments.CommonModel;
using System;

namespace NationalInstruments.VI.SourceModel
{
    public static class ControlVisualModelExtensions
    {
        /// <summary>
        /// The XAML presentation namespace, used for the wrapper Grid element and its Resources
        /// property.
        /// </summary>
        private const string WpfNamespace = @"http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        public static bool TryGetDataItem(this VisualModel controlModel, out DataItem dataItem)
        {
            // A null control, or one whose element services have no service scope, returns false
            // with dataItem set to null.
            if (controlModel?.ElementServices.ServiceScope != null)
            {
                var bindable = controlModel.ToBindable();
                if (bindable != null)
                {
                    dataItem = bindable.GetDefaultPropertyDataItem();
                    // When the item's data type is malformed the method returns false, but
                    // dataItem stays set to that item rather than null.
                    return dataItem != null && !dataItem.DataType.IsMalformedType();
                }
            }
            dataItem = null;
            return false;
        }

        public static bool IsControlUnwired(this VisualModel controlModel)
        {
            if (controlModel.TryGetDataItem(out var dataItem))
            {
                // All is true for an empty accessor list, so a data item with no accessors counts
                // as unwired; a control with no usable data item counts as wired.
                bool areAllAccessorsUnwired = dataItem.DataAccessors.All(accessor => !accessor.Connected);
                if (areAllAccessorsUnwired)
                {
                    return true;
                }
            }

            return false;
        }

        public static TypelessXamlElement GenerateXamlForControl(this VisualModel control, XamlGenerationContext context, Action<TypelessXamlElement> customizeControl)
        {
            var generatedElement = new TypelessXamlElement(new NameWithNamespace("Grid", WpfNamespace));
            var rootModel = control.GenerateXamlForRootModel(context);

            // The key is the root type name plus ".Resources" in the control type's XML namespace;
            // for a root type named Slider it is "Slider.Resources".
            string controlResourcesName = rootModel.ParsedType.Name + ".Resources";
            var controlModel = control?.XamlGenerationHelper;
            if (controlModel != null)
            {
                var controlType = controlModel.ControlType;
                var controlTypeResourceDictionaryKey = new NameWithNamespace(controlResourcesName, controlType.GetXmlnsFromType());

                // Move the control's resources onto the wrapping grid.
                if (rootModel.ElementPropertyValues.ContainsKey(controlTypeResourceDictionaryKey))
                {
                    var dataTemplate = rootModel.ElementPropertyValues[controlTypeResourceDictionaryKey];
                    // The resources move rather than being copied: they are removed from the root
                    // and stored as "Grid.Resources" in the WPF namespace on the wrapper.
                    rootModel.ElementPropertyValues.Remove(controlTypeResourceDictionaryKey);

                    var wrapperName = generatedElement.ParsedType.Name + ".Resources";
                    generatedElement.ElementPropertyValues.Add(
                        new NameWithNamespace(wrapperName, WpfNamespace),
                        dataTemplate);
                }
            }

            if (control.ToBindable()?.DefaultBindableProperty != null)
            {
                NameWithNamespace propertyName = control.XamlGenerationHelper.AttributeName(control, control.ToBindable().DefaultBindableProperty);
                if (propertyName != null && rootModel.AttributePropertyValues.TryGetValue(propertyName, out var propertyValue))
                {
                    // Interactive Control Properties should bind both ways so that any change
                    // also updates the underlying control model property.
                    if (propertyValue is MarkupExtension binding)
                    {
                        // Only a markup extension value is rewritten, to two-way mode with path
                        // "."; OnAddingToDataTemplate still runs for any value found under the
                        // attribute name.
                        binding.Properties["Mode"] = nameof(System.Windows.Data.BindingMode.TwoWay);
                        binding.Properties["Path"] = ".";
                    }

                    controlModel?.OnAddingToDataTemplate(control, rootModel, context);
                }
            }

            generatedElement.ContentObjects.Add(rootModel);

            // The caller's customization runs after the root is placed in the grid, and it
            // receives the root element, not the wrapper.
            customizeControl?.Invoke(rootModel);

            // Add a small margin around default appearance.
            generatedElement.AttributePropertyValues.Add(new NameWithNamespace("Margin", string.Empty), 10);

            return generatedElement;
        }
    }
}
