using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents additional information for a DataMapper change event.
    /// </summary>
    public sealed class DataMapperChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the DataMapperChangedEventArgs class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="restoreState">State of the restore.</param>
        public DataMapperChangedEventArgs(string source, object restoreState)
        {
            // Source must be present and non-empty before it is stored. It is normally one of the
            // source constants below, and handlers compare against those constants to learn why
            // the mapping changed.
            DalneLix.NotEmpty(DalneLix.NotNull(DalneLix.GuardParam(source, "source")));
            Source = source;
            // RestoreState may be null. It is kept as given so a handler can hand it back when
            // restoring.
            RestoreState = restoreState;
        }

        /// <summary>
        /// Gets the source of the change.
        /// </summary>
        public string Source { get; private set; }

        /// <summary>
        /// Gets the state of the restore.
        /// </summary>
        public object RestoreState { get; private set; }

        /// <summary>
        /// Gets the source of the change when it was caused by an update to the IsInverted property.
        /// </summary>
        public static readonly string IsInvertedSource = "IsInverted";

        /// <summary>
        /// Gets the source of the change when it was caused by the data's range being updated.
        /// </summary>
        public static readonly string RangeSource = "Range";

        /// <summary>
        /// Gets the source of the change when it was caused by an explicit transform.
        /// </summary>
        public static readonly string TransformSource = "Transform";

        /// <summary>
        /// Gets the source of the change when it was caused by a call to Restore.
        /// </summary>
        public static readonly string RestoreSource = "Restore";

        /// <summary>
        /// Gets the source of the change when it was caused by a call to Update.
        /// </summary>
        public static readonly string UpdateSource = "Update";

        /// <summary>
        /// Gets the source of the change when it was caused by a call to AdjustRange.
        /// </summary>
        public static readonly string AdjustRangeSource = "AdjustRange";

        /// <summary>
        /// This source stays internal, so it is only raised from within this assembly and is not
        /// one of the published reasons.
        /// </summary>
        internal static readonly string DataMapperSource = "DataMapper";

        /// <summary>
        /// Returns a string representation for this object.
        /// </summary>
        /// <returns>The string representation of this event args' source.</returns>
        public override string ToString()
        {
            // Formatting uses the current culture and the type's display name, so the text can
            // differ between locales and is meant for display or diagnostics, not parsing.
            return "{0}: Source={1}".FormatWithCurrentCulture(GetType().GetDisplayName(), Source);
        }
    }
}
