namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Tells the AddMergeScriptCommand whether to handle any merge code or ascribe it to the owner.
    /// </summary>
    public enum MergeScriptAddResult
    {
        /// <summary>
        /// Interface is unimplemented and should pass down the link to the owner to prepare the merge script.
        /// </summary>
        DelegateToOwner,

        /// <summary>
        /// The implementation prepared the merge script itself, so the AddMergeScriptCommand does
        /// not pass the link on to the owner as it does for DelegateToOwner.
        /// </summary>
        Handled,

        /// <summary>
        /// The name the image persistence callers give <see cref="DelegateToOwner"/> (the element did not prepare the
        /// merge script itself).
        /// </summary>
        NotHandled = DelegateToOwner,
    }

    /// <summary>
    /// Describes how the owner of a piece of content changes.
    /// </summary>
    public enum OwnerChangeKind
    {
        /// <summary>A piece of content is getting inserted into the diagram.</summary>
        Insert,                                      
        /// <summary>A piece of content is getting moved from one diagram to another  </summary>      
        Move,   
        /// <summary>A piece of content is getting copied and pasted from another diagram.  </summary>    
        Paste,                                       
        /// <summary>A piece of content is getting physically removed from the diagram.    </summary>  
        Remove,
        /// <summary>The name older callers give <see cref="Insert"/>.</summary>
        Add = Insert
    }
}
