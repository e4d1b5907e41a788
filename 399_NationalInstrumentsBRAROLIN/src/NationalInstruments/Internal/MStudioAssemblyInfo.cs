namespace NationalInstruments.Internal
{
    internal class MStudioAssemblyInfo {
        internal static readonly System.DateTime StartDate = new System.DateTime(2012, 7, 1);
        internal static readonly System.DateTime ExpireDate = new System.DateTime(2013, 5, 1);
        public const string Version = "13.0.45.161";
        public static bool IsBetaExpired() {
            System.DateTime now = System.DateTime.Now;
            return now >= ExpireDate ||
            now < StartDate;
        }
    }
}
