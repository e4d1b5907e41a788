using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.ComponentModel.Composition;
using System.Reflection.Emit;
using System.Reflection;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.SourceModel.DataTypes;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// Constructs a type using its constructor
    public class ConstructorCall : Node
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        ///  Initializes a new instance of the  class.
        /// The parent element.
        /// The id.
        /// The constructor info.
        public ConstructorCall(Element parent, int id, IConstructorInfo constructorInfo)
            : base(parent, id, "Construct_" + constructorInfo.DeclaringType.MemberName)
        {
            Verifier.VerifyArgumentIsNotNull(constructorInfo, "constructorInfo");
            ConstructorInfo = constructorInfo;
        }

        /// Gets a constructor node's constructor info.
        internal IConstructorInfo ConstructorInfo
        {
            get;
            private set;
        }

        /// Gets the parameters info for its constructor which contains info on passing in arguments.
        /// The parameter infos.
        internal IList<IParameterInfo> ParameterInfos
        {
            get
            {
                return ConstructorInfo.GetParameters();
            }
        }

        /// Returns a String instance ToString value
        /// The string value
        public override String ToString()
        {
            StringBuilder sbldr = new StringBuilder();

            sbldr.Append("new ");
            sbldr.Append(ConstructorInfo.DeclaringType.FullName);
            sbldr.Append("(");

            IParameterInfo[] paramInfos = ConstructorInfo.GetParameters();
            for (int i = 0; i < paramInfos.Count(); i++)
            {
                sbldr.Append(paramInfos[i].ParameterType.MemberName);
                if (i < paramInfos.Count() - 1)
                {
                    sbldr.Append(",");
                }
            }

            sbldr.Append(")");

            return sbldr.ToString();
        }

        /// Creates ConstructorInfo.
        /// The assembly name.
        /// Name of the class.
        /// The parameter types.
        /// An instance of ConstructorInfo corresponding to the name of the assembly, name of the class and the parameters.
        public static IConstructorInfo CreateConstructorInfo(string assemblyName, string className, IList<Type> parameterTypes)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(assemblyName, "assemblyName");
            Verifier.VerifyArgumentIsNotNullOrEmpty(className, "className");
            Verifier.VerifyArgumentIsNotNull(parameterTypes, "parameterTypes");

            Assembly asm;
            try
            {
                asm = Assembly.Load(assemblyName);
            }
            catch (IOException)
            {
                throw new CompileException("Assembly not found: " + assemblyName);
            }
            catch (BadImageFormatException)
            {
                throw new CompileException("Assembly not found: " + assemblyName);
            }
            if (asm == null)
            {
                throw new CompileException("Assembly not found: " + assemblyName);
            }
            Type type = asm.GetType(className);
            if (type == null)
            {
                throw new CompileException("Type not found: " + className);
            }

            // Matches public and non-public constructors with exactly these parameter types.
            IConstructorInfo constructorInfo = BuiltinConstructorInfo.FromConstructorInfo(type.GetConstructor(Flags, null, parameterTypes.ToArray(), null));
            if (constructorInfo == null)
            {
                throw new CompileException("Constructor could not be found.");
            }

            return constructorInfo;
        }

        /// Emits the constructor call and terminal values.
        /// The IL wrapper generator.
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            VerifyParameters();
            generator.EmitConstructorCall(ConstructorInfo, ReturnTerminal, Terminals.Cast<IStackObject>());
            this.Compiled = true;
        }

        /// Checks to ensure that the constructor call node has valid terminals both in number and type 
        private void VerifyParameters()
        {
            int terminalIndex = 0;
            IDataType type;

            // Terminals must follow parameter order, with index i matching parameter i; out and
            // by-ref parameters are compared by their element type.
            foreach (IParameterInfo paramInfo in ParameterInfos)
            {
                type = paramInfo.ParameterType;
                if (paramInfo.IsOut || paramInfo.ParameterType.IsByRef)
                {
                    type = paramInfo.ParameterType.GetElementType();
                }
                LogicException.Assert(type == Terminals[terminalIndex].TerminalType);
                terminalIndex++;
            }
            Terminal returnTerminal = ReturnTerminal;
            LogicException.Assert(returnTerminal != null);
            // The return terminal must carry exactly the constructed type.
            LogicException.Assert(ConstructorInfo.DeclaringType == returnTerminal.TerminalType);
        }
    }
}
