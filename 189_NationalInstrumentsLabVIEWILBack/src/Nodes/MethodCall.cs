/*
 * Represents a node that calls a described method. The node's name is derived from that method,
 * and Compile checks the wired terminals against the method's signature before emitting the call.
 * CreateMethodInfo resolves a method through reflection by assembly, type, name and exact
 * parameter types. Terminals are read in order: first the instance for non-static methods, then
 * one per parameter, while the return value goes through ReturnTerminal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    public class MethodCall : Node
    {
        /// <summary>
        /// Lets CreateMethodInfo find public and non-public, static and instance methods alike.
        /// </summary>
        const BindingFlags Flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic;
        public MethodCall(Element parent, int id, IMethodInfo methodInfo)
            : base(parent, id, CreateMethodName(methodInfo))
        {
            Verifier.VerifyArgumentIsNotNull(methodInfo, "methodInfo");
            MethodInfo = methodInfo;
        }

        /// <summary>
        /// Runs inside the base constructor call, before the constructor's own null check, so a
        /// null methodInfo fails here first.
        /// </summary>
        static string CreateMethodName(IMethodInfo methodInfo)
        {
            // Example: a method "Abs" whose declaring type is named "Math" gives "Call_Math_Abs"
            // when CompiledMethod is set; with CompiledMethod null, the class part is "VI", giving
            // "Call_VI_Abs".
            var classNamePart = methodInfo.CompiledMethod == null ? "VI" : methodInfo.DeclaringType.MemberName;
            return "Call_" + classNamePart + "_" + methodInfo.MemberName;
        }

        internal IMethodInfo MethodInfo { get; private set; }

        internal IList<IParameterInfo> ParameterInfos
        {
            get { return MethodInfo.GetParameters(); }
        }

        public static IMethodInfo CreateMethodInfo(string assemblyName, string className, string methodName, IList<Type> parameterTypes, Type returnType)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(assemblyName, "assemblyName");
            Verifier.VerifyArgumentIsNotNullOrEmpty(className, "className");
            Verifier.VerifyArgumentIsNotNullOrEmpty(methodName, "methodName");
            Verifier.VerifyArgumentIsNotNull(parameterTypes, "parameterTypes");
            Verifier.VerifyArgumentIsNotNull(returnType, "returnType");

            Assembly assembly;
            // FileNotFoundException derives from IOException, so a missing assembly file and an
            // unloadable image both surface as CompileException; other load failures propagate
            // unchanged.
            try
            {
                assembly = Assembly.Load(assemblyName);
            }
            catch (IOException)
            {
                throw new CompileException("Assembly not found: " + assemblyName);
            }
            catch (BadImageFormatException)
            {
                throw new CompileException("Assembly not found: " + assemblyName);
            }
            if (assembly == null)
            {
                throw new CompileException("Assembly not found: " + assemblyName);
            }

            Type type = assembly.GetType(className);
            if (type == null)
            {
                throw new CompileException("Type not found: " + className);
            }

            // Parameter types must match in count and order; the returnType argument is verified
            // above but plays no part in this lookup.
            var method = type.GetMethod(methodName, Flags, null, CallingConventions.Any, parameterTypes.ToArray(), null);
            var builtinMethod = BuiltinMethodInfo.FromMethodInfo(method);
            if (builtinMethod == null)
            {
                throw new CompileException("Method could not be found.");
            }

            return builtinMethod;
        }

        public override string ToString()
        {
            // Produces "Ret Declaring.Full.Name.Member(P1,P2)", with commas and no spaces between
            // parameter types, and "()" when there are none.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(MethodInfo.ReturnType.MemberName);
            stringBuilder.Append(" ");
            stringBuilder.Append(MethodInfo.DeclaringType.FullName);
            stringBuilder.Append(".");
            stringBuilder.Append(MethodInfo.MemberName);
            stringBuilder.Append("(");
            var parameterInfoArray = MethodInfo.GetParameters();
            for (int parameterInfoIndex = 0; parameterInfoIndex < parameterInfoArray.Count(); parameterInfoIndex++)
            {
                stringBuilder.Append(parameterInfoArray[parameterInfoIndex].ParameterType.MemberName);
                if (parameterInfoIndex < parameterInfoArray.Count() - 1)
                {
                    stringBuilder.Append(",");
                }
            }

            stringBuilder.Append(")");
            return stringBuilder.ToString();
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            VerifyParameters();
            // VerifyParameters runs first, so a mismatched terminal fails an assertion before any
            // call IL is emitted.
            generator.EmitMethodCall(MethodInfo, ReturnTerminal, Terminals.Cast<IStackObject>(), false);
            Compiled = true;
        }

        internal void VerifyParameters()
        {
            int i = 0;

            // For an instance method, the first terminal carries the receiver and must be the
            // declaring type or a subclass of it.
            if (!MethodInfo.IsStatic)
            {
                LogicException.Assert(Terminals[i].TerminalType.IsSubclassOf(MethodInfo.DeclaringType) ||
                                      Terminals[i].TerminalType == MethodInfo.DeclaringType);
                ++i;
            }

            foreach (IParameterInfo parameterInfo in ParameterInfos)
            {
                IDataType parameterType = parameterInfo.ParameterType;
                // Only out or by-ref parameters are checked, against their element type. Example:
                // for an instance method (int a, out double b), terminal 0 is the instance,
                // terminal 1 is a and goes unchecked, and terminal 2 must be double.
                if (parameterInfo.IsOut || parameterInfo.ParameterType.IsByRef)
                {
                    // The source model currently specifies that out parameters
                    // actually have a type of a pointer to the type
                    // of the datatype. We must deference it
                    parameterType = parameterInfo.ParameterType.GetElementType();
                    LogicException.Assert(parameterType == Terminals[i].TerminalType);
                }
                ++i;
            }

            // Without a return terminal, the method must return nothing.
            if (ReturnTerminal == null)
            {
                LogicException.Assert(MethodInfo.ReturnType == null || MethodInfo.ReturnType == BuiltinDataType.Void);
            }
        }
    }
}
