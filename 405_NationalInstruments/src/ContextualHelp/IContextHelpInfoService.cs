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

        /// <summary>Gets the name the context help shows as its title.</summary>
        string ContextHelpDisplayName { get; }

        /// <summary>Gets the display name of the element the help is about.</summary>
        string ElementDisplayName { get; }

        /// <summary>Gets the locator of the help metadata entry to show (a differentiated help id's), or null.</summary>
        HelpMetadataLocator MetadataLocator { get; }

        /// <summary>Gets whether the view model gives context help at all.</summary>
        bool ProvidesContextHelp { get; }

        /// <summary>Gets whether the context help shown before is cleared when this view model is hovered.</summary>
        bool ShouldClearContextHelp { get; }

        /// <summary>Gets whether the user's own documentation of the element is shown instead of the built-in one.</summary>
        bool OverridesXmlDocumentationWithUserCreatedDocumentation { get; }

        /// <summary>Gets the user's own documentation of the element, or null when it has none.</summary>
        /// <param name="type">The kind of documentation asked for.</param>
        /// <param name="mousePosition">Where the mouse is.</param>
        /// <returns>The documentation, or null.</returns>
        System.Threading.Tasks.Task<string> RetrieveUserCreatedDocumentationAsync(string type, NationalInstruments.Core.UIPosition mousePosition);
    }
}
