/*
 * An attribute that attaches an ordered list of argument types to an enum field or an enum. Each
 * constructor copies its parameters, in order, into ArgTypes, and the parameterless one gives an
 * empty array.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
	using System;

	/// <summary>
	/// An attribute describing the type of arguments associated with a PBrick OpCode.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification="TODO")] 
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Enum, AllowMultiple = false, Inherited = false)]
	public sealed class PBrickArgumentListDescription : Attribute
	{
		/// <summary>
		/// Order matters here: entry n describes the nth argument, each as an ArgType of the kind
		/// ReadArg takes as its expected type. The constructors can build lists of 0 to 5 types and
		/// of 7 types.
		/// </summary>
		public ArgType[] ArgTypes { get; private set; }

		public PBrickArgumentListDescription()
		{
			this.ArgTypes = new ArgType[0];
		}

		public PBrickArgumentListDescription(ArgType type1)
		{
			this.ArgTypes = new ArgType[] { type1 };
		}

		public PBrickArgumentListDescription(ArgType type1, ArgType type2)
		{
			this.ArgTypes = new ArgType[] { type1, type2 };
		}

		public PBrickArgumentListDescription(ArgType type1, ArgType type2, ArgType type3)
		{
			this.ArgTypes = new ArgType[] { type1, type2, type3 };
		}

		public PBrickArgumentListDescription(ArgType type1, ArgType type2, ArgType type3, ArgType type4)
		{
			this.ArgTypes = new ArgType[] { type1, type2, type3, type4 };
		}
		
		public PBrickArgumentListDescription(ArgType type1, ArgType type2, ArgType type3, ArgType type4, ArgType type5)
		{
			this.ArgTypes = new ArgType[] { type1, type2, type3, type4, type5 };
		}

	    public PBrickArgumentListDescription(ArgType type1, ArgType type2, ArgType type3, ArgType type4, ArgType type5, ArgType type6, ArgType type7)
	    {
	        this.ArgTypes = new[] {type1, type2, type3, type4, type5, type6, type7};
	    }
	}
}
