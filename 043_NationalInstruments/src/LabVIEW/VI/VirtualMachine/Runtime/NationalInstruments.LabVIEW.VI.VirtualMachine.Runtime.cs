namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	
	/// <summary>
	/// Attribute to specify the mnemonic for VirtualMachine targets.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification="TODO")]
	public sealed class CustomTargetMnemonic : Attribute
	{
		/// <summary>
		/// Constructor for CustomTargetMnemonic attribute
		/// </summary>
		/// <param name="value">The command line mnemonic</param>
		public CustomTargetMnemonic(string value)
		{
			// The value is stored exactly as passed, with no null or empty check. Since
			// AllowMultiple is false and Inherited is false, a method carries at most one
			// mnemonic, and an override does not pick up its base method's mnemonic.
			this.Value = value;
		}

		///<summary>
		/// Gets the value for the command line mnemonic
		/// </summary>
		public string Value { get; private set; }
	}

	/// <summary>
	/// Specifies that during load time clumps should not be scheduled
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification="TODO")]
	[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Dont", Justification="TODO")]
	public sealed class DontSetClumpStart : Attribute
	{
	}
}
