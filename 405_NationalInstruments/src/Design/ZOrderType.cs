namespace NationalInstruments.Design
{
    /// <summary>
    /// The z-order changes of the designer's commands (<see cref="IDesignerZOrderBehavior"/>).
    /// </summary>
    public enum ZOrderType
    {
        /// <summary>To the front of its siblings.</summary>
        MoveToFront,

        /// <summary>One step forward.</summary>
        BringForward,

        /// <summary>One step back.</summary>
        SendBackwards,

        /// <summary>To the back of its siblings.</summary>
        MoveToBack,
    }
}
