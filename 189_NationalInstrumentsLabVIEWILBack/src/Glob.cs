/*
 * Models one generated static method and the order in which it is built. CompileTypes defines the
 * method, compiles node types and sets wire usage. The main glob's method is public and takes the
 * VI's name. Other globs get a private, uniquely named method whose first argument is the data
 * context. Compile then emits the wait-handle resets, each node's IL and, for non-main globs, a
 * return. InvokeGlob emits code that wraps the compiled method in a GlobCallback and hands it to
 * ExecutionContextManager.StartGlob. CompileTypes must therefore run before Compile or InvokeGlob,
 * since both use MethodBuilder and ILGenerator.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Design;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    public class Glob : Element
    {
        /// <summary>
        /// Clump ends whose wait handles are reset at the start of Compile; AddClumpEndToResetList
        /// asserts that only the main glob fills it.
        /// </summary>
        private List<ClumpEnd> _clumpEndsInGlob = new List<ClumpEnd>();
        private bool _isMainGlob;

        internal Glob(VirtualInstrument parent, bool isMainGlob) : base(parent, "Glob", null)
        {
            Verifier.VerifyArgumentIsNotNull(parent, "parent");
            _isMainGlob = isMainGlob;
        }

        internal bool IsMainGlob
        {
            get { return _isMainGlob; }
        }

        internal MethodBuilderInfo MethodBuilder { get; private set; }

        internal ILGeneratorWrapper ILGenerator { get; private set; }

        internal IEnumerable<Parameter> Parameters
        {
            get
            {
                return Children.Where(child => child is Parameter).Select(child => child as Parameter);
            }
        }

        /// <summary>
        /// Yields the IL argument index for the next parameter: the parameter count, plus one for
        /// non-main globs whose argument 0 is the data context. With two parameters, a non-main
        /// glob gives 3 and the main glob gives 2.
        /// </summary>
        public int NextParameterPosition
        {
            get
            {
                int parameterPosition = Parameters.Count();
                if (!_isMainGlob)
                    parameterPosition++;

                return parameterPosition;
            }
        }

        internal IEnumerable<Node> Nodes
        {
            get
            {
                return Children.Where(node => node is Node).Select(node => node as Node);
            }
        }

        /// <summary>
        /// Set by InvokeGlob; a non-null value is what marks a non-main glob as already started.
        /// </summary>
        internal ClumpEnd CallingClump { get; private set; }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ClumpEnds", Justification = "TODO")]
        public void AddClumpEndToResetList(ClumpEnd clumpEnd)
        {
            LogicException.Assert(_isMainGlob, "Only the main Glob should keep track of its ClumpEnds.");
            _clumpEndsInGlob.Add(clumpEnd);
        }

        /// <summary>
        /// Nodes are compiled in Children order, and the assert stops any node from being emitted
        /// twice; ILGenerator is only set once CompileTypes has defined the method.
        /// </summary>
        internal void Compile()
        {
            ResetWaitHandles(ILGenerator, _clumpEndsInGlob);

            foreach (Node node in Nodes)
            {
                LogicException.Assert(!node.Compiled, "Should not compile the same node multiple times");
                node.Compile(ILGenerator);
            }

            // Securing the return is taken care of at the node level to enable clump entry optimization.
            if (!_isMainGlob)
            {
                ILGenerator.Emit(OpCodes.Ret);
            }
        }

        internal void CompileTypes(TypeBuilderInfo typeBuilderInfo)
        {
            DefineMethod(typeBuilderInfo, _isMainGlob ? MethodAttributes.Public : MethodAttributes.Private);

            // Only nodes and wires are handled here; any other child element is skipped.
            foreach (Element element in Children)
            {
                Node node;
                Wire wire;
                if((node = element as Node) != null)
                {
                    node.CompileTypes(typeBuilderInfo); 
                }
                else if((wire = element as Wire) != null)
                {
                    wire.DetermineUsage();
                }
            }
        }

        /// <summary>
        /// The assert means a non-main glob can be started by at most one clump, and the main glob,
        /// which always counts as invoked, can never be started this way.
        /// </summary>
        internal void InvokeGlob(ILGeneratorWrapper generator, ClumpEnd caller)
        {
            LogicException.Assert(!HasBeenInvoked());

            CallingClump = caller;
            // Start the glob.
            generator.Emit(OpCodes.Ldnull);
            generator.Emit(OpCodes.Ldftn, (MethodInfo)MethodBuilder.CompiledMethod);
            generator.Emit(OpCodes.Newobj, typeof(GlobCallback).GetConstructor(new[]{typeof(object), typeof(IntPtr)}));
            MethodInfo startGlobMethod = typeof(ExecutionContextManager).GetMethod("StartGlob");
            generator.LoadDataContextOntoStack();
            generator.EmitCall(startGlobMethod);
        }

        internal bool HasBeenInvoked()
        {
            return _isMainGlob || CallingClump != null;
        }

        internal static void ResetWaitHandles(ILGeneratorWrapper generator, IEnumerable<ClumpEnd> clumpEnds)
        {
            // Only clump ends that own a wait handle get a ResetWaitHandle call; an empty sequence
            // emits nothing.
            foreach (ClumpEnd clumpEnd in clumpEnds)
            {
                if (clumpEnd.WaitHandle != null)
                {
                    MethodInfo resetWaitHandleMethod = typeof(ExecutionContextManager).GetMethod("ResetWaitHandle");
                    clumpEnd.WaitHandle.LoadOnStack(generator);
                    generator.EmitCall(resetWaitHandleMethod);
                }
            }
        }

        private void DefineMethod(TypeBuilderInfo typeBuilderInfo, MethodAttributes attributes)
        {
            // Verify arguments
            Verifier.VerifyArgumentIsNotNull(typeBuilderInfo, "typeBuilderInfo");
            Verifier.VerifyArgumentIsValidEnumValue(attributes, "attributes");

            // Non-main globs get a fresh name from NextMethodName, which is then recorded through
            // AddMethodName so later globs of the same VI do not collide.
            string name = _isMainGlob ? this.Parent.Name : typeBuilderInfo.NextMethodName(this.Parent.Name);
            IList<IDataType> types = GetParameterTypes(!_isMainGlob);
            Type[] compiledTypes = new Type[types.Count];
            for (int i = 0; i < types.Count; ++i)
                compiledTypes[i] = types[i].CompiledType;

            // Guards against DefineMethod running twice for the same glob, which would orphan the
            // first method builder.
            LogicException.Assert(MethodBuilder == null, "Assigning multiple method builders to the same Glob?");

            MethodBuilder builder = typeBuilderInfo.TypeBuilder.DefineMethod(name, MethodAttributes.Static | MethodAttributes.HideBySig | attributes, typeof(void), compiledTypes);
            SetParameterAttributes(builder, !_isMainGlob);
            typeBuilderInfo.AddMethodName(name);
            MethodBuilder = new MethodBuilderInfo(builder, types);
            ILGenerator = CompilerHelper.CreateILGeneratorWrapper(builder.GetILGenerator(), Parent);

            // Inside a non-main glob the data context comes from the method's first argument
            // rather than from the generator's default loader.
            if (!_isMainGlob)
            {
                ILGenerator.SetDataContextLoader(new ParameterDataContextLoader(((VirtualInstrument)Parent).DataContext.TypeBuilder));
            }
        }

        private IList<IDataType> GetParameterTypes(bool includeDataContext)
        {
            List<IDataType> types = new List<IDataType>();
            if (includeDataContext)
            {
                types.Add(BuiltinDataType.FromType(typeof(IDataContext)));
            }
            for (int i = 0; i < Parameters.Count(); ++i)
            {
                Parameter parameter = Parameters.ElementAt(i);
                IDataType type = parameter.ParameterType;
                // By-reference parameters become managed pointer types (T&) so the emitted
                // signature can pass them as ref.
                if (parameter.IsPassByReference)
                {
                    type = BuiltinDataType.FromType(type.CompiledType.MakeByRefType());
                }
                types.Add(type);
            }
            return types;
        }

        private void SetParameterAttributes(MethodBuilder builder, bool includeDataContext)
        {
            // DefineParameter positions are 1-based, with 0 for the return value; when the data
            // context is included it takes position 1. For a non-main glob with parameters a and
            // b, a lands at 2 and b at 3.
            int position = 1;
            if (includeDataContext)
                ++position;

            for (int i = 0; i < Parameters.Count(); ++i)
            {
                Parameter parameter = Parameters.ElementAt(i);
                ParameterAttributes flags = ParameterAttributes.None;
                // Output-only parameters are marked Out so the signature reads as an out
                // parameter.
                if (parameter.IsOutputOnly)
                    flags |= ParameterAttributes.Out;

                ParameterBuilder parameterBuilder = builder.DefineParameter(position, flags, parameter.Name);
                // If there was some sort of manipulation that occured against the name like an '/' being replace with
                // a '_', we want to store the original unmangled name.  We only store this information if it is actually 
                // different, this way we don't waste space.
                if (parameter.DataItem != null && parameter.DataItem.UnmangledName != parameter.Name)
                {
                    ConstructorInfo constructorInfo = typeof(ParameterAttribute).GetConstructor(new Type[] { typeof(string) });
                    CustomAttributeBuilder customAttribute = new CustomAttributeBuilder(constructorInfo, new object[] { parameter.DataItem.UnmangledName });
                    parameterBuilder.SetCustomAttribute(customAttribute);
                }

                position++;
            }
        }
    }
}
