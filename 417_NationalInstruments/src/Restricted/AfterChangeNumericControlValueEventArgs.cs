using System;
using System.ComponentModel;
using System.Security.Permissions;
using NationalInstruments;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Based upon NationalInstruments.UI.AfterChangeNumericValueEventArgs
    /// adding the ability to modify an individual item within a collection of 
    /// controls.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    public class AfterChangeNumericControlValueEventArgs : AfterChangeNumericValueEventArgs
    {
        /// <summary>
        /// Raised by this subclass only; the base event args carry the old value, new value and
        /// action unchanged.
        /// </summary>
        bool m_externalSource;

        /// <summary>
        /// Initializes a new instance of the AfterChangeNumericControlValueEventArgs class.
        /// </summary>
        public AfterChangeNumericControlValueEventArgs(double oldValue, double newValue, NationalInstruments.UI.Action action, bool externalSource)
            : base(oldValue, newValue, action)
        {
            // Stored once at construction and exposed read-only, so handlers cannot change where
            // the value came from.
            m_externalSource = externalSource;
        }

        /// <summary>
        /// True if the value was set from a source other than the NumericEdit control.
        /// </summary>
        public bool ExternalSource
        {
            // False means the change came from the control itself, for example through user input.
            get { return m_externalSource; }
        }
    }
}
