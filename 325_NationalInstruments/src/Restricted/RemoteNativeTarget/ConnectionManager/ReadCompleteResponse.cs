namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    /// <summary>
    /// Structure allowing to tell TemplatePacketHandler what to do next after Read() completes.
    /// </summary>
    internal struct ReadCompleteResponse
    {
        /// <summary>
        /// Construct the ReadCompleteResponse object that specifies no action should be taken by the packet handler.
        /// </summary>
        public static ReadCompleteResponse NoAction()
        {
            // The rest of the fields will be initialized with appropriate values
            return new ReadCompleteResponse(ReadCompleteAction.DoNothing);
        }

        /// <summary>
        /// Construct the ReadCompleteResponse object that specifies that a new Read operation
        /// should be initiated after this one is complete.
        /// </summary>
        /// <param name="newReadLength">Length of the new Read operation.</param>
        /// <param name="token">User-supplied data to be passed to the new read completion callback.</param>
        public static ReadCompleteResponse ReadAgain(int newReadLength, object token)
        {
            // Standard callback will be used
            return new ReadCompleteResponse(ReadCompleteAction.ScheduleNewRead, newReadLength, null, token);
        }

        /// <summary>
        /// Construct the ReadCompleteResponse object that specifies that a new Read operation
        /// should be initiated after this one is complete.
        /// </summary>
        /// <param name="newReadLength">Length of the new Read operation.</param>
        /// <param name="newReadCallback">Delegate to be called after successefull new Read operation completion.</param>
        /// <param name="token">User-supplied data to be passed to the new read completion callback.</param>
        public static ReadCompleteResponse ReadAgain(int newReadLength, OnReadCompleteDelegate newReadCallback, object token)
        {
            // Passing a null callback means the previous read's callback is reused, which is what
            // the other ReadAgain overload relies on.
            return new ReadCompleteResponse(ReadCompleteAction.ScheduleNewRead, newReadLength, newReadCallback, token);
        }

        /// <summary>
        /// Construct the ReadCompleteResponse object that specifies that the connection should be closed.
        /// </summary>
        public static ReadCompleteResponse CloseConnection()
        {
            // The rest of the fields will be initialized with appropriate values
            return new ReadCompleteResponse(ReadCompleteAction.CloseConnection);
        }

        /// <summary>
        /// Actions other than a new read carry length 0 and no callback or token.
        /// </summary>
        private ReadCompleteResponse(ReadCompleteAction action)
            : this(action, 0, null, null)
        {
        }

        /// <summary>
        /// This is a struct, so default(ReadCompleteResponse) also exists, with the default action
        /// value and all other fields zero or null.
        /// </summary>
        private ReadCompleteResponse(ReadCompleteAction action, int newReadLength, OnReadCompleteDelegate callback, object token)
        {
            this._action = action;
            this._newReadLength = newReadLength;
            this._newReadCallback = callback;
            this._token = token;
        }

        #region Public properties

        /// <summary>
        /// Response action
        /// </summary>
        public ReadCompleteAction Action
        {
            get { return this._action; }
        }

        /// <summary>
        /// Length of new Read operation.
        /// </summary>
        public int NewReadLength
        {
            get { return this._newReadLength; }
        }

        /// <summary>
        /// Callback method that will be called after new read operation is complete. If null, the same callback method as was used for previous operation will be used.
        /// </summary>
        public OnReadCompleteDelegate NewReadCallback
        {
            // A null value here means the callback from the previous operation is reused.
            get { return this._newReadCallback; }
        }

        /// <summary>
        /// User-supplied data to be passed to the read completion callback when the new read operation completes.
        /// </summary>
        public object Token
        {
            get { return this._token; }
        }

        #endregion

        #region Private fields

        private readonly ReadCompleteAction _action;
        private readonly int _newReadLength;
        private readonly OnReadCompleteDelegate _newReadCallback;
        private readonly object _token;

        #endregion
    }
}
