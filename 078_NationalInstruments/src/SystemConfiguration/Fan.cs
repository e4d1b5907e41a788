namespace NationalInstruments.SystemConfiguration
{
	/// <summary>
	/// This class provides information about a specific fan. 
	/// </summary>
	public sealed class Fan
	{
		/// <summary>
		/// When _resource is null, the fan came from the name/reading constructor and returns
		/// cached values.
		/// </summary>
		private readonly ProductResource _resource;
		private readonly int _index;
		private readonly string _cachedName;
		private readonly int _cachedReading;

		/// <summary>
		/// Live mode: values are read from the resource on each access.
		/// </summary>
		internal Fan(ProductResource productResource, int index)
		{
			_resource = productResource;
			_index = index;
		}

		/// <summary>
		/// Snapshot mode: values are fixed at construction and never refreshed.
		/// </summary>
		internal Fan(string name, int reading)
		{
			_cachedName = name;
			_cachedReading = reading;
		}

		/// <summary>
		/// Gets the name of the fan.
		/// </summary>
		public string Name
		{
			get
			{
				if (_resource == null)
				{
					return _cachedName;
				}
				return _resource.GetStringProperty(17178624, _index);
			}
		}

		/// <summary>
		/// Gets the specified fan reading.
		/// </summary>
		public int Reading
		{
			get
			{
				if (_resource == null)
				{
					return _cachedReading;
				}
				return _resource.GetIntegerProperty(17182720, _index);
			}
		}
	}
}
