using NationalInstruments.Controls.Data;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A clone of a data mapper, whose changes can be applied back to a mapper it was cloned from.
    /// </summary>
    internal interface IDataMapperClone : IDataMapper, ICloneableDataMapper
    {
        /// <summary>Gets a value indicating whether the clone changed since it was created or last updated.</summary>
        bool HasPendingChanges { get; }

        /// <summary>Gets or sets data that the user of the clone keeps with it.</summary>
        object Tag { get; set; }

        /// <summary>Returns whether the changes of the clone can be applied to the target mapper.</summary>
        bool CanUpdate(IDataMapper target);

        /// <summary>Applies the changes of the clone to the target mapper, or resets the clone to the target.</summary>
        void Update(IDataMapper target, bool reset);
    }
}
