namespace NationalInstruments.Design
{
    /// <summary>
    /// A selected view model that moves its own selection (its selected sub-items) when the selection tool nudges
    /// the selection; each member returns whether it moved anything.
    /// </summary>
    public interface IMoveSelected
    {
        /// <summary>Moves the selection up.</summary>
        bool MoveSelectedUp();

        /// <summary>Moves the selection down.</summary>
        bool MoveSelectedDown();

        /// <summary>Moves the selection left.</summary>
        bool MoveSelectedLeft();

        /// <summary>Moves the selection right.</summary>
        bool MoveSelectedRight();
    }
}
