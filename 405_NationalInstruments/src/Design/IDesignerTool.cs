namespace NationalInstruments.Design
{
    /// <summary>
    /// The visual of a designer's tool (see <see cref="DesignerTool"/>): it lies over the designer's surface, takes the
    /// input and hands it to the tool's view model.
    /// </summary>
    public interface IDesignerTool
    {
        /// <summary>Gets the view model of the tool.</summary>
        object ViewModel { get; }

        /// <summary>Gets or sets the designer the tool works in (set while the tool is active).</summary>
        DesignerEditControlViewModel Designer { get; set; }
    }
}
