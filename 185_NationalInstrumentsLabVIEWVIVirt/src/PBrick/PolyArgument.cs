/*
 * Holds the encoder used for string arguments and PolyArgument, the decoded form of one VM
 * argument. ArgType selects which of IntValue, SingleValue or StringValue is meaningful, and
 * ToString renders the argument in a short assembly-like form.
 */
using System.Text;
using System.Globalization;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
	/// <summary>
	/// Encodes string arguments.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")] 
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification="TODO")]
	internal class Latin1Encoder
	{
		/// <summary>
		/// The encoding held here is UTF-8, so a character outside ASCII becomes two or more bytes
		/// in a string argument.
		/// </summary>
		private static Encoding _latin1Encoder = Encoding.UTF8;

		public static byte[] GetBytes(string text)
		{
			return _latin1Encoder.GetBytes(text);
		}
	}

		/// <summary>
	/// Polymorphic argument for a VM function call
	/// </summary>
	public class PolyArgument
	{
        public ArgType ArgType { get; set; }

		public int IntValue { get; set; }

		public float SingleValue { get; set; }

		public string StringValue { get; set; }

		public override string ToString()
		{
			switch (this.ArgType)
			{
				case ArgType.LocalOffset:
					return "L[" + this.IntValue + "]";
				case ArgType.GlobalOffset:
					return "G[" + this.IntValue + "]";
				case ArgType.String:
					return "\"" + StringValue + "\"";
				case ArgType.ArrayCommand:
					return ((ArrayCommand)IntValue).ToString();
				case ArgType.FileCommand:
					return ((FileCommand)IntValue).ToString();
				case ArgType.MemoryCommand:
					return ((MemoryCommand)IntValue).ToString();
				case ArgType.UiWriteCommand:
					return ((UiWriteCommand)IntValue).ToString();
                case ArgType.UiDrawCommand:
				    return ((UiDrawCommand)IntValue).ToString();
				case ArgType.StringCommand:
					return ((StringCommand)IntValue).ToString();
                case ArgType.FileNameCommand:
                    return ((FileNameCommand)IntValue).ToString();

                case ArgType.Integer:
                case ArgType.ObjectId:
                case ArgType.ProgramSlot:
					return this.IntValue.ToString();
				case ArgType.FloatingPoint:
					return this.SingleValue.ToString(CultureInfo.InvariantCulture);
				case ArgType.LabelOffset:
					return "#" + this.IntValue;
				default:
					return "TODO:" + this.ArgType;
			}
		}
	}
}
