namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions
{
    /// <summary>
    /// Class for the minion connection
    /// </summary>
    public class MinionConnection : MinionBaseTimestampProperty
    {
        /// <summary>
        /// Gets or sets the MinionConnectiondata
        /// </summary>
        public MinionConnectionData Data { get; set; }
    }
}
