/*
 * Carries a session key and the absolute time it expires.
 */
using System;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    internal class GetSessionKeyResponse
    {
        public string SessionKey;

        public DateTime AbsoluteExpiration;
    }
}
