namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Datasheet.Internal
{
    /// <summary>
    /// Product identifiers used to recognise particular chassis and modules. Bank identifiers are
    /// separate values from their parent module identifiers, so a lookup for one does not match the
    /// other.
    /// </summary>
    internal static class ProductIds
    {
        /// <summary>
        /// The chassis CDAQ 9179.
        /// </summary>
        public const uint CDAQ9179 = 30708;

        /// <summary>
        /// The module NI 9205.
        /// </summary>
        public const uint NI9205 = 29285;

        /// <summary>
        /// The module NI 9237.
        /// </summary>
        public const uint NI9237 = 29317;

        /// <summary>
        /// The module NI 9219.
        /// </summary>
        public const uint NI9219 = 29386;

        /// <summary>
        /// The module NI 9263.
        /// </summary>
        public const uint NI9263 = 29108;

        /// <summary>
        /// The module NI 9265.
        /// </summary>
        public const uint NI9265 = 29380;

        /// <summary>
        /// The module NI 9344.
        /// </summary>
        public const uint NI9344 = 30694;

        /// <summary>
        /// The module NI 9402.
        /// </summary>
        public const uint NI9402 = 29495;

        /// <summary>
        /// The module NI 9230.
        /// </summary>
        public const uint NI9230 = 30670;

        /// <summary>
        /// The module NI 9401.
        /// </summary>
        public const uint NI9401 = 29029;

        /// <summary>
        /// The module NI 9202.
        /// </summary>
        public const uint NI9202 = 30861;

        /// <summary>
        /// The module NI 9252.
        /// </summary>
        public const uint NI9252 = 31177;

        /// <summary>
        /// The module NI 9361.
        /// </summary>
        public const uint NI9361 = 30591;

        /// <summary>
        /// The module FD11601.
        /// </summary>
        public const uint FD11601 = 31239;

        /// <summary>
        /// The module FD11601 bank.
        /// </summary>
        public const uint FD11601Bank = 31238;

        /// <summary>
        /// The module FD11637.
        /// </summary>
        public const uint FD11637 = 31043;

        /// <summary>
        /// The module FD11637 bank.
        /// </summary>
        public const uint FD11637Bank = 31042;

        /// <summary>
        /// The chassis PXI 4300.
        /// </summary>
        public const uint PXI4300 = 1955775684;

        /// <summary>
        /// The chassis PXI 4302.
        /// </summary>
        public const uint PXI4302 = 2013447364;

        /// <summary>
        /// The module PXI 4497.
        /// </summary>
        public const uint PXI4497 = 29992;

        /// <summary>
        /// The module PXI 6363.
        /// </summary>
        public const uint PXI6363 = 1949615300;

        /// <summary>
        /// The module PXI 6535.
        /// </summary>
        public const uint PXI6535 = 1928840388;
    }
}
