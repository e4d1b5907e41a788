using System;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;
namespace NationalInstruments.Controls.Primitives
{
/// <summary>
/// Represents a collection of <see cref="ColorScaleMarker"/> objects.
/// </summary>
public class ColorScaleMarkerCollection : NotifyingCollection<ColorScaleMarker>
{
    private readonly Func<object, object> _coerceMarkerValue;

    /// <summary>
    /// Initializes a new instance of the <see cref="ColorScaleMarkerCollection"/> class.
    /// </summary>
    /// <param name="coerceMarkerValue">A delegate that validates and coerces <see cref="ColorScaleMarker.Value"/>s.</param>
    public ColorScaleMarkerCollection(Func<object, object> coerceMarkerValue)
    {
        // A null coercion delegate is rejected, because every insertion calls it.
        coerceMarkerValue.GuardParam<Func<object, object>>("coerceMarkerValue").NotNull();
        
        _coerceMarkerValue = coerceMarkerValue;
    }

    /// <summary>
    /// Coerces the values of new items before they are added to the collection.
    /// </summary>
    protected override bool ChangeItemsCore(int index, int removeCount, ColorScaleMarker[] newItems)
    {
        // Each new marker's value is replaced by its coerced form in place, before the base class
        // records the change. This changes the value on the caller's marker objects.
        for (int i = 0; i < newItems.Length; i++)
        {
            var item = newItems[i];
            var coercedValue = _coerceMarkerValue(item.Value);
            newItems[i].Value = coercedValue;
        }

        return base.ChangeItemsCore(index, removeCount, newItems);
    }

    /// <inheritdoc/>
    protected override Freezable CreateInstanceCore()
    {
        return new ColorScaleMarkerCollection(_coerceMarkerValue);
    }
}
}
