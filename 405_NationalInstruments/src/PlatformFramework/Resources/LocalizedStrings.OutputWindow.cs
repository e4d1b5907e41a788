// The string the output window reads (259 and 390 read it too) that the Designer file's piece of LocalizedStrings does
// not declare (written new, in the Designer's form): the message when no message holds the text searched for.
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string OutputWindowViewModel_CouldNotFindSearchTextFormat { get { return ResourceManager.GetString("OutputWindowViewModel_CouldNotFindSearchTextFormat", resourceCulture); } }
    }
}
