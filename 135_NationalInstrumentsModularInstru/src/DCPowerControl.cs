/*
 * Forwards Commit, Initiate and Abort to Session.Impl. Each call runs under the session lock, so
 * it cannot overlap another locked property or method call on the same session.
 */
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    public sealed class DCPowerControl : DCPowerSubObject
    {
        internal DCPowerControl(ZalvaRen session) : base (session)
        {
        }
        public void Commit()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.Commit();
            }
        }
        public void Initiate()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.Initiate();
            }
        }
        public void Abort()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.Abort();
            }
        }
    } 
}
