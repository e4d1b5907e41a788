namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions
{
    /// <summary>
    /// Class for the minion connection data
    /// </summary>
    public class MinionConnectionData
    {
        /// <summary>
        /// Gets or sets the State.  The state of the minion.
        /// </summary>
        public MinionState State { get; set; }
    }
}
