using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using Element = NationalInstruments.SourceModel.Element;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Utility methods for binding command symbols to Models
    /// </summary>
    public static class PropertySymbolCommandExtensions
    {
        /// <summary>
        /// Binds the specified command to the PropertySymbol of the underlying model.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="dependencyProperty">The target dependency property to which the property value will be bound.</param>
        /// <param name="targetProperty">The target property (PropertySymbol).</param>
        /// <param name="converter">The converter.</param>
        /// <param name="visual">The visual.</param>
        /// <param name="selection">The selection.</param>
        public static void BindToPropertySymbol(this PropertySymbolCommand command, DependencyProperty dependencyProperty, PropertySymbol targetProperty, IValueConverter converter, PlatformVisual visual, IEnumerable<IViewModel> selection)
        {
            // Only Element models that carry targetProperty are passed on; other selected view
            // models are skipped. The query is lazy and is evaluated by AttemptToCreate.
            var selectedElements = selection
                .Select(viewModel => viewModel.Model).OfType<Element>()
                .Where(model => model.GetAllProperties().Any(item => item.Key == targetProperty));
            var dataModel = command.PropertySymbolDataModelCreator.AttemptToCreate(selectedElements, targetProperty, null, command.StartTransaction);
            // The control binds to the data model's "Value" property, not to the elements
            // directly.
            BindToProperty(command, dataModel, dependencyProperty, "Value", converter, visual, selection);
        }

        /// <summary>
        /// Binds the specified command to a property of the first selected model of type <typeparamref name="T"/>.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="dependencyProperty">The target dependency property to which the property value will be bound.</param>
        /// <param name="sourcePropertyName">Property name on model to bind to.</param>
        /// <param name="converter">The converter.</param>
        /// <param name="visual">The visual.</param>
        /// <param name="selection">The selection.</param>
        public static void BindToModelProperty<T>(this PropertySymbolCommand command, DependencyProperty dependencyProperty, string sourcePropertyName, IValueConverter converter, PlatformVisual visual, IEnumerable<IViewModel> selection)
            where T : UIModel
        {
            var selectedElements = selection
                .Select(viewModel => viewModel.Model).OfType<T>();
            // Only the first model of type T is bound. First throws InvalidOperationException when
            // the selection holds none.
            BindToProperty(command, selectedElements.First(), dependencyProperty, sourcePropertyName, converter, visual, selection);
        }

        private static void BindToProperty(this PropertySymbolCommand command, object source, DependencyProperty dependencyProperty, string sourcePropertyName, IValueConverter converter, PlatformVisual visual, IEnumerable<IViewModel> selection)
        {
            PlatformBinding binding = PlatformBinding.CreateBinding(sourcePropertyName);
            binding.Converter = converter;
            // TwoWay binding sends control edits back through the converter's ConvertBack.
            binding.Mode = PlatformBindingMode.TwoWay;
            binding.Source = source;
            // The binding goes on the element returned by GetBindingTarget when there is one,
            // otherwise on the visual itself.
            var target = PropertySymbolCommand.GetBindingTarget(visual) ?? visual;
            target.SetBinding(dependencyProperty, binding);
        }
    }
}
