/*
 * Names calibration routines, mostly one per device model, either as Setup and Adjust pairs or as
 * a single entry, plus a few series-wide and timebase adjustments. Every member has an explicit
 * code, and the codes are neither in declaration order nor contiguous, so a member is identified
 * only by its value. Enum.GetValues and Enum.GetNames return members sorted by value, so code that
 * lists them sees an order different from this file. Casting an unlisted int to this type still
 * compiles and gives an unnamed value, which Enum.IsDefined reports as false.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalFunction
    {
        /// <summary>
        /// CalFunction4204Adjust and the 4220, 4224 and 4225 members form a low block from 0x3117
        /// to 0x311a, with SelfCalibrate two past it at 0x311c.
        /// </summary>
        CalFunction4204Adjust = 0x3117,
        /// <summary>
        /// The series adjust codes run unbroken from AOSeriesAdjust at 0x3de9 to SSeriesAdjust at
        /// 0x3df0, while the DSA gain-and-coupling and AO timebase variants sit apart at 0x3e4d,
        /// 0x3ea6 and 0x3eab.
        /// </summary>
        AOSeriesAdjust = 0x3de9,
        DSAAIAdjust = 0x3dea,
        DSAAIAdjustWithGainAndCoupling = 0x3e4d,
        DSAAOAdjust = 0x3deb,
        DSATimebaseAdjust = 0x3dec,
        DSAAOTimebaseSetup = 0x3ea6,
        DSAAOTimebaseAdjust = 0x3eab,
        ESeriesAdjust = 0x3ded,
        MSeriesAdjust = 0x3dee,
        XSeriesAdjust = 0x3def,
        SSeriesAdjust = 0x3df0,
        CalFunction4220Adjust = 0x3118,
        CalFunction4224Adjust = 0x3119,
        CalFunction4225Adjust = 0x311a,
        SelfCalibrate = 0x311c,
        /// <summary>
        /// From 1102 through 1521, Setup is always one below its Adjust partner, e.g. 1102Setup is
        /// 0x3519 and 1102Adjust is 0x351a; CalFunction1503CurrentAdjust at 0x391e is an extra
        /// entry outside that pairing.
        /// </summary>
        CalFunction1102Setup = 0x3519,
        CalFunction1102Adjust = 0x351a,
        CalFunction1125Setup = 0x351b,
        CalFunction1125Adjust = 0x351c,
        CalFunction1520Setup = 0x351d,
        CalFunction1520Adjust = 0x351e,
        CalFunction1503CurrentAdjust = 0x391e,
        CalFunction1124Setup = 0x391f,
        CalFunction1124Adjust = 0x3920,
        CalFunction1502Setup = 0x3921,
        CalFunction1502Adjust = 0x3922,
        CalFunction1503Setup = 0x3923,
        CalFunction1503Adjust = 0x3924,
        CalFunction1112Setup = 0x3948,
        CalFunction1112Adjust = 0x3949,
        CalFunction1104Setup = 0x394a,
        CalFunction1104Adjust = 0x394b,
        CalFunction1126Setup = 0x394d,
        CalFunction1126Adjust = 0x394e,
        CalFunction153xSetup = 0x394f,
        CalFunction153xAdjust = 0x3950,
        CalFunction1540Setup = 0x3951,
        CalFunction1540Adjust = 0x3952,
        CalFunction1141Setup = 0x3953,
        CalFunction1141Adjust = 0x3954,
        CalFunction1142Setup = 0x3955,
        CalFunction1142Adjust = 0x3956,
        CalFunction1143Setup = 0x3957,
        CalFunction1143Adjust = 0x3958,
        CalFunction1122Setup = 0x39a7,
        CalFunction1122Adjust = 0x39a8,
        CalFunction1521Setup = 0x39a9,
        CalFunction1521Adjust = 0x39aa,
        /// <summary>
        /// From 433x through 4463 the pairs reverse, with Adjust one below Setup, e.g. 4302Adjust
        /// is 0x3ed6 and 4302Setup is 0x3ed7.
        /// </summary>
        CalFunction4300Adjust = 0x3e26,
        CalFunction4302Adjust = 0x3ed6,
        CalFunction4302Setup = 0x3ed7,
        CalFunction4303Adjust = 0x3ed8,
        CalFunction4303Setup = 0x3ed9,
        CalFunction4304Adjust = 0x3eda,
        CalFunction4304Setup = 0x3edb,
        CalFunction4305Adjust = 0x3edc,
        CalFunction4305Setup = 0x3edd,
        /// <summary>
        /// Code order does not follow model number here: 4309Adjust is 0x3f07 while 4310Adjust is
        /// 0x3f06.
        /// </summary>
        CalFunction4309Adjust = 0x3f07,
        CalFunction4310Adjust = 0x3f06,
        CalFunction4353Adjust = 0x3e27,
        CalFunction4357Adjust = 0x3e6b,
        CalFunction433xAdjust = 0x3e28,
        CalFunction433xSetup = 0x3e29,
        CalFunction4339Adjust = 0x3eb1,
        CalFunction4339Setup = 0x3eb2,
        CalFunction4463Adjust = 0x3eba,
        CalFunction4463Setup = 0x3ebb,
        CalFunction4480Setup = 0x3eee,
        /// <summary>
        /// The 92xx members carry no Setup or Adjust suffix, one member per model, and their codes
        /// are scattered, e.g. 9201 is 0x3e30 but 9202 is 0x3f1a.
        /// </summary>
        CalFunction9201 = 0x3e30,
        CalFunction9202 = 0x3f1a,
        CalFunction9203 = 0x3e31,
        CalFunction9207 = 0x3e32,
        CalFunction9208 = 0x3e33,
        CalFunction9209 = 0x3ebc,
        CalFunction9210 = 0x3eed,
        CalFunction9211 = 0x3e34,
        CalFunction9212 = 0x3eb0,
        CalFunction9213 = 0x3e35,
        CalFunction9214 = 0x3e36,
        CalFunction9215 = 0x3e37,
        CalFunction9216 = 0x3eb8,
        CalFunction9217 = 0x3e38,
        CalFunction9218 = 0x3eae,
        CalFunction9219 = 0x3e39,
        CalFunction9220 = 0x3e6f,
        CalFunction9221 = 0x3e3a,
        CalFunction9222 = 0x3e48,
        CalFunction9223 = 0x3e49,
        CalFunction9224 = 0x3f0d,
        CalFunction9225 = 0x3e3b,
        CalFunction9226 = 0x3eb9,
        CalFunction9227 = 0x3e3c,
        CalFunction9228 = 0x3f0e,
        CalFunction9229 = 0x3e3d,
        CalFunction9230 = 0x3ebd,
        CalFunction9231 = 0x3f1c,
        CalFunction9232 = 0x3e5f,
        CalFunction9233 = 0x3e3e,
        CalFunction9234 = 0x3e3f,
        CalFunction9235 = 0x3e40,
        CalFunction9236 = 0x3e41,
        CalFunction9237 = 0x3e42,
        CalFunction9238 = 0x3eaf,
        CalFunction9239 = 0x3e43,
        CalFunction9242 = 0x3ea3,
        CalFunction9244 = 0x3ea4,
        CalFunction9246 = 0x3ec4,
        CalFunction9247 = 0x3ec5,
        CalFunction9250 = 0x3eeb,
        CalFunction9251 = 0x3ee2,
        CalFunction9252 = 0x3f26,
        CalFunction9253 = 0x3f28,
        CalFunction9260 = 0x3ed3,
        CalFunction9262 = 0x3f29,
        CalFunction9263 = 0x3e44,
        CalFunction9264 = 0x3e45,
        CalFunction9265 = 0x3e46,
        CalFunction9266 = 0x3f1d,
        CalFunction9269 = 0x3e47,
        /// <summary>
        /// 9628 is the only numbered model split into AI and AO members rather than Setup and
        /// Adjust.
        /// </summary>
        CalFunction9628AI = 0x3f2a,
        CalFunction9628AO = 0x3f2b,
        CalFunction9775 = 0x3f08,
        /// <summary>
        /// 4322 returns to Setup first, at 0x3e8c, with Adjust one above at 0x3e8d.
        /// </summary>
        CalFunction4322Setup = 0x3e8c,
        CalFunction4322Adjust = 0x3e8d,
        TIOTimebaseAdjust = 0x3e8f,
        CalFunction4610Adjust = 0x3e98,
        /// <summary>
        /// The five-digit models follow the one-member-per-model pattern, again out of model order:
        /// 11601 is 0x3f25 while 11603 is 0x3f20.
        /// </summary>
        CalFunction11601 = 0x3f25,
        CalFunction11603 = 0x3f20,
        CalFunction11605 = 0x3f27,
        CalFunction11613 = 0x3f1e,
        CalFunction11614 = 0x3f1f,
        CalFunction11634 = 0x3f21,
        CalFunction11637 = 0x3f22
    }
}
