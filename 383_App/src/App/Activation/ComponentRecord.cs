/*
 * Holds one component's license key, its localized metadata and the origin of that metadata. All
 * three are set once in the constructor through private setters, so a record never changes
 * afterward.
 */
using NationalInstruments.LicenseManagement.Engine;
using Licensing;

namespace App.Activation
{
	internal class ComponentRecord
	{
		private LicenseKey component;
		private LocalizedText metadata;
		private MetaDataOrigin origin;

		public ComponentRecord(LicenseKey component, LocalizedText metadata, MetaDataOrigin origin = MetaDataOrigin.Generated)
		{
			SetComponent(component);
			SetMetadata(metadata);
			SetOrigin(origin);
		}

		public MetaDataOrigin GetOrigin()
		{
			return origin;
		}

		private void SetOrigin(MetaDataOrigin value)
		{
			origin = value;
		}

		public LicenseKey GetComponent()
		{
			return component;
		}

		private void SetComponent(LicenseKey value)
		{
			component = value;
		}

		public LocalizedText GetMetadata()
		{
			return metadata;
		}

		private void SetMetadata(LocalizedText value)
		{
			metadata = value;
		}

		/// <summary>
		/// The text form is the key's text alone, so metadata and origin play no part in it, and a
		/// null component throws here.
		/// </summary>
		public override string ToString()
		{
			return GetComponent().ToString();
		}
	}
}
