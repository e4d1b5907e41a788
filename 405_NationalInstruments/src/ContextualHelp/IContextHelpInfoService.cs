namespace NationalInstruments.ContextualHelp
{
    // Written new (declared in no part): the context help service of a designer's view model; part 318's LabelViewModel
    // takes its owner's, so the label shows its owner's help. 341's help image providers and palette ask it for the help
    // identifier of the view model (or of what stands under the mouse).

    /// <summary>The service that gives the context help of a view model.</summary>
    public interface IContextHelpInfoService
    {
        /// <summary>Gets the help identifier of the view model.</summary>
        /// <returns>The identifier, or null when it has none.</returns>
        string GetHelpId();

        /// <summary>Gets the help identifier of what the view model shows at a position.</summary>
        /// <param name="mousePosition">The position (of the mouse).</param>
        /// <returns>The identifier, or null when it has none.</returns>
        string GetHelpId(NationalInstruments.Core.UIPosition mousePosition);
    }
}
