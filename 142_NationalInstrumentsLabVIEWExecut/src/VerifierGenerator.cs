using System;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    class VerifierGenerator
    {
        private static Random _randomGen = new Random();

        private VerifierGenerator()
        {
        }

        /// <summary>
        /// Returns a random number of type integer.
        /// </summary>
        /// <returns></returns>
        public static int Next()
        {
            // Values range from 0 to int.MaxValue - 1, and one shared Random serves every buffer.
            return _randomGen.Next();
        }
    }
}
