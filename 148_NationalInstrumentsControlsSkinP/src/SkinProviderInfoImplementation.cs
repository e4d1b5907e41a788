using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.SkinProviders
{
	 /// <summary>
	/// Metadata view for ISkinProviderInfo.
	/// </summary>
	public class SkinProviderInfoImplementation: MetadataViewBase, ISkinProviderInfo
	{
		 /// <summary>
		/// Constructs a default instance of <see cref="SkinProviderInfoImplementation"/> based on a dictionary of values.
		/// </summary>
		/// <param name="metadataValues"></param>
		public SkinProviderInfoImplementation(IDictionary<string, object> metadataValues)
			: base(metadataValues)
		{
		}

		/// <summary>
        /// The SkinName.
        /// </summary>
        public string SkinName { get; private set; }
	}
}
