namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Where a <see cref="DataGridColumnHeader"/> stands in a click or a resize by the mouse.
    /// </summary>
    internal enum DataGridHeaderState
    {
        /// <summary>No button is down on the header.</summary>
        Idle,

        /// <summary>The left button went down on the header; releasing it sorts the column.</summary>
        RecievedMouseDown,

        /// <summary>The header's gripper is being dragged.</summary>
        Resizing
    }
}
