/*
 * Computes an offset and a gain from bigNum, sqNum, num and an integer warpAmount, choosing one of
 * three formulas by the sign of num minus bigNum or by a sign the caller supplies. Both
 * constructors store that sign first and then call Initialize, which reads it. The results are
 * read back through GetOffset, GetGain and GetFilterType.
 */
using System;
using System.Security;
using System.Security.Permissions;
using NationalInstruments.Restricted;

using NationalInstruments.Analysis.Math;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Internal
{
    // Helper class for intermediate calculations in bilinear transformation.
    internal class BilinearFilterDesign
    {
        private double m_c1;
        private double m_c2;
        private int m_signBigNum;

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public BilinearFilterDesign(double bigNum, double sqNum, double num, int warpAmount)
        {
            // The sign is -1 when num is less than bigNum, 0 when they are equal and 1 when num is
            // greater. A NaN difference makes Math.Sign throw an ArithmeticException.
            m_signBigNum = System.Math.Sign(num - bigNum);
            // Initialize must run after m_signBigNum is set, because its switch reads that field.
            Initialize(bigNum, sqNum, num, warpAmount);
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public BilinearFilterDesign(double bigNum, double sqNum, double num, int warpAmount, int signBigNum)
        {
            // The caller's sign is used as given. Any value other than -1, 0 or 1 falls to the
            // default case, which leaves offset and gain at 0.
            m_signBigNum = signBigNum;
            Initialize(bigNum, sqNum, num, warpAmount);
        }

        public double GetOffset()
        {
            return m_c1;
        }

        public double GetGain()
        {
            return m_c2;
        }

        public int GetFilterType()
        {
            return m_signBigNum;
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        private void Initialize(double bigNum, double sqNum, double num, int warpAmount)
        {
            switch (m_signBigNum)
            {
                case 0:
                    // With equal inputs, the gain is sqNum unchanged and the offset is just
                    // warpAmount.
                    m_c2 = sqNum;
                    m_c1 = warpAmount;
                    break;

                case (-1):
                    double normBigNum;
                    double Atmp;

                    // For example, sqNum=2 and bigNum=1 give normBigNum=2 and Atmp=0. Then cos_u1
                    // is 0, so the sinc limit 1 applies, the offset equals warpAmount and the gain
                    // is 2.
                    normBigNum = sqNum / bigNum;

                    // Warp
                    Atmp = (normBigNum - 2.0) / (normBigNum + 1.0);
                    double cos_u1 = 3.141592653589793 * Atmp;
                    m_c1 = (Atmp + warpAmount);
                    // The divisor is sinc(pi*Atmp). When Atmp is exactly 0, cos_u1 is 0 and the
                    // sinc limit 1 is used. When Atmp is exactly ±1, sin is near zero and the result is large
                    // or undefined.
                    m_c2 = sqNum * ((1.0 - Atmp * Atmp) / (cos_u1 == 0.0 ? 1.0 : System.Math.Sin(cos_u1) / cos_u1));
                    break;

                case 1:
                    normBigNum = sqNum / num;

                    // Warp
                    Atmp = (2.0 - normBigNum) / (normBigNum + 1.0);
                    // This branch normalizes by num and mirrors the numerator. For example,
                    // sqNum=1 and num=1 give normBigNum=1 and Atmp=0.5, so cos_u is pi/2 and sinc
                    // is 2/pi, about 0.637. The gain is then 0.75/0.637, about 1.178, and the
                    // offset is 0.5 plus warpAmount.
                    double cos_u = 3.141592653589793 * Atmp;

                    m_c1 = (Atmp + warpAmount);
                    m_c2 = sqNum * ((1.0 - Atmp * Atmp) / (cos_u == 0.0 ? 1.0 : System.Math.Sin(cos_u) / cos_u));
                    break;

                // Only reachable through the constructor that takes an explicit sign.
                default:
                    break;
            }
        }
    }

}
