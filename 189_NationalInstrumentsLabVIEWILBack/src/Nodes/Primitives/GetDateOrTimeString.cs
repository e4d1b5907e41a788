using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Represents the Get Date/Time String primitive.
    /// </summary>
    public class GetDateOrTimeString : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">SourceModel element Id</param>
        public GetDateOrTimeString(Element parent, int id)
            : base(parent, id, "GetDateOrTimeString")
        {
        }

        /// <summary>
        /// Compiles the primitive: the date and time strings of the current time.
        /// </summary>
        /// <param name="generator">wrapper for ILGenerator to use to emit the IL</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            // Terminals come in reverse of the DFIR order: date format, time stamp and want seconds
            // in; the date string is the return terminal and the time string the other output.
            // The date format and the time stamp are Void in this generation, so they are not read.
            LogicException.Assert(InputTerminals.Count() == 3);
            LogicException.Assert(OutputTerminals.Count() == 2);
            LogicException.Assert(ReturnTerminal != null);

            Terminal wantSeconds = InputTerminals.ElementAt(2);
            Terminal timeString = OutputTerminals.First(terminal => terminal != ReturnTerminal);
            if (AnyOutputWired())
            {
                MethodInfo toString = typeof(DateTime).GetMethod("ToString", new[] { typeof(string), typeof(IFormatProvider) });
                MethodInfo currentCulture = typeof(CultureInfo).GetProperty("CurrentCulture").GetGetMethod();
                LocalBuilder now = generator.DeclareLocal(typeof(DateTime));
                generator.EmitCall(typeof(DateTime).GetProperty("Now").GetGetMethod());
                generator.StoreLocal(now);

                if (ReturnTerminal.IsOutputWired)
                {
                    // The short date, e.g. 3/14/2012.
                    generator.LoadLocal(now, true);
                    generator.LoadConstantOnTheStack("d");
                    generator.EmitCall(currentCulture);
                    generator.EmitCall(toString);
                    ReturnTerminal.StoreFromStack(generator);
                }

                if (timeString.IsOutputWired)
                {
                    // The long time (with seconds) when want seconds? is true, else the short time.
                    generator.LoadLocal(now, true);
                    if (wantSeconds.IsInputWired)
                    {
                        Label withoutSeconds = generator.DefineLabel();
                        Label format = generator.DefineLabel();
                        wantSeconds.LoadOnStack(generator);
                        generator.Emit(OpCodes.Brfalse, withoutSeconds);
                        generator.LoadConstantOnTheStack("T");
                        generator.Emit(OpCodes.Br, format);
                        generator.MarkLabel(withoutSeconds);
                        generator.LoadConstantOnTheStack("t");
                        generator.MarkLabel(format);
                    }
                    else
                    {
                        generator.LoadConstantOnTheStack("t");
                    }
                    generator.EmitCall(currentCulture);
                    generator.EmitCall(toString);
                    timeString.StoreFromStack(generator);
                }
            }

            Compiled = true;
        }
    }
}
