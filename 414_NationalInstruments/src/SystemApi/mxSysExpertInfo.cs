using System;

namespace NationalInstruments.SystemApi
{
	/// <summary>
	/// This class is no longer used by the Linux SysFramework.
	/// <para/>
	/// Class that encapsulates individual expert information.
	/// </summary>
	public class mxSysExpertInfo
	{
		private Guid _productId;
		private string _productDisplayName;
		private string _productVersion;
		private string _programName;

		/// <summary>
		/// Values are stored as given and cannot be changed after construction.
		/// </summary>
		internal mxSysExpertInfo(Guid productId, string productDisplayName, string productVersion, string programmaticName)
		{
			_productId = productId;
			_productDisplayName = productDisplayName;
			_productVersion = productVersion;
			_programName = programmaticName;
		}

		/// <summary>
		/// Identifies the Guid id of the GalaxyExpert.
		/// </summary>
		public Guid ProductId { get { return _productId; } }

		/// <summary>
		/// The DisplayName for the GalaxyExpert.
		/// </summary>
		public string ProductDisplayName { get { return _productDisplayName; } }

		/// <summary>
		/// The ProductVersion attribute associtated with a particular GalaxyExpert.
		/// </summary>
		public string ProductVersion { get { return _productVersion; } }

		/// <summary>
		/// Another name, used as an easy format value.
		/// </summary>
		public string ProgrammaticName { get { return _programName; } }
	}
}
