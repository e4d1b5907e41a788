namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): why a type notification (ITypeNotification.TypeNotification) was raised.

    /// <summary>
    /// Why a type definition's notification was raised.
    /// </summary>
    public enum TypeNotificationReason
    {
        /// <summary>The type was added to the target.</summary>
        Addition,

        /// <summary>The type was deleted from the target.</summary>
        Deletion,

        /// <summary>The type's signature changed.</summary>
        Modified,

        /// <summary>The type's icon changed.</summary>
        Icon,

        /// <summary>The type's signature became invalid (no number in the tree: in-process, after the others).</summary>
        TypeBecameInvalid,

        /// <summary>The same as <see cref="Addition"/>.</summary>
        TypeAdded = Addition,

        /// <summary>The same as <see cref="Deletion"/>.</summary>
        TypeRemoved = Deletion,

        /// <summary>The same as <see cref="Modified"/>.</summary>
        TypeChanged = Modified
    }
}
