/*
 * Calls Api.usiInit on construction and Api.usiCleanup on Dispose, so a using block brackets the
 * calls made between them.
 */
namespace TELRAVIK.USI
{
    class AutoInit : System.IDisposable
    {
        public AutoInit()
        {
            Api.usiInit();
        }

        public virtual void Dispose()
        {
            Api.usiCleanup();
        }
    }
}
