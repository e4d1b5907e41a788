/*
 * Holds one flag that tells whether a handler's request must be authenticated before it runs.
 */
namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    internal sealed class HandlerAuth
    {
        public HandlerAuth(bool authenticate)
        {
            Authenticate = authenticate;
        }

        public bool Authenticate { get; }
    }
}
