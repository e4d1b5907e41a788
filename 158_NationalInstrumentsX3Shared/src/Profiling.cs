/*
 * Profiling is reported as off, because IsProfiling always returns false.
 */
namespace NationalInstruments.X3.Shared
{
    public static class Profiling
    {
        public static bool IsProfiling
        {
            get
            {
                return false;
            }
        }
    }
}
