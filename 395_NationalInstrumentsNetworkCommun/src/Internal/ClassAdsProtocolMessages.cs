namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal static class ClassAdsProtocolMessages
    {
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
