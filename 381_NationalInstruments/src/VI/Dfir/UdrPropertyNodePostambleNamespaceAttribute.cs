using System;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Specifies the UDR namespace to be exposed via the property node postambles.
	/// </summary>
	[global::System.ComponentModel.Composition.MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class UdrPropertyNodePostambleNamespaceAttribute : Attribute
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public UdrPropertyNodePostambleNamespaceAttribute(string udrNamespace)
		{
			// Read as composition metadata on an exported class; only one such attribute is
			// allowed per class.
			UdrNamespace = udrNamespace;
		}

		/// <summary>
		/// Specified UDR namespace exposed for UDR property node postambles.
		/// </summary>
		public string UdrNamespace { get; private set; }
	}
}
