/*
 * Groups two enumerations as nested types of a sealed class that editor browsing hides via
 * EditorBrowsable Never; the class has no other members.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Do Not Use
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class IxriDexResultDLL
    {
        #region Enums

        /// <summary>
        /// Do Not Use
        /// </summary>
        public enum Action
        {
            NoAction,
            ActivateLicense,
            LaunchLicenseManager
        }

        public enum Status
        {
            /// <summary>
            /// Has the value 0, so a default or unassigned Status reads as Failure.
            /// </summary>
            Failure,
            Success,
            DemoSuccess,
            FullDemoSuccess
        }

        #endregion
    }
}
