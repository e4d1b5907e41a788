using System;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Assembly information.
    /// </summary>
    internal class MStudioAssemblyInfo
    {
        public const int MajorVersion = 19;
        public const int MinorVersion = 0;
        public const string MajorMinorVersion = "19.0";

        public static readonly DateTime StartDate = new DateTime(2018, 07, 31);
        public static readonly DateTime ExpireDate = new DateTime(2019, 07, 31);
    }
}
