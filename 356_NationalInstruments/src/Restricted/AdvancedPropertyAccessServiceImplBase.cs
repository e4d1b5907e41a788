using System;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Raw access to a driver session's attributes by numeric identifier and repeated-capability name. Each
	/// modular-instrument driver derives its implementation from this class and hands it to the
	/// AdvancedPropertyAccessService its session serves.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class AdvancedPropertyAccessServiceImplBase
	{
		public abstract bool GetAttributeBoolean(long attributeIdentifier, string repeatedCapability);

		public abstract double GetAttributeDouble(long attributeIdentifier, string repeatedCapability);

		public abstract int GetAttributeInt32(long attributeIdentifier, string repeatedCapability);

		public abstract IntPtr GetAttributeSession(long attributeIdentifier, string repeatedCapability);

		public abstract string GetAttributeString(long attributeIdentifier, string repeatedCapability);

		public abstract void SetAttributeBoolean(long attributeIdentifier, string repeatedCapability, bool value);

		public abstract void SetAttributeDouble(long attributeIdentifier, string repeatedCapability, double value);

		public abstract void SetAttributeInt32(long attributeIdentifier, string repeatedCapability, int value);

		public abstract void SetAttributeSession(long attributeIdentifier, string repeatedCapability, IntPtr value);

		public abstract void SetAttributeString(long attributeIdentifier, string repeatedCapability, string value);
	}
}
