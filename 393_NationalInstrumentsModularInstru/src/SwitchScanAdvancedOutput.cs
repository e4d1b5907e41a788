using NationalInstruments;
using NationalInstruments.ModularInstruments;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Represents the scan advanced output terminal constants
    /// </summary>
    public static class SwitchScanAdvancedOutput
    {
        /// <summary>
        /// These are private constants behind read-only properties. Callers compile against the
        /// property, so a changed value reaches them without recompiling, which a public const
        /// would not do because its value is copied into each caller.
        /// </summary>
        private const string _none = @"None";
        private const string _external = @"External";
        /// <summary>
        /// The eight Ttl constants cover lines 0 through 7 only. The same eight spellings appear in
        /// both bus line classes and should stay identical to them.
        /// </summary>
        private const string _ttl0 = @"Ttl0";
        private const string _ttl1 = @"Ttl1";
        private const string _ttl2 = @"Ttl2";
        private const string _ttl3 = @"Ttl3";
        private const string _ttl4 = @"Ttl4";
        private const string _ttl5 = @"Ttl5";
        private const string _ttl6 = @"Ttl6";
        private const string _ttl7 = @"Ttl7";
        /// <summary>
        /// FrontConnector and RearConnector use the same text as in the two connector classes, so
        /// the same string is passed whichever class a caller uses.
        /// </summary>
        private const string _frontConnector = @"FrontConnector";
        private const string _rearConnector = @"RearConnector";
        /// <summary>
        /// Module numbering starts at 1 and ends at 12, for both rear and front. There is no
        /// Module0 and no entry past 12.
        /// </summary>
        private const string _rearConnectorModule1 = @"RearConnectorModule1";
        private const string _rearConnectorModule2 = @"RearConnectorModule2";
        private const string _rearConnectorModule3 = @"RearConnectorModule3";
        private const string _rearConnectorModule4 = @"RearConnectorModule4";
        private const string _rearConnectorModule5 = @"RearConnectorModule5";
        private const string _rearConnectorModule6 = @"RearConnectorModule6";
        private const string _rearConnectorModule7 = @"RearConnectorModule7";
        private const string _rearConnectorModule8 = @"RearConnectorModule8";
        private const string _rearConnectorModule9 = @"RearConnectorModule9";
        private const string _rearConnectorModule10 = @"RearConnectorModule10";
        private const string _rearConnectorModule11 = @"RearConnectorModule11";
        private const string _rearConnectorModule12 = @"RearConnectorModule12";
        /// <summary>
        /// The front module entries mirror the rear module entries one for one. Adding a module
        /// number to one side without the other leaves the two lists uneven.
        /// </summary>
        private const string _frontConnectorModule1 = @"FrontConnectorModule1";
        private const string _frontConnectorModule2 = @"FrontConnectorModule2";
        private const string _frontConnectorModule3 = @"FrontConnectorModule3";
        private const string _frontConnectorModule4 = @"FrontConnectorModule4";
        private const string _frontConnectorModule5 = @"FrontConnectorModule5";
        private const string _frontConnectorModule6 = @"FrontConnectorModule6";
        private const string _frontConnectorModule7 = @"FrontConnectorModule7";
        private const string _frontConnectorModule8 = @"FrontConnectorModule8";
        private const string _frontConnectorModule9 = @"FrontConnectorModule9";
        private const string _frontConnectorModule10 = @"FrontConnectorModule10";
        private const string _frontConnectorModule11 = @"FrontConnectorModule11";
        private const string _frontConnectorModule12 = @"FrontConnectorModule12";
        /// <summary>
        /// PxiStar is declared last but exposed first below. Declaration order does not matter,
        /// since each property returns its own constant.
        /// </summary>
        private const string _pxiStar = @"PxiStar";

        /// <summary>
        /// Selects the PXI_STAR line that is driven.
        /// </summary>
        public static string PxiStar
        {
            // Always returns the same text. There is no per-session or per-module state, so any
            // thread may read it.
            get
            {
                return _pxiStar;
            }
        }

        /// <summary>
        /// Disables driving the scan advanced output.
        /// </summary>
        public static string None
        {
            // None is a real string, not null. Code that checks for a disabled output must compare
            // against this value rather than test for null or empty.
            get
            {
                return _none;
            }
        }

        /// <summary>
        /// Selects the external source.
        /// </summary>
        public static string External
        {
            // External is the only non-connector choice here with no counterpart in the bus line
            // classes.
            get
            {
                return _external;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG0 as the trigger source.
        /// </summary>
        public static string Ttl0
        {
            // Ttl0 through Ttl7 differ only in the digit, so Ttl3 returns "Ttl3". The getters
            // below follow that pattern with no further logic.
            get
            {
                return _ttl0;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG1 as the trigger source.
        /// </summary>
        public static string Ttl1
        {
            get
            {
                return _ttl1;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG2 as the trigger source.
        /// </summary>
        public static string Ttl2
        {
            get
            {
                return _ttl2;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG3 as the trigger source.
        /// </summary>
        public static string Ttl3
        {
            get
            {
                return _ttl3;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG4 as the trigger source.
        /// </summary>
        public static string Ttl4
        {
            get
            {
                return _ttl4;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG5 as the trigger source.
        /// </summary>
        public static string Ttl5
        {
            get
            {
                return _ttl5;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG6 as the trigger source.
        /// </summary>
        public static string Ttl6
        {
            get
            {
                return _ttl6;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG7 as the trigger source.
        /// </summary>
        public static string Ttl7
        {
            get
            {
                return _ttl7;
            }
        }

        /// <summary>
        /// Selects the front connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnector
        {
            // FrontConnector and RearConnector carry no module number. They sit beside the
            // numbered forms as a separate choice, and nothing here maps one onto the other.
            get
            {
                return _frontConnector;
            }
        }

        /// <summary>
        /// Selects the rear connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnector
        {
            get
            {
                return _rearConnector;
            }
        }

        /// <summary>
        /// Selects the Rear Connector Module 1 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnectorModule1
        {
            // For RearConnectorModule1 through RearConnectorModule12 the number in the name is the
            // number in the returned text. For example, RearConnectorModule7 returns
            // "RearConnectorModule7".
            get
            {
                return _rearConnectorModule1;
            }
        }

        /// <summary>
        /// Selects the Rear Connector Module 2 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnectorModule2
        {
            get
            {
                return _rearConnectorModule2;
            }
        }

        /// <summary>
        /// Selects the Rear Connector Module 3 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnectorModule3
        {
            get
            {
                return _rearConnectorModule3;
            }
        }

        /// <summary>
        /// Selects the Rear Connector Module 4 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnectorModule4
        {
            get
            {
                return _rearConnectorModule4;
            }
        }

        /// <summary>
        /// Selects the Rear Connector Module 5 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnectorModule5
        {
            get
            {
                return _rearConnectorModule5;
            }
        }

        /// <summary>
        /// Selects the Rear Connector Module 6 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnectorModule6
        {
            get
            {
                return _rearConnectorModule6;
            }
        }

        /// <summary>
        /// Selects the Rear Connector Module 7 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnectorModule7
        {
            get
            {
                return _rearConnectorModule7;
            }
        }

        /// <summary>
        /// Selects the Rear Connector Module 8 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnectorModule8
        {
            get
            {
                return _rearConnectorModule8;
            }
        }

        /// <summary>
        /// Selects the Rear Connector Module 9 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnectorModule9
        {
            get
            {
                return _rearConnectorModule9;
            }
        }

        /// <summary>
        /// Selects the Rear Connector Module 10 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnectorModule10
        {
            get
            {
                return _rearConnectorModule10;
            }
        }

        /// <summary>
        /// Selects the Rear Connector Module 11 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnectorModule11
        {
            get
            {
                return _rearConnectorModule11;
            }
        }

        /// <summary>
        /// Selects the Rear Connector Module 12 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string RearConnectorModule12
        {
            get
            {
                return _rearConnectorModule12;
            }
        }

        /// <summary>
        /// Selects the Front Connector Module 1 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnectorModule1
        {
            // For FrontConnectorModule1 through FrontConnectorModule12 the number in the name is
            // the number in the returned text. For example, FrontConnectorModule10 returns
            // "FrontConnectorModule10".
            get
            {
                return _frontConnectorModule1;
            }
        }

        /// <summary>
        /// Selects the Front Connector Module 2 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnectorModule2
        {
            get
            {
                return _frontConnectorModule2;
            }
        }

        /// <summary>
        /// Selects the Front Connector Module 3 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnectorModule3
        {
            get
            {
                return _frontConnectorModule3;
            }
        }

        /// <summary>
        /// Selects the Front Connector Module 4 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnectorModule4
        {
            get
            {
                return _frontConnectorModule4;
            }
        }

        /// <summary>
        /// Selects the Front Connector Module 5 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnectorModule5
        {
            get
            {
                return _frontConnectorModule5;
            }
        }

        /// <summary>
        /// Selects the Front Connector Module 6 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnectorModule6
        {
            get
            {
                return _frontConnectorModule6;
            }
        }

        /// <summary>
        /// Selects the Front Connector Module 7 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnectorModule7
        {
            get
            {
                return _frontConnectorModule7;
            }
        }

        /// <summary>
        /// Selects the Front Connector Module 8 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnectorModule8
        {
            get
            {
                return _frontConnectorModule8;
            }
        }

        /// <summary>
        /// Selects the Front Connector Module 9 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnectorModule9
        {
            get
            {
                return _frontConnectorModule9;
            }
        }

        /// <summary>
        /// Selects the Front Connector Module 10 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnectorModule10
        {
            get
            {
                return _frontConnectorModule10;
            }
        }

        /// <summary>
        /// Selects the Front Connector Module 11 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnectorModule11
        {
            get
            {
                return _frontConnectorModule11;
            }
        }

        /// <summary>
        /// Selects the Front Connector Module 12 connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnectorModule12
        {
            get
            {
                return _frontConnectorModule12;
            }
        }
    }
}
