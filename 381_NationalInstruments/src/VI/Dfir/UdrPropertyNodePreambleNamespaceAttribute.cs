using System;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Specifies the UDR namespace to be exposed via the property node preambles.
	/// </summary>
	[global::System.ComponentModel.Composition.MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class UdrPropertyNodePreambleNamespaceAttribute : Attribute
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public UdrPropertyNodePreambleNamespaceAttribute(string udrNamespace)
		{
			// Read as composition metadata on an exported class; a class may carry this attribute
			// only once.
			UdrNamespace = udrNamespace;
		}

		/// <summary>
		/// Specified UDR namespace exposed for UDR property node preambles.
		/// </summary>
		public string UdrNamespace { get; private set; }
	}
}
