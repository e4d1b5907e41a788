using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// The direction of a flexible layout.
/// </summary>
public enum FlexibleLayoutDirection
{
    /// <summary>Items are laid out in a row.</summary>
    Row = 0,
    /// <summary>Items are laid out in a column.</summary>
    Column = 1,
}

/// <summary>
/// The horizontal alignment of content in a flexible layout.
/// </summary>
public enum FlexibleLayoutHorizontalContentAlignment
{
    /// <summary>Aligned to the left.</summary>
    Left = 0,
    /// <summary>Aligned to the right.</summary>
    Right = 1,
    /// <summary>Centered.</summary>
    Center = 2,
    /// <summary>Space between the items.</summary>
    SpaceBetween = 3,
    /// <summary>Space around the items.</summary>
    SpaceAround = 4,
}

/// <summary>
/// The vertical alignment of content in a flexible layout.
/// </summary>
public enum FlexibleLayoutVerticalContentAlignment
{
    /// <summary>Aligned to the top.</summary>
    Top = 0,
    /// <summary>Aligned to the bottom.</summary>
    Bottom = 1,
    /// <summary>Centered.</summary>
    Center = 2,
    /// <summary>Space between the items.</summary>
    SpaceBetween = 3,
    /// <summary>Space around the items.</summary>
    SpaceAround = 4,
}

/// <summary>
/// A component of a flexible layout with a layout pattern.
/// </summary>
public interface IFlexibleLayoutComponentLayoutPattern
{
    /// <summary>Gets the layout pattern.</summary>
    string LayoutPattern { get; }
}

/// <summary>
/// A model that is part of a layout.
/// </summary>
public interface ILayoutModel
{
    /// <summary>Gets whether the model is removed when the layout system changes.</summary>
    bool ShouldRemoveOnLayoutSystemChange { get; }
}

/// <summary>
/// A model that owns a layout system.
/// </summary>
public interface ILayoutSystemOwner
{
    /// <summary>Gets or sets the layout system.</summary>
    LayoutSystem LayoutSystem { get; set; }

    /// <summary>Gets the root of the layout system.</summary>
    LayoutControlModel LayoutSystemRoot { get; }
}

/// <summary>
/// Behavior for the minimum size of a control container.
/// </summary>
public interface IControlContainerMinimumSizeBehavior
{
    /// <summary>Gets the container model.</summary>
    IViewElementParent ContainerModel { get; }

    /// <summary>Returns whether the minimum size should be adjusted to accommodate the contents.</summary>
    bool ShouldAdjustMinimumSizeToAccommodateContents();
}
