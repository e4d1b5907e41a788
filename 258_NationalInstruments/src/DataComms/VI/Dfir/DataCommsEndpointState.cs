namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// The state of an endpoint is maintained for information purposes and does not usually influence the behavior.
    /// Refnums for which a destroy operation has been issued transition to <see cref="Inactive"/>, while refnums from
    /// a create operation start at <see cref="Linking"/>.
    /// 
    /// Simply referencing an embed object from another device will not set its state.
    /// Use the link operation to change state to <see cref="Linking"/> or <see cref="Active"/> if the call succeeds immediately.
    /// 
    /// If there is a communications problem the state will go to <see cref="Unresponsive"/> while the problem is being remedied.
    /// If the remedy is not successful within the time specified by the timeout on one of these operations,
    /// it will go into the <see cref="Error"/> state.
    /// </summary>
    public enum DataCommsEndpointState : ushort
    {
        /// <summary>
        /// The endpoint has been marked for deletion. Attempting to use it will result in an error.
        /// </summary>
        Inactive = 0,
        /// <summary>
        /// The endpoint has been completely linked to be used. This is a non-blocking API.
        /// </summary>
        Active = 1,
        /// <summary>
        /// The endpoint is trying to establish its link and is in an intermediate phase where some operations can succeed while others will return errors.
        /// </summary>
        Linking = 2,
        /// <summary>
        /// There is some problem with the endpoint's communications channel and it is not possible to perform the requested operation at the moment.
        /// </summary>
        Unresponsive = 3,
        /// <summary>
        /// The communication channel was not responsive within the timeout indicated at endpoint create/associate or read/write API.
        /// </summary>
        Error = 4,
        /// <summary>
        /// No state is set: a create node made in this state adds no set-state step, so the value is never sent.
        /// </summary>
        Close,
        /// <summary>
        /// The tag create node's initial state: the endpoint can be written but is not started (number not in the tree).
        /// </summary>
        WriteonlyStopped,
        /// <summary>
        /// The message create node's initial state: the endpoint is made but not in use (number not in the tree).
        /// </summary>
        Idle,
    }
}
