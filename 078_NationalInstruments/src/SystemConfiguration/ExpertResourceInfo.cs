namespace NationalInstruments.SystemConfiguration
{
	/// <summary>
	/// This class provides information about the expert for a hardware resource.
	/// </summary>
	public sealed class ExpertResourceInfo
	{
		/// <summary>
		/// Holds no values itself; each property queries the resource live at the stored index.
		/// </summary>
		private readonly HardwareResourceBase _resource;
		private readonly int _index;

		internal ExpertResourceInfo(HardwareResourceBase resource, int index)
		{
			_resource = resource;
			_index = index;
		}

		/// <summary>
		/// Gets the expert programmatic name for the hardware resource.
		/// </summary>
		public string ExpertProgrammaticName
		{
			get
			{
				// This property code is also used by Filter.ExpertProgrammaticName, so both name
				// the same attribute.
				return _resource.GetStringProperty(16900096, _index);
			}
		}

		/// <summary>
		/// Gets that resource name for the hardware resource.
		/// </summary>
		public string ResourceName
		{
			get
			{
				// Matches the code used by Filter.ResourceName.
				return _resource.GetStringProperty(16896000, _index);
			}
		}

		/// <summary>
		/// Gets the user alias for the hardware resource.
		/// </summary>
		public string UserAlias
		{
			get
			{
				// Matches the code used by Filter.UserAlias.
				return _resource.GetStringProperty(16904192, _index);
			}
		}
	}
}
