namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents the method for tracking the association between a child PlatformVisual and its DisplayIndex value in specific use cases such as hit-testing.
    /// </summary>
    /// <param name="childVisual">The child PlatformVisual.</param>
    /// <param name="displayIndex">The DisplayIndex value associated with the child PlatformVisual.</param>
    public delegate void VisualDisplayIndexAssignedHandler(
        PlatformVisual childVisual, 
        int displayIndex
        );
}
