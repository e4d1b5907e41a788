namespace NationalInstruments.Internal
{
	internal class MStudioAssemblyInfo
	{
        static internal readonly System.DateTime StartDate = new System.DateTime(2012, 7, 1);
        static internal readonly System.DateTime ExpireDate = new System.DateTime(2013, 5, 1);

        public const string Version = @"13.0.35.193";
		
		public static bool IsBetaExpired() 
		{
		    System.DateTime d = System.DateTime.Now;
		    return (d >= ExpireDate) || (d < StartDate);
		}
	}
}
