using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives;

/// <summary>
/// Allows cloning of a <see cref="GuidelineCollection"/> class.
/// </summary>
public static class GuidelineCollectionCloner
{
  /// <summary>
  /// Identifies the <see cref="GetHorizontalGuidelines"/> attached property.
  /// </summary>
  public static readonly DependencyProperty HorizontalGuidelinesProperty = DependencyProperty.RegisterAttached(
    "HorizontalGuidelines",
    typeof(GuidelineCollection),
    typeof(GuidelineCollectionCloner),
    new PropertyMetadata(null, OnHorizontalGuidelinesChanged));

  /// <summary>
  /// Identifies the <see cref="GetVerticalGuidelines"/> attached property.
  /// </summary>
  public static readonly DependencyProperty VerticalGuidelinesProperty = DependencyProperty.RegisterAttached(
    "VerticalGuidelines",
    typeof(GuidelineCollection),
    typeof(GuidelineCollectionCloner),
    new PropertyMetadata(null, OnVerticalGuidelinesChanged));

  /// <summary>
  /// Identifies the <see cref="GetVerticalOrientationVerticalGuidelines"/> attached property.
  /// </summary>
  public static readonly DependencyProperty VerticalOrientationVerticalGuidelinesProperty = DependencyProperty.RegisterAttached(
    "VerticalOrientationVerticalGuidelines",
    typeof(GuidelineCollection),
    typeof(GuidelineCollectionCloner),
    new PropertyMetadata(null));

  /// <summary>
  /// Identifies the <see cref="GetVerticalOrientationHorizontalGuidelines"/> attached property.
  /// </summary>
  public static readonly DependencyProperty VerticalOrientationHorizontalGuidelinesProperty = DependencyProperty.RegisterAttached(
    "VerticalOrientationHorizontalGuidelines",
    typeof(GuidelineCollection),
    typeof(GuidelineCollectionCloner),
    new PropertyMetadata(null));

  /// <summary>
  /// Identifies the <see cref="GetHorizontalOrientationVerticalGuidelines"/> attached property.
  /// </summary>
  public static readonly DependencyProperty HorizontalOrientationVerticalGuidelinesProperty = DependencyProperty.RegisterAttached(
    "HorizontalOrientationVerticalGuidelines",
    typeof(GuidelineCollection),
    typeof(GuidelineCollectionCloner),
    new PropertyMetadata(null));

  /// <summary>
  /// Identifies the <see cref="GetHorizontalOrientationHorizontalGuidelines"/> attached property.
  /// </summary>
  public static readonly DependencyProperty HorizontalOrientationHorizontalGuidelinesProperty = DependencyProperty.RegisterAttached(
    "HorizontalOrientationHorizontalGuidelines",
    typeof(GuidelineCollection),
    typeof(GuidelineCollectionCloner),
    new PropertyMetadata(null));

  /// <summary>
  /// Gets the horizontal <see cref="Primitives.GuidelineCollection"/> associated with a specified element.
  /// </summary>
  /// <param name="element">
  /// The element from which to read the attached property.
  /// </param>
  /// <returns>
  /// The <see cref="Primitives.GuidelineCollection"/>.
  /// </returns>
  public static GuidelineCollection GetHorizontalGuidelines(DependencyObject element)
  {
    // Rejects a null element before the property is read. A null value, by contrast, is allowed in
    // the setters.
    DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
    return (GuidelineCollection)element.GetValue(HorizontalGuidelinesProperty);
  }

  /// <summary>
  /// Sets the horizontal <see cref="Primitives.GuidelineCollection"/> associated with a specified element.
  /// </summary>
  /// <param name="element">
  /// The element to which the attached property is written
  /// </param>
  /// <param name="value">
  /// The needed <see cref="Primitives.GuidelineCollection"/> value.
  /// </param>
  public static void SetHorizontalGuidelines(DependencyObject element, GuidelineCollection value)
  {
    DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
    // Storing a non-null collection here runs OnHorizontalGuidelinesChanged, which applies a copy
    // to the element. The instance stored under this property stays the caller's own.
    element.SetValue(HorizontalGuidelinesProperty, value);
  }

  /// <summary>
  /// Gets the vertical <see cref="Primitives.GuidelineCollection"/> associated with a specified element.
  /// </summary>
  /// <param name="element">
  /// The element from which to read the attached property.
  /// </param>
  /// <returns>
  /// The <see cref="Primitives.GuidelineCollection"/>.
  /// </returns>
  public static GuidelineCollection GetVerticalGuidelines(DependencyObject element)
  {
    DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
    return (GuidelineCollection)element.GetValue(VerticalGuidelinesProperty);
  }

  /// <summary>
  /// Sets the vertical <see cref="Primitives.GuidelineCollection"/> associated with a specified element.
  /// </summary>
  /// <param name="element">
  /// The element to which the attached property is written
  /// </param>
  /// <param name="value">
  /// The needed <see cref="Primitives.GuidelineCollection"/> value.
  /// </param>
  public static void SetVerticalGuidelines(DependencyObject element, GuidelineCollection value)
  {
    DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
    // As with the horizontal setter, a non-null value is copied onto GuidelineCollection's
    // vertical property by the change callback.
    element.SetValue(VerticalGuidelinesProperty, value);
  }

  /// <summary>
  /// Gets the vertical <see cref="Primitives.GuidelineCollection"/> associated with a specified element.
  /// </summary>
  /// <param name="element">
  /// The element from which to read the attached property.
  /// </param>
  /// <returns>
  /// The <see cref="Primitives.GuidelineCollection"/>.
  /// </returns>
  public static GuidelineCollection GetVerticalOrientationVerticalGuidelines(DependencyObject element)
  {
    // The four orientation-specific properties register no change callback, so their values are
    // stored and returned as given, with no cloning.
    DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
    return (GuidelineCollection)element.GetValue(VerticalOrientationVerticalGuidelinesProperty);
  }

