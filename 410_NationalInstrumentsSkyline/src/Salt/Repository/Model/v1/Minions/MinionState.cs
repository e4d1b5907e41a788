namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions
{
    /// <summary>
    /// Values above zero are the connected states and values of zero or below are not connected, so
    /// ordering comparisons depend on these numbers staying as they are.
    /// </summary>
    public enum MinionState
    {
        ACTIVATED_WITHOUT_CONNECTION = -2, // The minion has no connection (i.e. has not been connected since server restart). We have activation data for it.
        /// <summary>
        /// This is the state RegisterMinionsInApprovedState and AddMinionsInApprovedState put
        /// minions into.
        /// </summary>
        APPROVED = -1, // The minion is saved in the database awaiting activation information (user activable minions)
        DISCONNECTED = 0, // The minion has no connection (i.e. has not been connected since server restart), no activation data.
        CONNECTED_REFRESH_PENDING = 1, // The minion currently has a job updating its packages.
        CONNECTED = 2, // The minion has a connection and it's packages are up to date
        CONNECTED_REFRESH_FAILED = 3, // The minion has a connection and it's packages are not up to date
    }
}
