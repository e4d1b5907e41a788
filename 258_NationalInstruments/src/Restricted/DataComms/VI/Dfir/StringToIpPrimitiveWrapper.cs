using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Compiler.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
	/// <summary>
	/// Wrapper for String To IP Primitive.
	/// </summary>
	internal class StringToIpPrimitiveWrapper
	{
		#region Properties
		/// <summary>
		/// Gets the output terminal that contains the IP addresses.
		/// </summary>
		public Terminal NetAddressTerm { get; private set; }
		/// <summary>
		/// Gets the input terminal that contains the name.
		/// </summary>
		public Terminal NameTerm { get; private set; }
		#endregion
		#region Constructor
		/// <summary>
		/// Private so instances come only from Create, which sets both terminals.
		/// </summary>
		private StringToIpPrimitiveWrapper()
		{
			//empty
		}
		#endregion
		#region Methods
		#region Public Methods
		/// <summary>
		/// Creates a String To IP Primitive wrapper
		/// </summary>
		/// <param name="diagram">diagram.</param>
		/// <param name="multipleOutput">Whether the output should be an arry or scalar.</param>
		/// <returns>String To IP primitive wrapper instance.</returns>
		public static StringToIpPrimitiveWrapper Create(Diagram diagram, bool multipleOutput)
		{
			var wrapper = new StringToIpPrimitiveWrapper();
			// Two terminals, with directions and types set below. isVariableMultipleOutput is true
			// whatever multipleOutput is.
			var primitive = LegacyPrimitive.Create(
				diagram: diagram,
				primitiveName: "String To IP",
				primitiveId: 1711,
				requiresVIContext: false,
				isVariableMultipleOutput: true,
				terminalCount: 2);
			// Terminal 0 is the address output and terminal 1 the name input. The index order must
			// match the primitive.
			wrapper.NetAddressTerm = primitive.Terminals[0];
			wrapper.NetAddressTerm.Direction = Direction.Output;
			// With multipleOutput true the output is a 1-D UInt32 array. With false it is a single
			// UInt32.
			wrapper.NetAddressTerm.DataType = multipleOutput ? PFTypes.UInt32Array1D : PFTypes.UInt32;
			wrapper.NameTerm = primitive.Terminals[1];
			wrapper.NameTerm.Direction = Direction.Input;
			wrapper.NameTerm.DataType = PFTypes.String;
			// The "mo" attribute carries the same flag that chose the output type above, so the
			// two always agree.
			primitive.Attributes.Add("mo", multipleOutput);
			return wrapper;
		}
		#endregion
		#endregion
	}
}
