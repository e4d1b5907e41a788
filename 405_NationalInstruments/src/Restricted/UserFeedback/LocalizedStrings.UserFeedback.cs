// The strings the feedback dialog reads that the Designer file's piece of LocalizedStrings does not declare
// (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        /// <summary>
        /// Each property looks up the resource whose key matches its own name in resourceCulture,
        /// which falls back to the current UI culture when null. ResourceManager.GetString returns
        /// null for a key missing from every resource set.
        /// </summary>
        public static string FeedbackDialog_ImageOpenFailed { get { return ResourceManager.GetString("FeedbackDialog_ImageOpenFailed", resourceCulture); } }
        public static string FeedbackDialog_ImageTooBig { get { return ResourceManager.GetString("FeedbackDialog_ImageTooBig", resourceCulture); } }
        public static string FeedbackDialog_SelectImageFilter { get { return ResourceManager.GetString("FeedbackDialog_SelectImageFilter", resourceCulture); } }
        /// <summary>
        /// The filter and the prompt for choosing an image are separate keys, so each is translated
        /// on its own.
        /// </summary>
        public static string FeedbackDialog_SelectImage { get { return ResourceManager.GetString("FeedbackDialog_SelectImage", resourceCulture); } }
        /// <summary>
        /// The two headers are separate keys, so the first-launch wording can differ from the later
        /// one.
        /// </summary>
        public static string FeedbackDialog_InitialUserInfoHeader { get { return ResourceManager.GetString("FeedbackDialog_InitialUserInfoHeader", resourceCulture); } }
        public static string FeedbackDialog_UserInfoHeader { get { return ResourceManager.GetString("FeedbackDialog_UserInfoHeader", resourceCulture); } }
        public static string FeedbackDialog_PrivacyStatementLink { get { return ResourceManager.GetString("FeedbackDialog_PrivacyStatementLink", resourceCulture); } }
    }
}
