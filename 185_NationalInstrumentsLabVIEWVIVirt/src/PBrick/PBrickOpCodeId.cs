namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
	using System;

	/// <summary>
	/// An attribute describing the OpCode of a method.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification="TODO")] 
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	public sealed class PBrickOpCodeId : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PBrickOpCodeId" /> class.
		/// </summary>
		/// <param name="value">The attribute value to store.</param>
		public PBrickOpCodeId(PBrickOpCode value)
		{
			// Stored once; the private setter keeps the value fixed after construction.
			this.Value = value;
		} 

		/// <summary>
		/// Gets the attribute value.
		/// </summary>
		/// <value>The attribute value.</value>
		public PBrickOpCode Value
		{
			get;
			private set;
		}
	}
}
