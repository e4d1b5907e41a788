[assembly: global::System.Reflection.AssemblyVersionAttribute("13.0.35.242")]
[assembly: global::System.Reflection.AssemblyTitleAttribute("NationalInstruments.UI.WebForms")]
namespace NationalInstruments.Internal 
{
    
    
    internal class MStudioAssemblyInfo
    {
        
        public const string Version = "13.0.35.242";
        
        public const string YearVersion = "2013";
        
        public const int MajorVersion = 13;
        
        public const int MinorVersion = 0;
        
        public const int MaintVersion = 0;
        
        internal static readonly System.DateTime StartDate = new System.DateTime(2012, 7, 1);
        
        internal static readonly System.DateTime ExpireDate = new System.DateTime(2013, 5, 1);
        
        public static bool IsBetaExpired()
        {
            System.DateTime b = System.DateTime.Now;
            return ((b >= ExpireDate) 
                        || (b < StartDate));
        }
    }
}
