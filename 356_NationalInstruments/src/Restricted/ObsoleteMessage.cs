using System;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Provides messages to use in the <see cref="ObsoleteAttribute" />
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class ObsoleteMessage
    {
        /// <summary>
        /// Message suggested if a class implements ISynchronizeInvokeIf
        /// </summary>
        public const string SynchronizingObject = "Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.";
    }
}
