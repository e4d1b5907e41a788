namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Describes when children are reparented as part of replacing their parent.
    /// </summary>
    public enum ParentReplacementAdoptionPolicy
    {
        /// <summary>Children are never reparented.</summary>
        NeverReparent,
        /// <summary>Children are reparented only to the replacement.</summary>
        ReparentOnlyToReplacement,
        /// <summary>Children are always reparented.</summary>
        AlwaysReparent,
        /// <summary>No adoption policy: the content's children are left to the facade's default handling.</summary>
        Null,
    }
}
