using System.ComponentModel;
using System.Security;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Utility to retrieve interchangeability information.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SecurityCritical]
    public sealed class SwitchInterchangeabilityInfo : SwitchSubObject
    {
        [SecurityCritical]
        internal SwitchInterchangeabilityInfo(GaldaLor session) : base(session)
        {
        }

        /// <summary>
        /// Returns interchangeability warnings accumulated up to the last call to this function.
        /// </summary>
        /// <returns>
        /// The interchangeability warnings that have accumulated since you called the 
        /// ResetInterchangeCheck or  GetNextInterchangeWarning method, whichever was called last.
        /// Empty string indicates that no warnings are available.
        /// Interchangeability warnings indicate that using your application with a different 
        /// switch or a different version of the switch might cause different behavior.
        /// </returns>
        public string GetNextInterchangeWarning()
        {
            using (Session.Utility.Lock())
            {
                // Each call returns the next accumulated warning. Loop until an empty string comes
                // back to read them all.
                return Session.Impl.GetNextInterchangeWarning();
            }           
        }

        /// <summary>
        /// Clears the pool of interchange warnings maintained by the driver.
        /// </summary>
        public void ClearInterchangeWarnings()
        {
            using (Session.Utility.Lock())
            {
                // Only the stored warnings are discarded. Dropping the driver's references to
                // specific modules is the separate ResetInterchangeCheck step.
                Session.Impl.ClearInterchangeWarnings();
            }
        }

        /// <summary>
        /// Resets the interchangeability checking algorithms of the driver so that it
        /// does not keep references to specific modules.
        /// </summary>
        public void ResetInterchangeCheck()
        {
            using (Session.Utility.Lock())
            {
                // This does not clear warnings already stored; call ClearInterchangeWarnings for
                // that.
                Session.Impl.ResetInterchangeCheck();
            }
        }
    }
}
