using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Provides extension methods on PropertySymbolCommands.
    /// </summary>
    public static class PropertySymbolCommandExtensions
    {
        /// <summary>
        /// Binds the <paramref name="command"/> to the property symbol on the selected objects.
        /// </summary>
        /// <param name="command">PropertySymbolCommand to be bound to the given targetProperty.</param>
        /// <param name="dependencyProperty">DependencyProperty of the visual to be used in binding.</param>
        /// <param name="targetProperty">targetProperty on selected objects which may contain the symbol.</param>
        /// <param name="creator">PropertySymbolDataModelCreator used to create the data model that will be used as the datacontext.</param>
        /// <param name="converter">IValueConverter to be used in binding.</param>
        /// <param name="visual">PlatformVisual to be bound to.</param>
        /// <param name="selection">An enumerable containing view models that are currently selected.</param>
        public static void BindToPropertySymbol(
            this PropertySymbolCommand command,
            DependencyProperty dependencyProperty,
            PropertySymbol targetProperty,
            PropertySymbolDataModelCreator creator,
            IValueConverter converter,
            PlatformVisual visual,
            IEnumerable<IViewModel> selection)
        {
            // Only selected elements that actually carry the target property take part. The list
            // may be empty.
            var selectedModels = selection.GetSelectedModels<Element>()
                .Where(model => model.AllProperties.Contains(targetProperty));
            // ToList snapshots the filtered selection before it is handed to the creator.
            var dataModel = creator.AttemptToCreate(
                selectedModels.ToList(), 
                targetProperty, 
                command.StartTransaction);

            // The visual binds to the data model's Value property.
            command.BindToProperty(dataModel, dependencyProperty, "Value", converter, visual, selection);
        }

        /// <summary>
        /// Binds the <paramref name="command"/> to the selected model of type T.
        /// </summary>
        /// <typeparam name="T">The type of the selected object the binding is taking place on.</typeparam>
        /// <param name="command">PropertySymbolCommand to be bound.</param>
        /// <param name="dependencyProperty">DependencyProperty of the visual to be used in binding.</param>
        /// <param name="sourcePropertyName">The string name of the model object that the command's visual will be bound to.</param>
        /// <param name="converter">IValueConverter to be used in binding.</param>
        /// <param name="visual">PlatformVisual to be bound to.</param>
        /// <param name="selection">An enumerable containing view models that are currently selected.</param>
        public static void BindToModelProperty<T>(
            this PropertySymbolCommand command,
            DependencyProperty dependencyProperty,
            string sourcePropertyName,
            IValueConverter converter,
            PlatformVisual visual,
            IEnumerable<IViewModel> selection)
            where T : UIModel
        {
            // First throws when no selected model is a T, and only the first T is bound when
            // several are selected.
            var selectedModels = selection.Select(viewModel => viewModel.Model).OfType<T>();
            command.BindToProperty(selectedModels.First(), dependencyProperty, sourcePropertyName, converter, visual, selection);
        }

        /// <summary>
        /// Returns the appropriate <see cref="PropertySymbolDataModel"/> for the given target property.
        /// </summary>
        /// <param name="command">PropertySymbolCommand for symbolic property equivalent.</param>
        /// <param name="selection">Selection to be commanded on.</param>
        /// <returns>A PropertySymbolDataModel for the command's target property and the selected elements.</returns>
        public static PropertySymbolDataModel GetDataModel(
            this PropertySymbolCommand command,
            IEnumerable<IViewModel> selection)
        {
            var selectedModels = selection.Select(viewModel => viewModel.Model).OfType<Element>();
            // Prefers models that carry symbols and falls back to all selected elements when none
            // do.
            var modelsWithSymbols = command.GetSelectedModelsWithSymbols(selection, selectedModels);
            var modelsToUse = modelsWithSymbols.Any()
                ? modelsWithSymbols
                : selectedModels;

            return command.PropertySymbolDataModelCreator.AttemptToCreate(
                modelsToUse.ToList(), 
                command.TargetProperty, 
                command.StartTransaction);
        }

        private static void BindToProperty(
            this PropertySymbolCommand command,
            object source,
            DependencyProperty dependencyProperty,
            string sourcePropertyName,
            IValueConverter converter,
            PlatformVisual visual,
            IEnumerable<IViewModel> selection)
        {
            var binding = PlatformBinding.CreateBinding(sourcePropertyName);
            binding.Converter = converter;
            // TwoWay so edits in the visual write back to the source.
            binding.Mode = PlatformBindingMode.TwoWay;
            binding.Source = source;
            // A registered binding target on the visual takes precedence over the visual itself.
            var bindingTarget = PropertySymbolCommand.GetBindingTarget(visual) ?? visual;
            bindingTarget.SetBinding(dependencyProperty, binding);
        }
    }
}
