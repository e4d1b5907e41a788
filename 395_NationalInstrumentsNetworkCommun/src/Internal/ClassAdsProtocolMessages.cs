namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal static class ClassAdsProtocolMessages
    {
        /// <summary>
        /// The socket message ID that carries the classified ads protocol (the 221 that the
        /// query and registration paths send and check).
        /// </summary>
        public const byte MessageId = 221;
        /// <summary>
        /// The lowest version a directory may answer the version exchange with: the query offers 3.
        /// </summary>
        public const byte MinimumVersion = 3;
        public const byte PlaceAdExCommand = (byte)22;
        public const byte PlaceAdResponse = 129;
        /// <summary>
        /// Evaluates to 23. The next one is 24, so the Ex commands take consecutive codes after
        /// PlaceAdExCommand.
        /// </summary>
        public const byte PullAdExCommand = (byte)(PlaceAdExCommand + 1);
        public const byte PullAdResponse = 130;
        public const byte SubscribeExCommand = (byte)(PlaceAdExCommand + 2);
        public const byte AllAdsExResponse = 142;

        public const byte ErrorResponse = 255;
    }
}
