namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How a layout resizes an element (<see cref="VisualModel.ControlResizeModeSymbol"/>).
    /// </summary>
    public enum ControlResizeMode
    {
        /// <summary>The layout does not resize the element.</summary>
        None = 0,

        // The names 219's flexible layout components use (persisted by name).

        /// <summary>The layout resizes the element.</summary>
        Resize,

        /// <summary>The element keeps its size.</summary>
        Fixed,

        /// <summary>The element fills its container.</summary>
        FillContainer,

        /// <summary>The element is as wide as it may be, at most the width available.</summary>
        ConstrainToAvailableWidth,

        /// <summary>The element is resized keeping its aspect ratio.</summary>
        MaintainAspectRatio,

        // The names 219's control resize view model offers.

        /// <summary>The element is resized in width only.</summary>
        Horizontal,

        /// <summary>The element is resized in width and height.</summary>
        Both,

        // The names 235's HTML panel view model provider offers (number not in the tree: the next free values).

        /// <summary>The element is resized in width.</summary>
        Width,

        /// <summary>The element is resized in height.</summary>
        Height,

        /// <summary>The element is resized keeping its proportions.</summary>
        Proportional,
    }
}
