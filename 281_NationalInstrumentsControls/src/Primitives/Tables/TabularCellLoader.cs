using System;
using System.Windows;

namespace NationalInstruments.Controls.Primitives.Tables;

/// <summary>
/// Provides a simple visual loader used to load cell contents
/// </summary>
public class TabularCellLoader : IVisualLoader
{
    /// <summary>
    /// Creates a new TabularCellLoader instance
    /// </summary>
    /// <param name="template">the DataTemplate to use to load cell visuals</param>
    public TabularCellLoader(DataTemplate template)
    {
        Template = template;
    }

    /// <summary>
    /// The DataTemplate used to load visuals
    /// </summary>
    protected DataTemplate Template { get; private set; }

    /// <inheritdoc />
    public object? DataContext { get; set; }

    /// <inheritdoc />
    public virtual object? ValueKey
    {
        get
        {
            // If DataContext supports providing a key, use it instead of referencing the data directly.
            return DataContext is IProvideTabularCellDataKey provider ? provider.Key : DataContext;
        }
    }

    /// <inheritdoc />
    public virtual object TemplateKey => Template;

    /// <inheritdoc />
    public virtual FrameworkElement? LoadFrameworkElement(FrameworkElement? existingElement)
    {
        if (existingElement == null && Template != null)
        {
            // A template is loaded only when there is no element to reuse, and with neither, null
            // is returned. The template root must be a FrameworkElement or the cast throws.
            existingElement = (FrameworkElement)Template.LoadContent();
        }

        if (existingElement != null)
        {
            // If the existing element and this both have TabularCellData, then just refresh the existing one
            if (existingElement.DataContext is TabularCellData existingCellData && DataContext is TabularCellData newCellData)
            {
                // The existing data object is re-pointed in place and keeps its own provider. The
                // provider of the new instance is not used.
                existingCellData.RefreshTabularPropertiesFromProvider(newCellData.Index);
            }
            else
            {
                existingElement.DataContext = DataContext;
            }
        }

        return existingElement;
    }
}
