namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;
    using NationalInstruments.LabVIEW.ExecutionFramework;
    
    /// <summary>
    /// Represents the Wait Node.
    /// </summary>
    public class Wait : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Wait"/> class.
        /// </summary>
        /// <param name="parent">Parent of this node.</param>
        /// <param name="id">ID of this node.</param>
        public Wait(Element parent, int id) : base(parent, id, "Wait")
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

			LogicException.Assert(InputTerminals.Count() == 1);
			LogicException.Assert(OutputTerminals.Count() == 1);
			LogicException.Assert(ReturnTerminal != null);

			Terminal inputTerminal = InputTerminals.ElementAt(0);
                        
            Label infiniteTimeoutLabel = generator.DefineLabel();
            Label afterWaitOneLabel = generator.DefineLabel();
            
            MethodInfo getRunContextAbortEvent = typeof(RunContext).GetProperty("AbortEvent").GetGetMethod();            
            MethodInfo waitOne = typeof(System.Threading.ManualResetEvent).GetMethod("WaitOne", new Type[] { typeof(int) });

            LocalStackObject currentRunContext = generator.EmitGetCurrentRunContext();
            currentRunContext.LoadOnStack(generator);
            generator.EmitCall(getRunContextAbortEvent);
            // The input is compared unsigned with Int32.MaxValue. Values above it are split into a
            // wait of MaxValue followed by a wait of the remainder.
            inputTerminal.LoadOnStack(generator);
            generator.LoadConstantOnTheStack(Int32.MaxValue, inputTerminal.TerminalType);
            generator.EmitTypedOp(OpCodes.Ble_Un_S, afterWaitOneLabel, inputTerminal.GetStackType());
            // A first chunk of Int32.MaxValue milliseconds is waited on the abort event.
            generator.LoadConstantOnTheStack(Int32.MaxValue, inputTerminal.TerminalType);
            generator.EmitCall(waitOne);
            // pop the return value on the stack.
            generator.Emit(OpCodes.Pop);
            // check for aborted status after performing the call.
            generator.EmitAbortCheck(currentRunContext);
            // otherwise
            // load the run context abort event
            currentRunContext.LoadOnStack(generator);
            generator.EmitCall(getRunContextAbortEvent);
            // subtract
            inputTerminal.LoadOnStack(generator);
            // Subtracting 0x80000000 gives the remainder after the first chunk. For example,
            // 0x90000000 leaves 0x10000000.
            generator.LoadConstantOnTheStack(0x80000000, inputTerminal.TerminalType);
            generator.Emit(OpCodes.Sub);
            generator.Emit(OpCodes.Br_S, infiniteTimeoutLabel);
            // Inputs up to Int32.MaxValue take this path and wait once for the full value.
            generator.MarkLabel(afterWaitOneLabel);
            inputTerminal.LoadOnStack(generator);
            generator.MarkLabel(infiniteTimeoutLabel);            
            // wait on the abort event
            generator.EmitCall(waitOne);
            generator.Emit(OpCodes.Pop);
            generator.EmitAbortCheck(currentRunContext);
            // The tick count is read after the wait, so it reflects the time the wait ended.
            if(ReturnTerminal.IsOutputWired)
            {
                // do os get tickcount
                MethodInfo ticks = typeof(Environment).GetProperty("TickCount").GetGetMethod();
                generator.EmitCall(ticks);
                ReturnTerminal.OutputWire.StoreFromStack(generator);
            }
            Compiled = true;
        }
    }
}
