/*
 * Carries the group layout being realized or virtualized.
 */
using System;

namespace NationalInstruments.Restricted.Controls.Tables.View
{
    internal sealed class GroupVirtualizationEventArgs : EventArgs
    {
        public GroupLayoutInfo Group { get; set; }
    }
}
