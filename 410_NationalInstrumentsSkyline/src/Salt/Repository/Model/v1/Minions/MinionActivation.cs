namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions
{
    /// <summary>
    /// Class for the minionactivation
    /// </summary>
    public class MinionActivation : MinionBaseTimestampProperty
    {
        /// <summary>
        /// Gets or sets the minionactivationdata
        /// </summary>
        public MinionActivationData Data { get; set; }
    }
}
