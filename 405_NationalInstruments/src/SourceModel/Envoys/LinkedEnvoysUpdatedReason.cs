namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part): 309's diagram flag managers listen to the project's link index through it.

    /// <summary>
    /// Why the envoys linked in a project changed (<see cref="Project.LinkedEnvoysUpdated"/>).
    /// </summary>
    public enum LinkedEnvoysUpdatedReason
    {
        /// <summary>An envoy was linked to envoys already linked under its name (an editor of the same definition under
        /// another target, as a debugging editor is).</summary>
        DebuggingEditorLinkAdded,

        /// <summary>An envoy was taken out of its link.</summary>
        LinkRemoved,
    }
}
