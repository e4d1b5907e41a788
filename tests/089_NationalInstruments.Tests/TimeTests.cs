/*
 * Checks that constructing a TimeValue or a TimeAbsolute throws DllNotFoundException here, then
 * checks Module1's 128-bit routines on stack values written and read through raw pointers. Set,
 * Low and High treat each value as an unsigned low word at offset 0 and a signed high word at
 * offset 8, and the test names read the high word as whole seconds.
 */
using System;
using NationalInstruments.Restricted.Native;
using Xunit;

namespace NationalInstruments.Restricted.Native.Tests
{
    /// <summary>The time values over the C runtime, and the module's 128-bit time arithmetic.</summary>
    public unsafe class TimeTests
    {
        /// <summary>
        /// Writes both words in place, so the value behind the pointer must span at least 16 bytes.
        /// </summary>
        private static void Set(void* time, ulong low, long high)
        {
            *(ulong*)time = low;
            *(long*)((byte*)time + 8) = high;
        }

        private static ulong Low(void* time) => *(ulong*)time;

        private static long High(void* time) => *(long*)((byte*)time + 8);

        [Fact]
        public void MakingATime_AllocatesThroughTheCRuntime_WhichReportsItsLibraryMissing()
        {
            Assert.Throws<DllNotFoundException>(() => new TimeValue());
            Assert.Throws<DllNotFoundException>(() => new TimeAbsolute());
        }

        [Fact]
        public void TheDifferenceOfTwoTimes_BorrowsFromTheWholeSeconds()
        {
            tSSTimeAbsolute later, earlier;
            tSSTimeValue difference;
            Set(&later, 0, 5);
            Set(&earlier, 1, 2);

            // The routine hands back its destination pointer. Low 0 minus 1 wraps to
            // ulong.MaxValue and borrows one, so the high word is 5 - 2 - 1 = 2.
            Assert.True(&difference == Module1.tSSTimeValue_operator_subtract(&difference, &later, &earlier));
            Assert.Equal(ulong.MaxValue, Low(&difference));
            Assert.Equal(2, High(&difference));
        }

        [Fact]
        public void TimesCompare_ByTheSignedSecondsFirst_ThenTheUnsignedFraction()
        {
            tSSTimeAbsolute before, after;
            // High -1 is below 0 even though this low word is the larger one, so the signed high
            // words decide first.
            Set(&before, ulong.MaxValue, -1);
            Set(&after, 0, 0);
            Assert.Equal(1u, Module1.tSSTimeAbsolute_operator_lt(&before, &after));
            Assert.Equal(0u, Module1.tSSTimeAbsolute_operator_gte(&before, &after));

            Set(&after, ulong.MaxValue, -1);
            // With equal high words, low 1 is below ulong.MaxValue compared unsigned.
            Set(&before, 1, -1);
            Assert.Equal(1u, Module1.tSSTimeAbsolute_operator_lt(&before, &after));
            Assert.Equal(1u, Module1.tSSTimeAbsolute_operator_lte(&after, &after));
        }

        [Fact]
        public void AWholeNumber_BecomesTheHighWord_AndShiftsAndNegationCrossTheWords()
        {
            dalviRa.U8 value;
            Module1.U8_U8(&value, -1);
            Assert.Equal(0ul, Low(&value));
            Assert.Equal(-1, High(&value));

            // An arithmetic right shift of a negative value fills with ones; a logical one with zeros.
            Set(&value, 0, -16);
            // The value is -2^68; shifted right 4 with true it becomes -2^64, which is high -1 and
            // low 0.
            Module1.__za_sal(&value, 4, true);
            Assert.Equal(0ul, Low(&value));
            Assert.Equal(-1, High(&value));
            Set(&value, 0, 1);
            // The value is 2^64, and a 68-bit logical shift moves it out of both words.
            Module1.__za_sal(&value, 68, false);
            Assert.Equal(0ul, Low(&value));
            Set(&value, 0, 16);
            Module1.__za_sal(&value, 4, false);
            Assert.Equal(1, High(&value));

            // -1 is one less than zero in both words.
            Set(&value, 1, 0);
            Module1.dalviRa_U8_operator_invert(&value);
            Assert.Equal(ulong.MaxValue, Low(&value));
            Assert.Equal(-1, High(&value));
        }
    }
}
