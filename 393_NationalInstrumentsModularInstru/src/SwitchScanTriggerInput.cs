namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>Constants for switch trigger inputs.</summary>
    public static class SwitchScanTriggerInput
    {
        /// <summary>
        /// Each value is spelled exactly like its property name. Callers pass these strings as
        /// trigger input names, for example to SwitchScan.ConfigureTrigger or the TriggerInput
        /// setter, where SwitchScanTriggerInputMapping turns them into driver codes. A changed
        /// spelling here must still be known to that mapping. Because they are exposed as
        /// properties over private constants, caller assemblies read the values at run time rather
        /// than compiling copies of them in.
        /// </summary>
        private const string _immediate = "Immediate" ;
        private const string _external = "External" ;
        private const string _softwareTrigger = "SoftwareTrigger" ;
        private const string _ttl0 = "Ttl0" ;
        private const string _ttl1 = "Ttl1" ;
        private const string _ttl2 = "Ttl2" ;
        private const string _ttl3 = "Ttl3" ;
        private const string _ttl4 = "Ttl4" ;
        private const string _ttl5 = "Ttl5" ;
        private const string _ttl6 = "Ttl6" ;
        private const string _ttl7 = "Ttl7" ;
        private const string _pxiStar = "PxiStar" ;
        private const string _frontConnector = "FrontConnector" ;
        private const string _rearConnector = "RearConnector" ;
        private const string _rearConnectorModule1 = "RearConnectorModule1" ;
        private const string _rearConnectorModule2 = "RearConnectorModule2" ;
        private const string _rearConnectorModule3 = "RearConnectorModule3" ;
        private const string _rearConnectorModule4 = "RearConnectorModule4" ;
        private const string _rearConnectorModule5 = "RearConnectorModule5" ;
        private const string _rearConnectorModule6 = "RearConnectorModule6" ;
        private const string _rearConnectorModule7 = "RearConnectorModule7" ;
        private const string _rearConnectorModule8 = "RearConnectorModule8" ;
        private const string _rearConnectorModule9 = "RearConnectorModule9" ;
        private const string _rearConnectorModule10 = "RearConnectorModule10" ;
        private const string _rearConnectorModule11 = "RearConnectorModule11" ;
        private const string _rearConnectorModule12 = "RearConnectorModule12" ;
        private const string _frontConnectorModule1 = "FrontConnectorModule1" ;
        private const string _frontConnectorModule2 = "FrontConnectorModule2" ;
        private const string _frontConnectorModule3 = "FrontConnectorModule3" ;
        private const string _frontConnectorModule4 = "FrontConnectorModule4" ;
        private const string _frontConnectorModule5 = "FrontConnectorModule5" ;
        private const string _frontConnectorModule6 = "FrontConnectorModule6" ;
        private const string _frontConnectorModule7 = "FrontConnectorModule7" ;
        private const string _frontConnectorModule8 = "FrontConnectorModule8" ;
        private const string _frontConnectorModule9 = "FrontConnectorModule9" ;
        private const string _frontConnectorModule10 = "FrontConnectorModule10" ;
        private const string _frontConnectorModule11 = "FrontConnectorModule11" ;
        private const string _frontConnectorModule12 = "FrontConnectorModule12" ;

        /// <summary>Gets the scanning is controlled by the SwitchScan.Initiate method.  Each time SwitchScan.Initiate is called, the scan list is repeated once.  Use this option if your switch module does not have trigger inputs.</summary>
        public static string Immediate
        {
            // With Immediate, scanning is paced by Initiate, which makes it the choice for modules
            // that have no trigger inputs.
            get { return _immediate; }
        }

        /// <summary>Gets the scan is controlled by an external trigger.  Each occurrence of the external trigger advances to the next entry in the scan list.  This option is not available for reconfigurable switch modules. </summary>
        public static string External
        {
            get { return _external; }
        }

        /// <summary>Gets the scan is controlled by the SwitchScan.SendSoftwareTrigger method.  Refer to the Breaks section of the <see href = "galdalor.chm::/NI_SWITCH_Concepts.html" target = "_blank">GALDALOR Help</see> to learn more about breaks. </summary>
        public static string SoftwareTrigger
        {
            get { return _softwareTrigger; }
        }

        /// <summary>Gets the PXI trigger line 0 or SMB trigger input line 0.</summary>
        public static string Ttl0
        {
            // Ttl0 to Ttl7 name eight lines numbered from 0. Each refers to the PXI trigger line
            // or the SMB input with that number.
            get { return _ttl0; }
        }

        /// <summary>Gets the PXI trigger line 1 or SMB trigger input line 1.</summary>
        public static string Ttl1
        {
            get { return _ttl1; }
        }

        /// <summary>Gets the PXI trigger line 2 or SMB trigger input line 2.</summary>
        public static string Ttl2
        {
            get { return _ttl2; }
        }

        /// <summary>Gets the PXI trigger line 3 or SMB trigger input line 3.</summary>
        public static string Ttl3
        {
            get { return _ttl3; }
        }

        /// <summary>Gets the PXI trigger line 4 or SMB trigger input line 4.</summary>
        public static string Ttl4
        {
            get { return _ttl4; }
        }

        /// <summary>Gets the PXI trigger line 5 or SMB trigger input line 5.</summary>
        public static string Ttl5
        {
            get { return _ttl5; }
        }

        /// <summary>Gets the PXI trigger line 6 or SMB trigger input line 6.</summary>
        public static string Ttl6
        {
            get { return _ttl6; }
        }

        /// <summary>Gets the PXI trigger line 7 or SMB trigger input line 7.</summary>
        public static string Ttl7
        {
            get { return _ttl7; }
        }

        /// <summary>Gets the PXI star trigger.</summary>
        public static string PxiStar
        {
            get { return _pxiStar; }
        }

        /// <summary>Gets the front panel TTL 9-pin DSUB connector.</summary>
        public static string FrontConnector
        {
            get { return _frontConnector; }
        }

        /// <summary>Gets the rear TTL 9-pin DSUB connector.</summary>
        public static string RearConnector
        {
            get { return _rearConnector; }
        }

        /// <summary>Gets the rear TTL connector of module 1.</summary>
        public static string RearConnectorModule1
        {
            // The per-module rear connectors are numbered 1 to 12, unlike the TTL lines, which
            // start at 0.
            get { return _rearConnectorModule1; }
        }

        /// <summary>Gets the rear TTL connector of module 2.</summary>
        public static string RearConnectorModule2
        {
            get { return _rearConnectorModule2; }
        }

        /// <summary>Gets the rear TTL connector of module 3.</summary>
        public static string RearConnectorModule3
        {
            get { return _rearConnectorModule3; }
        }

        /// <summary>Gets the rear TTL connector of module 4.</summary>
        public static string RearConnectorModule4
        {
            get { return _rearConnectorModule4; }
        }

        /// <summary>Gets the rear TTL connector of module 5.</summary>
        public static string RearConnectorModule5
        {
            get { return _rearConnectorModule5; }
        }

        /// <summary>Gets the rear TTL connector of module 6.</summary>
        public static string RearConnectorModule6
        {
            get { return _rearConnectorModule6; }
        }

        /// <summary>Gets the rear TTL connector of module 7.</summary>
        public static string RearConnectorModule7
        {
            get { return _rearConnectorModule7; }
        }

        /// <summary>Gets the rear TTL connector of module 8.</summary>
        public static string RearConnectorModule8
        {
            get { return _rearConnectorModule8; }
        }

        /// <summary>Gets the rear TTL connector of module 9.</summary>
        public static string RearConnectorModule9
        {
            get { return _rearConnectorModule9; }
        }

        /// <summary>Gets the rear TTL connector of module 10.</summary>
        public static string RearConnectorModule10
        {
            get { return _rearConnectorModule10; }
        }

        /// <summary>Gets the rear TTL connector of module 11.</summary>
        public static string RearConnectorModule11
        {
            get { return _rearConnectorModule11; }
        }

        /// <summary>Gets the rear TTL connector of module 12.</summary>
        public static string RearConnectorModule12
        {
            get { return _rearConnectorModule12; }
        }

        /// <summary>Gets the front TTL connector of module 1.</summary>
        public static string FrontConnectorModule1
        {
            // The front per-module series uses the same 1 to 12 numbering as the rear series.
            get { return _frontConnectorModule1; }
        }

        /// <summary>Gets the front TTL connector of module 2.</summary>
        public static string FrontConnectorModule2
        {
            get { return _frontConnectorModule2; }
        }

        /// <summary>Gets the front TTL connector of module 3.</summary>
        public static string FrontConnectorModule3
        {
            get { return _frontConnectorModule3; }
        }

        /// <summary>Gets the front TTL connector of module 4.</summary>
        public static string FrontConnectorModule4
        {
            get { return _frontConnectorModule4; }
        }

        /// <summary>Gets the front TTL connector of module 5.</summary>
        public static string FrontConnectorModule5
        {
            get { return _frontConnectorModule5; }
        }

        /// <summary>Gets the front TTL connector of module 6.</summary>
        public static string FrontConnectorModule6
        {
            get { return _frontConnectorModule6; }
        }

        /// <summary>Gets the front TTL connector of module 7.</summary>
        public static string FrontConnectorModule7
        {
            get { return _frontConnectorModule7; }
        }

        /// <summary>Gets the front TTL connector of module 8.</summary>
        public static string FrontConnectorModule8
        {
            get { return _frontConnectorModule8; }
        }

        /// <summary>Gets the front TTL connector of module 9.</summary>
        public static string FrontConnectorModule9
        {
            get { return _frontConnectorModule9; }
        }

        /// <summary>Gets the front TTL connector of module 10.</summary>
        public static string FrontConnectorModule10
        {
            get { return _frontConnectorModule10; }
        }

        /// <summary>Gets the front TTL connector of module 11.</summary>
        public static string FrontConnectorModule11
        {
            get { return _frontConnectorModule11; }
        }

        /// <summary>Gets the front TTL connector of module 12.</summary>
        public static string FrontConnectorModule12
        {
            get { return _frontConnectorModule12; }
        }
    }
}
