namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Contains defined topology names supported by the instrument.
    /// </summary>
    public static class SwitchDeviceTopology
    {
        /// <summary>
        /// Specifies the configured topology for the switch module.
        /// </summary>
        public static string DeviceConfiguredTopology
        {
            get
            {
                // Each getter returns a fresh literal with no lookup or cache, so the exact text,
                // including its case and spacing, is the value the driver receives as a topology
                // name.
                return "Configured Topology";
            }
        }

        /// <summary>
        /// Specifies 1-wire 64x1 mux for the 1127.
        /// </summary>
        public static string Device11271Wire64x1Mux
        {
            get
            {
                // Names follow a "model/layout" pattern; the part before the slash is the module
                // number and the part after names the wiring layout.
                return "1127/1-Wire 64x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 32x1 mux for the 1127.
        /// </summary>
        public static string Device11272Wire32x1Mux
        {
            get
            {
                // A 2-wire 32x1 mux pairs the same 64 conductors as the 1-wire 64x1 layout above,
                // so the channel count halves as the wire count doubles.
                return "1127/2-Wire 32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 4x8 matrix for the 1127.
        /// </summary>
        public static string Device11272Wire4x8Matrix
        {
            get
            {
                // A 4x8 matrix gives 4 rows by 8 columns, which is 32 crosspoints, each switching
                // two wires.
                return "1127/2-Wire 4x8 Matrix";
            }
        }

        /// <summary>
        /// Specifies 4-wire 16x1 mux for the 1127.
        /// </summary>
        public static string Device11274Wire16x1Mux
        {
            get
            {
                // 4-wire 16x1 uses the 64 conductors in groups of four, so 64 / 4 = 16 channels.
                return "1127/4-Wire 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 1127.
        /// </summary>
        public static string Device1127Independent
        {
            get
            {
                // Independent layouts return just the module number and the word Independent, with
                // no wire count or size.
                return "1127/Independent";
            }
        }

        /// <summary>
        /// Specifies 1-wire 64x1 mux for the 1128.
        /// </summary>
        public static string Device11281Wire64x1Mux
        {
            get
            {
                // This block repeats the 1127 set for the 1128; only the text before the slash
                // differs.
                return "1128/1-Wire 64x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 32x1 mux for the 1128.
        /// </summary>
        public static string Device11282Wire32x1Mux
        {
            get
            {
                return "1128/2-Wire 32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 4x8 matrix for the 1128.
        /// </summary>
        public static string Device11282Wire4x8Matrix
        {
            get
            {
                return "1128/2-Wire 4x8 Matrix";
            }
        }

        /// <summary>
        /// Specifies 4-wire 16x1 mux for the 1128.
        /// </summary>
        public static string Device11284Wire16x1Mux
        {
            get
            {
                return "1128/4-Wire 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 1128.
        /// </summary>
        public static string Device1128Independent
        {
            get
            {
                return "1128/Independent";
            }
        }

        /// <summary>
        /// Specifies 2-wire 16x16 matrix for the 1129.
        /// </summary>
        public static string Device11292Wire16x16Matrix
        {
            get
            {
                // 16x16, 8x32 and 4x64 all give 256 crosspoints; only the row and column split
                // changes.
                return "1129/2-Wire 16x16 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire 8x32 matrix for the 1129.
        /// </summary>
        public static string Device11292Wire8x32Matrix
        {
            get
            {
                return "1129/2-Wire 8x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire 4x64 matrix for the 1129.
        /// </summary>
        public static string Device11292Wire4x64Matrix
        {
            get
            {
                return "1129/2-Wire 4x64 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire dual 8x16 matrix for the 1129.
        /// </summary>
        public static string Device11292WireDual8x16Matrix
        {
            get
            {
                // Dual 8x16 is two matrices of 128 crosspoints each, which again totals 256.
                return "1129/2-Wire Dual 8x16 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire dual 4x32 matrix for the 1129.
        /// </summary>
        public static string Device11292WireDual4x32Matrix
        {
            get
            {
                return "1129/2-Wire Dual 4x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire quad 4x16 matrix for the 1129.
        /// </summary>
        public static string Device11292WireQuad4x16Matrix
        {
            get
            {
                // Quad 4x16 is four matrices of 64 crosspoints each, so the total stays at 256.
                return "1129/2-Wire Quad 4x16 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 256x1 mux for the 1130.
        /// </summary>
        public static string Device11301Wire256x1Mux
        {
            get
            {
                // 256x1 on one wire, dual 128x1, and 2-wire 128x1 all account for 256 conductors.
                return "1130/1-Wire 256x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire dual 128x1 mux for the 1130.
        /// </summary>
        public static string Device11301WireDual128x1Mux
        {
            get
            {
                return "1130/1-Wire Dual 128x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 128x1 mux for the 1130.
        /// </summary>
        public static string Device11302Wire128x1Mux
        {
            get
            {
                return "1130/2-Wire 128x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 4-wire 64x1 mux for the 1130.
        /// </summary>
        public static string Device11304Wire64x1Mux
        {
            get
            {
                // 4-wire 64x1 is 256 / 4 = 64 channels.
                return "1130/4-Wire 64x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire 4x64 matrix for the 1130.
        /// </summary>
        public static string Device11301Wire4x64Matrix
        {
            get
            {
                return "1130/1-Wire 4x64 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 8x32 matrix for the 1130.
        /// </summary>
        public static string Device11301Wire8x32Matrix
        {
            get
            {
                return "1130/1-Wire 8x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire octal 32x1 mux for the 1130.
        /// </summary>
        public static string Device11301WireOctal32x1Mux
        {
            get
            {
                return "1130/1-Wire Octal 32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire quad 64x1 mux for the 1130.
        /// </summary>
        public static string Device11301WireQuad64x1Mux
        {
            get
            {
                return "1130/1-Wire Quad 64x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire sixteen 16x1 mux for the 1130.
        /// </summary>
        public static string Device11301WireSixteen16x1Mux
        {
            get
            {
                // Sixteen 16x1 muxes give 16 × 16 = 256 channels.
                return "1130/1-Wire Sixteen 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 4x32 matrix for the 1130.
        /// </summary>
        public static string Device11302Wire4x32Matrix
        {
            get
            {
                return "1130/2-Wire 4x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire octal 16x1 mux for the 1130.
        /// </summary>
        public static string Device11302WireOctal16x1Mux
        {
            get
            {
                return "1130/2-Wire Octal 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire quad 32x1 mux for the 1130.
        /// </summary>
        public static string Device11302WireQuad32x1Mux
        {
            get
            {
                return "1130/2-Wire Quad 32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 4-wire quad 16x1 mux for the 1130.
        /// </summary>
        public static string Device11304WireQuad16x1Mux
        {
            get
            {
                return "1130/4-Wire Quad 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 1130.
        /// </summary>
        public static string Device1130Independent
        {
            get
            {
                return "1130/Independent";
            }
        }

        /// <summary>
        /// Specifies 16-SPDT for the 1160.
        /// </summary>
        public static string Device116016Spdt
        {
            get
            {
                // In SPDT and similar names the leading number counts the relays, so "16-SPDT"
                // means sixteen of them.
                return "1160/16-SPDT";
            }
        }

        /// <summary>
        /// Specifies 8-SPDT for the 1161.
        /// </summary>
        public static string Device11618Spdt
        {
            get
            {
                return "1161/8-SPDT";
            }
        }

        /// <summary>
        /// Specifies octal 4x1 mux for the 1163R.
        /// </summary>
        public static string Device1163ROctal4x1Mux
        {
            get
            {
                // This model name carries a letter suffix, and the returned text keeps the "1163R"
                // form before the slash.
                return "1163R/Octal 4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 32-SPDT for the 1166.
        /// </summary>
        public static string Device116632Spdt
        {
            get
            {
                return "1166/32-SPDT";
            }
        }

        /// <summary>
        /// Specifies 16-DPDT for the 1166.
        /// </summary>
        public static string Device116616Dpdt
        {
            get
            {
                // 16-DPDT against 32-SPDT on the same module: each double-pole relay takes two
                // single-pole positions, so 32 / 2 = 16.
                return "1166/16-DPDT";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 1167.
        /// </summary>
        public static string Device1167Independent
        {
            get
            {
                return "1167/Independent";
            }
        }

        /// <summary>
        /// Specifies 100-SPST for the 1169.
        /// </summary>
        public static string Device1169100Spst
        {
            get
            {
                return "1169/100-SPST";
            }
        }

        /// <summary>
        /// Specifies 50-DPST for the 1169.
        /// </summary>
        public static string Device116950Dpst
        {
            get
            {
                // 50-DPST is 100-SPST taken in pairs, so 100 / 2 = 50.
                return "1169/50-DPST";
            }
        }

        /// <summary>
        /// Specifies 1-wire 196x1 mux for the 1175.
        /// </summary>
        public static string Device11751Wire196x1Mux
        {
            get
            {
                return "1175/1-Wire 196x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 98x1 mux for the 1175.
        /// </summary>
        public static string Device11752Wire98x1Mux
        {
            get
            {
                return "1175/2-Wire 98x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 95x1 mux for the 1175.
        /// </summary>
        public static string Device11752Wire95x1Mux
        {
            get
            {
                // The 98x1 and 95x1 layouts both exist for this module, so they are distinct names
                // and must not be merged.
                return "1175/2-Wire 95x1 Mux";
            }
        }

        /// <summary>
        /// Specifies quad 4x1 mux for the 1190.
        /// </summary>
        public static string Device1190Quad4x1Mux
        {
            get
            {
                return "1190/Quad 4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies quad 4x1 mux for the 1191.
        /// </summary>
        public static string Device1191Quad4x1Mux
        {
            get
            {
                return "1191/Quad 4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 8-SPDT for the 1192.
        /// </summary>
        public static string Device11928Spdt
        {
            get
            {
                return "1192/8-SPDT";
            }
        }

        /// <summary>
        /// Specifies 32x1 mux for the 1193.
        /// </summary>
        public static string Device119332x1Mux
        {
            get
            {
                return "1193/32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies dual 16x1 mux for the 1193.
        /// </summary>
        public static string Device1193Dual16x1Mux
        {
            get
            {
                return "1193/Dual 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies quad 8x1 mux for the 1193.
        /// </summary>
        public static string Device1193Quad8x1Mux
        {
            get
            {
                return "1193/Quad 8x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 16x1 terminated mux for the 1193.
        /// </summary>
        public static string Device119316x1TerminatedMux
        {
            get
            {
                // Terminated mux names put "Terminated" after the size and before "Mux", and
                // callers must match that order exactly.
                return "1193/16x1 Terminated Mux";
            }
        }

        /// <summary>
        /// Specifies dual 8x1 terminated mux for the 1193.
        /// </summary>
        public static string
                                Device1193Dual8x1TerminatedMux
        {
            get
            {
                return "1193/Dual 8x1 Terminated Mux";
            }
        }

        /// <summary>
        /// Specifies quad 4x1 terminated mux for the 1193.
        /// </summary>
        public static string
                    Device1193Quad4x1TerminatedMux
        {
            get
            {
                return "1193/Quad 4x1 Terminated Mux";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 1193.
        /// </summary>
        public static string
                                Device1193Independent
        {
            get
            {
                return "1193/Independent";
            }
        }

        /// <summary>
        /// Specifies quad 4x1 mux for the 1194.
        /// </summary>
        public static string Device1194Quad4x1Mux
        {
            get
            {
                return "1194/Quad 4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies quad 4x1 mux for the 1195.
        /// </summary>
        public static string Device1195Quad4x1Mux
        {
            get
            {
                return "1195/Quad 4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire 48x1 mux for the 2501.
        /// </summary>
        public static string Device25011Wire48x1Mux
        {
            get
            {
                return "2501/1-Wire 48x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire 48x1 amplified mux for the 2501.
        /// </summary>
        public static string Device25011Wire48x1AmplifiedMux
        {
            get
            {
                // The amplified variant is a separate name from the plain 48x1 mux on the same
                // module.
                return "2501/1-Wire 48x1 Amplified Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 24x1 mux for the 2501.
        /// </summary>
        public static string Device25012Wire24x1Mux
        {
            get
            {
                return "2501/2-Wire 24x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 24x1 amplified mux for the 2501.
        /// </summary>
        public static string
            Device25012Wire24x1AmplifiedMux
        {
            get
            {
                return "2501/2-Wire 24x1 Amplified Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire dual 12x1 mux for the 2501.
        /// </summary>
        public static string
                Device25012WireDual12x1Mux
        {
            get
            {
                return "2501/2-Wire Dual 12x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire quad 6x1 mux for the 2501.
        /// </summary>
        public static string
                            Device25012WireQuad6x1Mux
        {
            get
            {
                return "2501/2-Wire Quad 6x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 4x6 matrix for the 2501.
        /// </summary>
        public static string
                        Device25012Wire4x6Matrix
        {
            get
            {
                return "2501/2-Wire 4x6 Matrix";
            }
        }

        /// <summary>
        /// Specifies 4-wire 12x1 mux for the 2501.
        /// </summary>
        public static string Device25014Wire12x1Mux
        {
            get
            {
                return "2501/4-Wire 12x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire 48x1 mux for the 2503.
        /// </summary>
        public static string Device25031Wire48x1Mux
        {
            get
            {
                return "2503/1-Wire 48x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 24x1 mux for the 2503.
        /// </summary>
        public static string Device25032Wire24x1Mux
        {
            get
            {
                return "2503/2-Wire 24x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire dual 12x1 mux for the 2503.
        /// </summary>
        public static string
                Device25032WireDual12x1Mux
        {
            get
            {
                return "2503/2-Wire Dual 12x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire quad 6x1 mux for the 2503.
        /// </summary>
        public static string
                            Device25032WireQuad6x1Mux
        {
            get
            {
                return "2503/2-Wire Quad 6x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 4x6 matrix for the 2503.
        /// </summary>
        public static string
                        Device25032Wire4x6Matrix
        {
            get
            {
                return "2503/2-Wire 4x6 Matrix";
            }
        }

        /// <summary>
        /// Specifies 4-wire 12x1 mux for the 2503.
        /// </summary>
        public static string Device25034Wire12x1Mux
        {
            get
            {
                return "2503/4-Wire 12x1 Mux";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2510.
        /// </summary>
        public static string Device2510Independent
        {
            get
            {
                return "2510/Independent";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2512.
        /// </summary>
        public static string Device2512Independent
        {
            get
            {
                return "2512/Independent";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2514.
        /// </summary>
        public static string Device2514Independent
        {
            get
            {
                return "2514/Independent";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2515.
        /// </summary>
        public static string Device2515Independent
        {
            get
            {
                return "2515/Independent";
            }
        }

        /// <summary>
        /// Specifies 80-SPST for the 2520.
        /// </summary>
        public static string Device252080Spst
        {
            get
            {
                return "2520/80-SPST";
            }
        }

        /// <summary>
        /// Specifies 40-DPST for the 2521.
        /// </summary>
        public static string Device252140Dpst
        {
            get
            {
                return "2521/40-DPST";
            }
        }

        /// <summary>
        /// Specifies 53-SPDT for the 2522.
        /// </summary>
        public static string Device252253Spdt
        {
            get
            {
                return "2522/53-SPDT";
            }
        }

        /// <summary>
        /// Specifies 26-DPDT for the 2523.
        /// </summary>
        public static string Device252326Dpdt
        {
            get
            {
                return "2523/26-DPDT";
            }
        }

        /// <summary>
        /// Specifies 1-wire 64x1 mux for the 2527.
        /// </summary>
        public static string Device25271Wire64x1Mux
        {
            get
            {
                return "2527/1-Wire 64x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire dual 32x1 mux for the 2527.
        /// </summary>
        public static string
                Device25271WireDual32x1Mux
        {
            get
            {
                return "2527/1-Wire Dual 32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 32x1 mux for the 2527.
        /// </summary>
        public static string Device25272Wire32x1Mux
        {
            get
            {
                return "2527/2-Wire 32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire dual 16x1 mux for the 2527.
        /// </summary>
        public static string
                Device25272WireDual16x1Mux
        {
            get
            {
                return "2527/2-Wire Dual 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 4-wire 16x1 mux for the 2527.
        /// </summary>
        public static string Device25274Wire16x1Mux
        {
            get
            {
                return "2527/4-Wire 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2527.
        /// </summary>
        public static string Device2527Independent
        {
            get
            {
                return "2527/Independent";
            }
        }

        /// <summary>
        /// Specifies 2-wire 8x16 matrix for the 2529.
        /// </summary>
        public static string
                        Device25292Wire8x16Matrix
        {
            get
            {
                return "2529/2-Wire 8x16 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire 4x32 matrix for the 2529.
        /// </summary>
        public static string
                        Device25292Wire4x32Matrix
        {
            get
            {
                return "2529/2-Wire 4x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire dual 4x16 matrix for the 2529.
        /// </summary>
        public static string
                    Device25292WireDual4x16Matrix
        {
            get
            {
                return "2529/2-Wire Dual 4x16 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 128x1 mux for the 2530.
        /// </summary>
        public static string
                    Device25301Wire128x1Mux
        {
            get
            {
                return "2530/1-Wire 128x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire dual 64x1 mux for the 2530.
        /// </summary>
        public static string
                Device25301WireDual64x1Mux
        {
            get
            {
                return "2530/1-Wire Dual 64x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 64x1 mux for the 2530.
        /// </summary>
        public static string Device25302Wire64x1Mux
        {
            get
            {
                return "2530/2-Wire 64x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 4-wire 32x1 mux for the 2530.
        /// </summary>
        public static string Device25304Wire32x1Mux
        {
            get
            {
                return "2530/4-Wire 32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire 4x32 matrix for the 2530.
        /// </summary>
        public static string
                        Device25301Wire4x32Matrix
        {
            get
            {
                return "2530/1-Wire 4x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 8x16 matrix for the 2530.
        /// </summary>
        public static string
                        Device25301Wire8x16Matrix
        {
            get
            {
                return "2530/1-Wire 8x16 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire octal 16x1 mux for the 2530.
        /// </summary>
        public static string
                    Device25301WireOctal16x1Mux
        {
            get
            {
                return "2530/1-Wire Octal 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire quad 32x1 mux for the 2530.
        /// </summary>
        public static string
                    Device25301WireQuad32x1Mux
        {
            get
            {
                return "2530/1-Wire Quad 32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 4x16 matrix for the 2530.
        /// </summary>
        public static string
                        Device25302Wire4x16Matrix
        {
            get
            {
                return "2530/2-Wire 4x16 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire dual 32x1 mux for the 2530.
        /// </summary>
        public static string
                Device25302WireDual32x1Mux
        {
            get
            {
                return "2530/2-Wire Dual 32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire quad 16x1 mux for the 2530.
        /// </summary>
        public static string
                    Device25302WireQuad16x1Mux
        {
            get
            {
                return "2530/2-Wire Quad 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 4-wire dual 16x1 mux for the 2530.
        /// </summary>
        public static string
                        Device25304WireDual16x1Mux
        {
            get
            {
                return "2530/4-Wire Dual 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2530.
        /// </summary>
        public static string Device2530Independent
        {
            get
            {
                return "2530/Independent";
            }
        }

        /// <summary>
        /// Specifies 1-wire 4x128 matrix for the 2531.
        /// </summary>
        public static string
                        Device25311Wire4x128Matrix
        {
            get
            {
                return "2531/1-Wire 4x128 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 8x64 matrix for the 2531.
        /// </summary>
        public static string
                        Device25311Wire8x64Matrix
        {
            get
            {
                return "2531/1-Wire 8x64 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire dual 4x64 matrix for the 2531.
        /// </summary>
        public static string
                    Device25311WireDual4x64Matrix
        {
            get
            {
                return "2531/1-Wire Dual 4x64 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire dual 8x32 matrix for the 2531.
        /// </summary>
        public static string
                    Device25311WireDual8x32Matrix
        {
            get
            {
                return "2531/1-Wire Dual 8x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 16x32 matrix for the 2532.
        /// </summary>
        public static string
                        Device25321Wire16x32Matrix
        {
            get
            {
                return "2532/1-Wire 16x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 4x128 matrix for the 2532.
        /// </summary>
        public static string
                        Device25321Wire4x128Matrix
        {
            get
            {
                return "2532/1-Wire 4x128 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 8x64 matrix for the 2532.
        /// </summary>
        public static string
                        Device25321Wire8x64Matrix
        {
            get
            {
                return "2532/1-Wire 8x64 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire dual 16x16 matrix for the 2532.
        /// </summary>
        public static string
                    Device25321WireDual16x16Matrix
        {
            get
            {
                return "2532/1-Wire Dual 16x16 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire dual 4x64 matrix for the 2532.
        /// </summary>
        public static string
                    Device25321WireDual4x64Matrix
        {
            get
            {
                return "2532/1-Wire Dual 4x64 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire dual 8x32 matrix for the 2532.
        /// </summary>
        public static string
                    Device25321WireDual8x32Matrix
        {
            get
            {
                return "2532/1-Wire Dual 8x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire quad 4x32 matrix for the 2532.
        /// </summary>
        public static string
                    Device25321WireQuad4x32Matrix
        {
            get
            {
                return "2532/1-Wire Quad 4x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire sixteen 2x16 matrix for the 2532.
        /// </summary>
        public static string
                Device25321WireSixteen2x16Matrix
        {
            get
            {
                return "2532/1-Wire Sixteen 2x16 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire 16x16 matrix for the 2532.
        /// </summary>
        public static string
                        Device25322Wire16x16Matrix
        {
            get
            {
                return "2532/2-Wire 16x16 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire 4x64 matrix for the 2532.
        /// </summary>
        public static string
                        Device25322Wire4x64Matrix
        {
            get
            {
                return "2532/2-Wire 4x64 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire 8x32 matrix for the 2532.
        /// </summary>
        public static string
                        Device25322Wire8x32Matrix
        {
            get
            {
                return "2532/2-Wire 8x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire dual 4x32 matrix for the 2532.
        /// </summary>
        public static string
                    Device25322WireDual4x32Matrix
        {
            get
            {
                return "2532/2-Wire Dual 4x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 4x64 matrix for the 2533.
        /// </summary>
        public static string
                        Device25331Wire4x64Matrix
        {
            get
            {
                return "2533/1-Wire 4x64 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 8x32 matrix for the 2534.
        /// </summary>
        public static string
                        Device25341Wire8x32Matrix
        {
            get
            {
                return "2534/1-Wire 8x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 4x136 matrix for the 2535.
        /// </summary>
        public static string
                        Device25351Wire4x136Matrix
        {
            get
            {
                return "2535/1-Wire 4x136 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 8x68 matrix for the 2536.
        /// </summary>
        public static string
                        Device25361Wire8x68Matrix
        {
            get
            {
                return "2536/1-Wire 8x68 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 8x9 matrix for the 2540.
        /// </summary>
        public static string
                            Device25401Wire8X9Matrix
        {
            get
            {
                // The property name uses a capital X, but the returned text uses a lowercase x,
                // and the string is what callers pass on.
                return "2540/1-Wire 8x9 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire 8x12 matrix for the 2541.
        /// </summary>
        public static string
                        Device25411Wire8X12Matrix
        {
            get
            {
                // As above, the name has a capital X while the value has a lowercase "8x12".
                return "2541/1-Wire 8x12 Matrix";
            }
        }

        /// <summary>
        /// Specifies quad 2x1 terminated mux for the 2542.
        /// </summary>
        public static string
                    Device2542Quad2x1TerminatedMux
        {
            get
            {
                return "2542/Quad 2x1 Terminated Mux";
            }
        }

        /// <summary>
        /// Specifies dual 4x1 terminated mux for the 2543.
        /// </summary>
        public static string
                        Device2543Dual4x1TerminatedMux
        {
            get
            {
                return "2543/Dual 4x1 Terminated Mux";
            }
        }

        /// <summary>
        /// Specifies 8x1 terminated mux for the 2544.
        /// </summary>
        public static string
                                Device25448x1TerminatedMux
        {
            get
            {
                return "2544/8x1 Terminated Mux";
            }
        }

        /// <summary>
        /// Specifies 4x1 terminated mux for the 2545.
        /// </summary>
        public static string
                        Device25454x1TerminatedMux
        {
            get
            {
                return "2545/4x1 Terminated Mux";
            }
        }

        /// <summary>
        /// Specifies dual 4x1 mux for the 2546.
        /// </summary>
        public static string Device2546Dual4x1Mux
        {
            get
            {
                return "2546/Dual 4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 8x1 mux for the 2547.
        /// </summary>
        public static string Device25478x1Mux
        {
            get
            {
                return "2547/8x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 4-SPDT for the 2548.
        /// </summary>
        public static string Device25484Spdt
        {
            get
            {
                return "2548/4-SPDT";
            }
        }

        /// <summary>
        /// Specifies terminated 2-SPDT for the 2549.
        /// </summary>
        public static string
                                Device2549Terminated2Spdt
        {
            get
            {
                return "2549/Terminated 2-SPDT";
            }
        }

        /// <summary>
        /// Specifies 4x1 mux for the 2554.
        /// </summary>
        public static string Device25544x1Mux
        {
            get
            {
                return "2554/4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 4x1 terminated mux for the 2555.
        /// </summary>
        public static string
                                Device25554x1TerminatedMux
        {
            get
            {
                return "2555/4x1 Terminated Mux";
            }
        }

        /// <summary>
        /// Specifies dual 4x1 mux for the 2556.
        /// </summary>
        public static string Device2556Dual4x1Mux
        {
            get
            {
                return "2556/Dual 4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 8x1 mux for the 2557.
        /// </summary>
        public static string Device25578x1Mux
        {
            get
            {
                return "2557/8x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 4-SPDT for the 2558.
        /// </summary>
        public static string Device25584Spdt
        {
            get
            {
                return "2558/4-SPDT";
            }
        }

        /// <summary>
        /// Specifies terminated 2-SPDT for the 2559.
        /// </summary>
        public static string
                                Device2559Terminated2Spdt
        {
            get
            {
                return "2559/Terminated 2-SPDT";
            }
        }

        /// <summary>
        /// Specifies 16-SPST for the 2564.
        /// </summary>
        public static string Device256416Spst
        {
            get
            {
                return "2564/16-SPST";
            }
        }

        /// <summary>
        /// Specifies 8-DPST for the 2564.
        /// </summary>
        public static string Device25648Dpst
        {
            get
            {
                return "2564/8-DPST";
            }
        }

        /// <summary>
        /// Specifies 16-SPST for the 2565.
        /// </summary>
        public static string Device256516Spst
        {
            get
            {
                return "2565/16-SPST";
            }
        }

        /// <summary>
        /// Specifies 16-SPDT for the 2566.
        /// </summary>
        public static string Device256616Spdt
        {
            get
            {
                return "2566/16-SPDT";
            }
        }

        /// <summary>
        /// Specifies 8-DPDT for the 2566.
        /// </summary>
        public static string Device25668Dpdt
        {
            get
            {
                return "2566/8-DPDT";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2567.
        /// </summary>
        public static string Device2567Independent
        {
            get
            {
                return "2567/Independent";
            }
        }

        /// <summary>
        /// Specifies 31-SPST for the 2568.
        /// </summary>
        public static string Device256831Spst
        {
            get
            {
                return "2568/31-SPST";
            }
        }

        /// <summary>
        /// Specifies 15-DPST for the 2568.
        /// </summary>
        public static string Device256815Dpst
        {
            get
            {
                return "2568/15-DPST";
            }
        }

        /// <summary>
        /// Specifies 100-SPST for the 2569.
        /// </summary>
        public static string Device2569100Spst
        {
            get
            {
                return "2569/100-SPST";
            }
        }

        /// <summary>
        /// Specifies 50-DPST for the 2569.
        /// </summary>
        public static string Device256950Dpst
        {
            get
            {
                return "2569/50-DPST";
            }
        }

        /// <summary>
        /// Specifies 40-SPDT for the 2570.
        /// </summary>
        public static string Device257040Spdt
        {
            get
            {
                return "2570/40-SPDT";
            }
        }

        /// <summary>
        /// Specifies 20-DPDT for the 2570.
        /// </summary>
        public static string Device257020Dpdt
        {
            get
            {
                return "2570/20-DPDT";
            }
        }

        /// <summary>
        /// Specifies 66-SPDT for the 2571.
        /// </summary>
        public static string Device257166Spdt
        {
            get
            {
                return "2571/66-SPDT";
            }
        }

        /// <summary>
        /// Specifies 1-wire 196x1 mux for the 2575.
        /// </summary>
        public static string Device25751Wire196x1Mux
        {
            get
            {
                return "2575/1-Wire 196x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 98x1 mux for the 2575.
        /// </summary>
        public static string Device25752Wire98x1Mux
        {
            get
            {
                return "2575/2-Wire 98x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 95x1 mux for the 2575.
        /// </summary>
        public static string Device25752Wire95x1Mux
        {
            get
            {
                return "2575/2-Wire 95x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 64x1 mux for the 2576.
        /// </summary>
        public static string Device25762Wire64x1Mux
        {
            get
            {
                return "2576/2-Wire 64x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire dual 32x1 mux for the 2576.
        /// </summary>
        public static string
                Device25762WireDual32x1Mux
        {
            get
            {
                return "2576/2-Wire Dual 32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire octal 8x1 mux for the 2576.
        /// </summary>
        public static string
                    Device25762WireOctal8x1Mux
        {
            get
            {
                return "2576/2-Wire Octal 8x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire quad 16x1 mux for the 2576.
        /// </summary>
        public static string
                    Device25762WireQuad16x1Mux
        {
            get
            {
                return "2576/2-Wire Quad 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire sixteen 4x1 mux for the 2576.
        /// </summary>
        public static string
                Device25762WireSixteen4x1Mux
        {
            get
            {
                return "2576/2-Wire Sixteen 4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2576.
        /// </summary>
        public static string Device2576Independent
        {
            get
            {
                return "2576/Independent";
            }
        }

        /// <summary>
        /// Specifies 1-wire 12x1 mux for the 2584.
        /// </summary>
        public static string Device25841Wire12x1Mux
        {
            get
            {
                return "2584/1-Wire 12x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire dual 6x1 mux for the 2584.
        /// </summary>
        public static string
                Device25841WireDual6x1Mux
        {
            get
            {
                return "2584/1-Wire Dual 6x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 6x1 mux for the 2584.
        /// </summary>
        public static string Device25842Wire6x1Mux
        {
            get
            {
                return "2584/2-Wire 6x1 Mux";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2584.
        /// </summary>
        public static string Device2584Independent
        {
            get
            {
                return "2584/Independent";
            }
        }

        /// <summary>
        /// Specifies 1-wire 10x1 mux for the 2585.
        /// </summary>
        public static string Device25851Wire10x1Mux
        {
            get
            {
                return "2585/1-Wire 10x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 10-SPST for the 2586.
        /// </summary>
        public static string Device258610Spst
        {
            get
            {
                return "2586/10-SPST";
            }
        }

        /// <summary>
        /// Specifies 5-DPST for the 2586.
        /// </summary>
        public static string Device25865Dpst
        {
            get
            {
                return "2586/5-DPST";
            }
        }

        /// <summary>
        /// Specifies 4x1 mux for the 2590.
        /// </summary>
        public static string Device25904x1Mux
        {
            get
            {
                return "2590/4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 4x1 mux for the 2591.
        /// </summary>
        public static string Device25914x1Mux
        {
            get
            {
                return "2591/4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 16x1 mux for the 2593.
        /// </summary>
        public static string Device259316x1Mux
        {
            get
            {
                return "2593/16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies dual 8x1 mux for the 2593.
        /// </summary>
        public static string Device2593Dual8x1Mux
        {
            get
            {
                return "2593/Dual 8x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 8x1 terminated mux for the 2593.
        /// </summary>
        public static string
                            Device25938x1TerminatedMux
        {
            get
            {
                return "2593/8x1 Terminated Mux";
            }
        }

        /// <summary>
        /// Specifies dual 4x1 terminated mux for the 2593.
        /// </summary>
        public static string
                        Device2593Dual4x1TerminatedMux
        {
            get
            {
                return "2593/Dual 4x1 Terminated Mux";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2593.
        /// </summary>
        public static string Device2593Independent
        {
            get
            {
                return "2593/Independent";
            }
        }

        /// <summary>
        /// Specifies 4x1 mux for the 2594.
        /// </summary>
        public static string Device25944x1Mux
        {
            get
            {
                return "2594/4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 4x1 mux for the 2595.
        /// </summary>
        public static string Device25954x1Mux
        {
            get
            {
                return "2595/4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies dual 6x1 mux for the 2596.
        /// </summary>
        public static string Device2596Dual6x1Mux
        {
            get
            {
                return "2596/Dual 6x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 6x1 terminated mux for the 2597.
        /// </summary>
        public static string
                            Device25976x1TerminatedMux
        {
            get
            {
                return "2597/6x1 Terminated Mux";
            }
        }

        /// <summary>
        /// Specifies dual transfer for the 2598.
        /// </summary>
        public static string Device2598DualTransfer
        {
            get
            {
                // "Dual Transfer" carries no size in the name.
                return "2598/Dual Transfer";
            }
        }

        /// <summary>
        /// Specifies 2-SPDT for the 2599.
        /// </summary>
        public static string Device25992Spdt
        {
            get
            {
                return "2599/2-SPDT";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2720.
        /// </summary>
        public static string Device2720Independent
        {
            get
            {
                return "2720/Independent";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2722.
        /// </summary>
        public static string Device2722Independent
        {
            get
            {
                return "2722/Independent";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2725.
        /// </summary>
        public static string Device2725Independent
        {
            get
            {
                return "2725/Independent";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2727.
        /// </summary>
        public static string Device2727Independent
        {
            get
            {
                return "2727/Independent";
            }
        }

        /// <summary>
        /// Specifies independent mode for the 2790.
        /// </summary>
        public static string Device2790Independent
        {
            get
            {
                return "2790/Independent";
            }
        }

        /// <summary>
        /// Specifies dual 6x1 mux for the 2796.
        /// </summary>
        public static string Device2796Dual6x1Mux
        {
            get
            {
                return "2796/Dual 6x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 6x1 terminated mux for the 2797.
        /// </summary>
        public static string
                            Device27976x1TerminatedMux
        {
            get
            {
                return "2797/6x1 Terminated Mux";
            }
        }

        /// <summary>
        /// Specifies dual transfer for the 2798.
        /// </summary>
        public static string Device2798DualTransfer
        {
            get
            {
                return "2798/Dual Transfer";
            }
        }

        /// <summary>
        /// Specifies 2-SPDT for the 2799.
        /// </summary>
        public static string Device27992Spdt
        {
            get
            {
                return "2799/2-SPDT";
            }
        }

        /// <summary>
        /// Specifies 1-wire 4x84 matrix for the 2865.
        /// </summary>
        public static string
                                Device28651Wire4x84Matrix
        {
            get
            {
                // 4x84 gives 336 crosspoints.
                return "2865/1-Wire 4x84 Matrix";
            }
        }

        /// <summary>
        /// Specifies 1-wire dual 64x1 mux for the 2524.
        /// </summary>
        public static string
                Device25241WireDual64x1Mux
        {
            get
            {
                // From here on entries are not sorted by model number, so look up a name by its
                // text rather than by its position in the file.
                return "2524/1-Wire Dual 64x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 4x64 matrix for the 2737.
        /// </summary>
        public static string
                        Device27372Wire4x64matrix
        {
            get
            {
                // The property name ends in a lowercase "matrix", while the returned text
                // capitalises "Matrix".
                return "2737/2-Wire 4x64 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire dual 32x1 mux for the 2525.
        /// </summary>
        public static string
                Device25252WireDual32x1Mux
        {
            get
            {
                return "2525/2-Wire Dual 32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 16x16 matrix for the 2739.
        /// </summary>
        public static string
                        Device27392Wire16x16Matrix
        {
            get
            {
                return "2739/2-Wire 16x16 Matrix";
            }
        }

        /// <summary>
        /// Specifies dual 8x1 mux for the 2747.
        /// </summary>
        public static string
                                Device2747Dual8x1Mux
        {
            get
            {
                return "2747/Dual 8x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire 158x1 mux for the 2526.
        /// </summary>
        public static string
                            Device25261Wire158x1Mux
        {
            get
            {
                // 158x1 on one wire pairs to the 79x1 2-wire layout further down, since 158 / 2 =
                // 79.
                return "2526/1-Wire 158x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire quad 16x1 mux for the 2525.
        /// </summary>
        public static string
                    Device25252WireQuad16x1Mux
        {
            get
            {
                return "2525/2-Wire Quad 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies quad 4x1 mux  for the 2746.
        /// </summary>
        public static string
                                Device2746Quad4x1Mux
        {
            get
            {
                // The summary for this entry has a double space, but the returned text uses a
                // single space.
                return "2746/Quad 4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire sixteen 8x1 mux for the 2524.
        /// </summary>
        public static string
                Device25241WireSixteen8x1Mux
        {
            get
            {
                return "2524/1-Wire Sixteen 8x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire octal 16x1 mux for the 2524.
        /// </summary>
        public static string
                    Device25241WireOctal16x1Mux
        {
            get
            {
                return "2524/1-Wire Octal 16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 8x32 matrix for the 2738.
        /// </summary>
        public static string
                        Device27382Wire8x32Matrix
        {
            get
            {
                return "2738/2-Wire 8x32 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire 64x1 mux for the 2525.
        /// </summary>
        public static string Device25252Wire64x1Mux
        {
            get
            {
                return "2525/2-Wire 64x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire sixteen 2x16 matrix for the 2531.
        /// </summary>
        public static string Device25311WireSixteen2x16Matrix
        {
            get
            {
                return "2531/1-Wire Sixteen 2x16 Matrix";
            }
        }

        /// <summary>
        /// Specifies 2-wire sixteen 4x1 mux for the 2525.
        /// </summary>
        public static string
                Device25252WireSixteen4x1Mux
        {
            get
            {
                return "2525/2-Wire Sixteen 4x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire octal 8x1 mux for the 2525.
        /// </summary>
        public static string
                    Device25252WireOctal8x1Mux
        {
            get
            {
                return "2525/2-Wire Octal 8x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire quad 32x1 mux for the 2524.
        /// </summary>
        public static string
                    Device25241WireQuad32x1Mux
        {
            get
            {
                return "2524/1-Wire Quad 32x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 1-wire 128x1 mux for the 2524.
        /// </summary>
        public static string
                    Device25241Wire128x1Mux
        {
            get
            {
                return "2524/1-Wire 128x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 16x1 mux for the 2748.
        /// </summary>
        public static string Device274816x1Mux
        {
            get
            {
                return "2748/16x1 Mux";
            }
        }

        /// <summary>
        /// Specifies 2-wire 79x1 mux for the 2526.
        /// </summary>
        public static string
                                Device25262Wire79x1Mux
        {
            get
            {
                return "2526/2-Wire 79x1 Mux";
            }
        }
    }
}
