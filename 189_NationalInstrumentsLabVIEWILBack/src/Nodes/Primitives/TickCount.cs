namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;

    /// <summary>
    /// Represents the TickCount
    /// primitive.
    /// </summary>
    public class TickCount : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TickCount"/> class.
        /// </summary>
        /// <param name="parent">Parent of this node.</param>
        /// <param name="id">ID of this node.</param>
        public TickCount(Element parent, int id) : base(parent, id, "TickCount")
        {
        }

        /// <summary>
        /// Compiles the primitive specific Element
        /// into the method being built by the generator.
        /// </summary>
        /// <param name="generator">wrapper for ILGenerator to use to emit the IL</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
			LogicException.Assert(InputTerminals.Count() == 0);
			LogicException.Assert(OutputTerminals.Count() == 1);
			LogicException.Assert(ReturnTerminal != null);
			// The property is read only when the output is wired.
			if(OutputTerminals.First().IsOutputWired)
			{
				// environment tickcount.
				MethodInfo ticks = typeof(Environment).GetProperty("TickCount").GetGetMethod();
				generator.EmitCall(ticks);
				ReturnTerminal.OutputWire.StoreFromStack(generator);
			}
			// mark this node as compiled
			Compiled = true;
		}
    }
}
