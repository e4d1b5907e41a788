namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// PLease see documentation for IProcessLifetimeService in SystemCore.  This minimal version just enables location of metadata
    /// at proper registration location
    /// </summary>
    public interface IProcessLifetimeService
    {
        /// <summary>
        /// Called when child moves directly from oldParent to newParent.
        /// </summary>
        void OnReparent(ISystemModelContent child, IProcess oldParent, IProcess newParent);
        /// <summary>
        /// Called for content whose ancestor was reparented; the content keeps its own parent.
        /// </summary>
        void OnAncestorReparent(ISystemModelContent content, IProcess ancestor, IProcess oldAncestorParent, IProcess newAncestorParent);
    }
}
