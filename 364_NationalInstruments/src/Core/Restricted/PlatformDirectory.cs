using System.IO;

namespace NationalInstruments.Core.Restricted
{
	/// <summary>
	/// Class that provides platform directory support.  On this platform directory operations have no effect.
	/// </summary>
    public static class PlatformDirectory
    {
		/// <summary>
		/// Gets or sets a value indicating whether [disable directory support].  Must be set before usage.
		/// </summary>
		/// <value>
		///   <c>true</c> if [disable directory support]; otherwise, <c>false</c>.
		/// </value>
        public static bool DisableDirectorySupport
        {
            // This property is not read anywhere in this class; SetCurrentDirectory ignores the
            // path whatever its value.
            get;
            set;
        }

		/// <summary>
		/// Sets the current working directory of the program.  Does nothing on this platform.
		/// </summary>
		/// <param name="path">Path to directory to set current working directory to.</param>
		public static void SetCurrentDirectory(string path)
		{
		}
    }
}
