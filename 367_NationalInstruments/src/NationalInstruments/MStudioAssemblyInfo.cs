namespace NationalInstruments {
    internal class MStudioAssemblyInfo {
        public static string Version = "8.1.20.25";
    }
}
