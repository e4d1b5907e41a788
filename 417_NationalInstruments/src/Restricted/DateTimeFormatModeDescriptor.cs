/*
 * Stores a date-time format mode type fixed at construction and exposes it through a read-only
 * property. A shared default instance with type ShortTime is built on first access to Default and
 * cached in a static field. Because no member changes the type after construction, the one default
 * object can be handed to every caller.
 */
using System;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Hides the class from editor member lists, and the next attribute demands that any derived
    /// class be strong-name signed with the matching public key.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.Security.Permissions.StrongNameIdentityPermissionAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    public class DateTimeFormatModeDescriptor
    {
        private static DateTimeFormatModeDescriptor s_defaultDescriptor;

        /// <summary>
        /// Assigned only in the constructor and never changed afterwards.
        /// </summary>
        DateTimeFormatModeType m_type;

        public DateTimeFormatModeDescriptor(DateTimeFormatModeType type)
        {
            m_type = type;
        }

        public static DateTimeFormatModeDescriptor Default
        {
            get
            {
                // The first call builds the instance and later calls return the same cached
                // object.
                if (s_defaultDescriptor == null)
                {
                    s_defaultDescriptor = new DateTimeFormatModeDescriptor(DateTimeFormatModeType.ShortTime); ;
                }

                return s_defaultDescriptor;
            }
        }
          
        public DateTimeFormatModeType Type
        {
            get
            {
                return m_type;
            }
        }       
    }
}
