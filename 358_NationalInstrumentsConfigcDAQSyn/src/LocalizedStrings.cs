using System.Globalization;
using System.Resources;
using NationalInstruments.Config.cDAQSync.Resources;

namespace NationalInstruments.Config.cDAQSync
{
	/// <summary>
	/// Provides access to string resources.
	/// </summary>
	public class LocalizedStrings
	{
		/// <summary>
		/// One shared library behind instance properties, so every instance created from XAML binds
		/// to the same strings.
		/// </summary>
		private static StringLibrary stringLibrary = new StringLibrary();
		
		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedStrings"/> class.
		/// </summary>
		public LocalizedStrings()
		{
		}

        /// <summary>
        /// Gets a StringLibrary that provides access to the StringTable.
        /// </summary>
        public StringLibrary StringLibrary
		{
			get
			{
				return stringLibrary;
			}
		}

        /// <summary>
        /// Gets a culture that overrides the culture used in the StringLibrary.
        /// </summary>
        public CultureInfo Culture
		{
			get
			{
				// Exposes the culture held by the resource class, so it is the same for every
				// instance of this one.
				return global::NationalInstruments.Config.cDAQSync.Resources.StringLibrary.Culture;
			}
		}

        /// <summary>
        /// Gets a ResourceManager that provides access to the StringTable.
        /// </summary>
        public ResourceManager ResourceManager
		{
			get
			{
				return global::NationalInstruments.Config.cDAQSync.Resources.StringLibrary.ResourceManager;
			}
		}
	}
}
