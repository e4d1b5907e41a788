namespace NationalInstruments.Design
{
    /// <summary>
    /// What a <see cref="MovementHelper"/> may do with the elements it moves.
    /// </summary>
    public class MovementOptions
    {
        /// <summary>Initializes a new instance of the <see cref="MovementOptions"/> class: elements may change their
        /// container as they are dragged.</summary>
        public MovementOptions()
        {
            AllowInteractiveReparenting = true;
        }

        /// <summary>Gets or sets whether a moved element goes into the container under the pointer.</summary>
        public bool AllowInteractiveReparenting { get; set; }
    }
}
