using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using static NationalInstruments.Core.ReflectionHelpers;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides helpers methods for generating array literal XAML
    /// </summary>
    public static class ArrayLiteralXamlGenerationHelper
    {
        /// <summary>
        /// Generates the XAML that sets the view model onto a copy of the array literal.
        /// </summary>
        /// <param name="xaml">The XAML generated for this constant.</param>
        /// <param name="targetProperty">The name of the ArrayLiteralControl property for which to assign the view model.</param>
        /// <param name="viewModelPath">The relative path from the root view model to this view model.  I.e. "Accessor.Model" or if no property chain, just use Model</param>
        public static void GenerateViewModelBinding(TypelessXamlElement xaml, NameWithNamespace targetProperty, string viewModelPath)
        {
            // {Binding Path=(prefix:ArrayLiteralControl.ViewModel), RelativeSource={RelativeSource Self}}
            string pathFormat = "({0}:ArrayLiteralControl.ViewModel)";
            // For example, a viewModelPath of "Accessor.Model" gives
            // "(p:ArrayLiteralControl.ViewModel).Accessor.Model", where p is the prefix mapped at
            // write time.
            string arrayLiteralControlNamespace = GetXmlnsFromType(typeof(ArrayLiteralControl));
            if (!string.IsNullOrEmpty(viewModelPath))
            {
                pathFormat = pathFormat + "." + viewModelPath;
            }
            // The prefix is only known when the XAML is written, so the path is formatted lazily
            // from the namespace dictionary.
            var xmlNsValue = NamespaceQualifiedValue.Create(dict => string.Format(CultureInfo.InvariantCulture, pathFormat, dict[arrayLiteralControlNamespace]), arrayLiteralControlNamespace);

            var bindingExtension = new MarkupExtension { Name = new NameWithNamespace("Binding", "http://schemas.microsoft.com/winfx/2006/xaml/presentation") };
            bindingExtension.Properties["Path"] = xmlNsValue;

            var relativeSource = new MarkupExtension { Name = new NameWithNamespace("RelativeSource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation") };
            // An empty value makes RelativeSource emit as {RelativeSource Self}.
            relativeSource.Properties["Self"] = string.Empty;
            bindingExtension.Properties["RelativeSource"] = relativeSource;

            xaml.AttributePropertyValues.Add(targetProperty, bindingExtension);
        }
    }
}