  /// <summary>
  /// Sets the vertical <see cref="Primitives.GuidelineCollection"/> associated with a specified element.
  /// </summary>
  /// <param name="element">
  /// The element to which the attached property is written
  /// </param>
  /// <param name="value">
  /// The needed <see cref="Primitives.GuidelineCollection"/> value.
  /// </param>
  public static void SetVerticalOrientationVerticalGuidelines(DependencyObject element, GuidelineCollection value)
  {
    DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
    element.SetValue(VerticalOrientationVerticalGuidelinesProperty, value);
  }

  /// <summary>
  /// Gets the horizontal <see cref="Primitives.GuidelineCollection"/> associated with a specified element.
  /// </summary>
  /// <param name="element">
  /// The element from which to read the attached property.
  /// </param>
  /// <returns>
  /// The <see cref="Primitives.GuidelineCollection"/>.
  /// </returns>
  public static GuidelineCollection GetVerticalOrientationHorizontalGuidelines(DependencyObject element)
  {
    DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
    return (GuidelineCollection)element.GetValue(VerticalOrientationHorizontalGuidelinesProperty);
  }

  /// <summary>
  /// Sets the horizontal <see cref="Primitives.GuidelineCollection"/> associated with a specified element.
  /// </summary>
  /// <param name="element">
  /// The element to which the attached property is written
  /// </param>
  /// <param name="value">
  /// The needed <see cref="Primitives.GuidelineCollection"/> value.
  /// </param>
  public static void SetVerticalOrientationHorizontalGuidelines(DependencyObject element, GuidelineCollection value)
  {
    DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
    element.SetValue(VerticalOrientationHorizontalGuidelinesProperty, value);
  }

  /// <summary>
  /// Gets the vertical <see cref="Primitives.GuidelineCollection"/> associated with a specified element.
  /// </summary>
  /// <param name="element">
  /// The element from which to read the attached property.
  /// </param>
  /// <returns>
  /// The <see cref="Primitives.GuidelineCollection"/>.
  /// </returns>
  public static GuidelineCollection GetHorizontalOrientationVerticalGuidelines(DependencyObject element)
  {
    DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
    return (GuidelineCollection)element.GetValue(HorizontalOrientationVerticalGuidelinesProperty);
  }

  /// <summary>
  /// Sets the vertical <see cref="Primitives.GuidelineCollection"/> associated with a specified element.
  /// </summary>
  /// <param name="element">
  /// The element to which the attached property is written
  /// </param>
  /// <param name="value">
  /// The needed <see cref="Primitives.GuidelineCollection"/> value.
  /// </param>
  public static void SetHorizontalOrientationVerticalGuidelines(DependencyObject element, GuidelineCollection value)
  {
    DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
    element.SetValue(HorizontalOrientationVerticalGuidelinesProperty, value);
  }

  /// <summary>
  /// Gets the horizontal <see cref="Primitives.GuidelineCollection"/> associated with a specified element.
  /// </summary>
  /// <param name="element">
  /// The element from which to read the attached property.
  /// </param>
  /// <returns>
  /// The <see cref="Primitives.GuidelineCollection"/>.
  /// </returns>
  public static GuidelineCollection GetHorizontalOrientationHorizontalGuidelines(DependencyObject element)
  {
    DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
    return (GuidelineCollection)element.GetValue(HorizontalOrientationHorizontalGuidelinesProperty);
  }

  /// <summary>
  /// Sets the horizontal <see cref="Primitives.GuidelineCollection"/> associated with a specified element.
  /// </summary>
  /// <param name="element">
  /// The element to which the attached property is written
  /// </param>
  /// <param name="value">
  /// The needed <see cref="Primitives.GuidelineCollection"/> value.
  /// </param>
  public static void SetHorizontalOrientationHorizontalGuidelines(DependencyObject element, GuidelineCollection value)
  {
    DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
    element.SetValue(HorizontalOrientationHorizontalGuidelinesProperty, value);
  }

  /// <summary>
  /// Because a copy is applied, several elements given the same collection each end up with
  /// separate Guideline instances.
  /// </summary>
  private static void OnHorizontalGuidelinesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    // Setting null returns here and leaves any copy applied earlier on GuidelineCollection in
    // place.
    if (e.NewValue is null)
    {
      return;
    }

    // The copy goes to GuidelineCollection's own horizontal attached property, not back to this
    // one, so this callback is not run again by it.
    GuidelineCollection.SetHorizontalGuidelines(d, CloneGuidelineCollection(e.NewValue as FreezableCollection<Guideline>));
  }

  private static void OnVerticalGuidelinesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    if (e.NewValue is null)
    {
      return;
    }

    // Same rule as the horizontal case: the copy is written to GuidelineCollection's vertical
    // property.
    GuidelineCollection.SetVerticalGuidelines(d, CloneGuidelineCollection(e.NewValue as FreezableCollection<Guideline>));
  }

  /// <summary>
  /// Builds a new collection that holds a clone of every guideline. An empty source yields an empty
  /// collection, and later changes to the source or its items do not reach the copy.
  /// </summary>
  internal static GuidelineCollection CloneGuidelineCollection(FreezableCollection<Guideline> source)
  {
    GuidelineCollection clone = new();

    foreach (Guideline guideline in source)
    {
      // Freezable.Clone returns a modifiable deep copy even when the source guideline is frozen,
      // so the copy can be changed after it is applied. The cast selects Freezable's Clone, and
      // the result is asserted back to Guideline.
      clone.Add(((Freezable)guideline).Clone().AssertType<Guideline>());
    }

    return clone;
  }
}
