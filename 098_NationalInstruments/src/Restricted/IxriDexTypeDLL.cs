/*
 * Collects four enumerations as nested types of a sealed class hidden from editor browsing; only
 * the host identifier kinds carry explicit values, while the others number from zero in
 * declaration order.
 */
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Do Not Use
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class IxriDexTypeDLL
    {
        #region Enums

        /// <summary>
        /// Do Not Use
        /// </summary>
        public enum ActivationType
        {
            Feature,
            Component,
            Family
        }

        public enum HostIdType
        {
            /// <summary>
            /// Zero, so it is also the default value of an unassigned HostIdType.
            /// </summary>
            Any = 0,
            Demo = 1,
            Ethernet = 2,
            Disk = 4,
            User = 6,
            Dongle = 7,
            /// <summary>
            /// Numbered 5 though declared after Dongle, so sorting by value puts it before User and
            /// Dongle; no member takes the value 3.
            /// </summary>
            NIMotion = 5,
            Unknown = 10000
        }

        /// <summary>
        /// Do Not Use
        /// </summary>
        public enum Locale
        {
            English,
            French,
            German,
            Japanese,
            ChineseSimplified,
            Korean
        }

        /// <summary>
        /// Do Not Use
        /// </summary>
        public enum SerialNumberType
        {
            Software,
            Hardware,
            Either
        }

        #endregion
    }
}
