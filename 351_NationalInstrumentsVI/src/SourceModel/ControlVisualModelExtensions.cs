using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Extensions for <see cref="VisualModel"/>
    /// </summary>
    public static class ControlVisualModelExtensions
    {
        private const string WpfNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        /// <summary>
        /// Gets the data item if the element is bindable.
        /// </summary>
        /// <param name="controlModel">The control model.</param>
        /// <param name="dataItem">The data item.</param>
        /// <returns>Whether or not a valid data item could be found.</returns>
        public static bool TryGetDataItem(this VisualModel? controlModel, [NotNullWhen(true)] out DataItem? dataItem)
        {
            // Without a service scope the element cannot be turned into a bindable, so the method
            // reports no data item.
            if (controlModel?.ElementServices.ServiceScope is not null)
            {
                var bindable = controlModel.ToBindable();
                if (bindable is not null)
                {
                    dataItem = bindable.GetDefaultPropertyDataItem();
                    // A data item whose type is malformed counts as not found, so callers never
                    // receive a broken type on success.
                    return dataItem is not null && !dataItem.DataType.IsMalformedType();
                }
            }

            dataItem = null;
            return false;
        }

        /// <summary>
        /// Determines whether the a control is unwired. This covers the following cases:
        /// 1. Unbound Control - a control without a property binding
        /// 2. Control with unbound property binding
        /// </summary>
        /// <param name="controlModel">The control model.</param>
        /// <returns>Whether or not the control is unwired.</returns>
        public static bool IsControlUnwired(this VisualModel controlModel)
        {
            // A control with no usable data item is reported as wired, so only bindable controls
            // can count as unwired.
            if (TryGetDataItem(controlModel, out var dataItem))
            {
                // All() is true on an empty accessor list, so a data item with no accessors at all
                // counts as unwired.
                if (dataItem.DataAccessors.All(accessor => !accessor.Connected))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the XAML that represents this model instance.
        /// </summary>
        /// <param name="control">The control model</param>
        /// <param name="context">Xaml Generation context</param>
        /// <param name="customizeControl">action to be done to control</param>
        /// <returns>A grid element that contains the generated control XAML.</returns>
        public static TypelessXamlElement GenerateXamlForControl(this VisualModel control, XamlGenerationContext context, Action<TypelessXamlElement>? customizeControl)
        {
            var grid = new TypelessXamlElement(new NameWithNamespace("Grid", WpfNamespace));

            var controlXaml = XamlGenerationHelper.GenerateXamlForRootModel(control, context);

            // Get Resources from template place into new container
            var controlResourceNodeName = $"{controlXaml.ParsedType.Name}.Resources";
            // The null check covers a control without a helper; in that case the resources stay on
            // the control element.
            var helper = control?.XamlGenerationHelper;
            if (helper is not null)
            {
                var controlType = helper.ControlType;
                var resourceName = new NameWithNamespace(controlResourceNodeName, controlType.GetXmlnsFromType());
                // The resources move from the control to the wrapping grid, so the key must be
                // removed from the control first to avoid declaring them twice.
                if (controlXaml.ElementPropertyValues.ContainsKey(resourceName))
                {
                    var res = controlXaml.ElementPropertyValues[resourceName];
                    controlXaml.ElementPropertyValues.Remove(resourceName);
                    var gridResourceNodeName = $"{grid.ParsedType.Name}.Resources";
                    grid.ElementPropertyValues.Add(new NameWithNamespace(gridResourceNodeName, WpfNamespace), res);
                }
            }

            // Apply the two way binding from the style
            var bindable = control.ToBindable();
            // Binding changes apply only when the control has a default bindable property that
            // maps to an attribute already present in the generated XAML.
            if (bindable?.DefaultBindableProperty is not null
                && helper?.AttributeName(control, bindable.DefaultBindableProperty) is { } defaultPropertyName
                && controlXaml.AttributePropertyValues.TryGetValue(defaultPropertyName, out var bindingHook))
            {
                if (bindingHook is MarkupExtension binding)
                {
                    // Two-way mode with path "." binds the control straight to the data context,
                    // so edits flow back to the bound item.
                    binding.Properties[new NameWithNamespace("Mode")] = "TwoWay";
                    binding.Properties[new NameWithNamespace("Path")] = ".";
                }

                // The helper hook runs only when a binding attribute was found, even if that
                // attribute is not a markup extension.
                helper?.OnAddingToDataTemplate(control, controlXaml, context);
            }

            grid.ContentObjects.Add(controlXaml);

            // The caller's customization runs after the control is placed in the grid and sees the
            // final control element.
            customizeControl?.Invoke(controlXaml);

            // Every generated control gets a fixed 10-unit margin inside its grid.
            grid.AttributePropertyValues.Add(new NameWithNamespace("Margin", string.Empty), 10);
            return grid;
        }
    }
}
