/*
 * Models one diagram of a VI or structure and drives IL generation for its child nodes and wires.
 * DefineMethod either creates a static void method on the owning type or shares the IL generator
 * of the nearest enclosing diagram, so that code is emitted inline. In the first case the method's
 * arguments mirror the diagram's Parameter children, with an optional leading data context
 * argument. CompileTypes lets each node compile its types and each wire determine its usage.
 * Compile emits wait handle resets for registered clump ends, then each node's code, and asserts
 * that every node was compiled exactly once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    /// <summary>
    /// The representation of a LabVIEW diagram.
    /// </summary>
    public class Diagram : Element
    {
        /// <summary>
        /// Clump ends registered through AddClumpEndToResetList; Compile emits their resets before
        /// any node code, so clump ends added after Compile starts are not reset.
        /// </summary>
        private List<ClumpEnd> _clumpEndsInDiagram = new List<ClumpEnd>();

        internal Diagram(Element parent)
            : base(parent, "Diagram", null)
        {
            Verifier.VerifyArgumentIsNotNull(parent, "parent");
        }

        /// <summary>
        /// Set only when the diagram gets its own method; inline diagrams leave it null, along with
        /// MethodBuilder.
        /// </summary>
        internal TypeBuilderInfo TypeBuilderInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the method builder information for the diagram.
        /// </summary>
        public MethodBuilderInfo MethodBuilder
        {
            get;
            private set;
        }

        internal ILGeneratorWrapper ILGenerator
        {
            get;
            private set;
        }

        /// <summary>
        /// Walks up the parent chain on every access.
        /// </summary>
        internal VirtualInstrument VirtualInstrument
        {
            get
            {
                return FindParentOfType<VirtualInstrument>();
            }
        }

        /// <summary>
        /// Gets all the parameters (border nodes or terminals) of the diagram
        /// </summary>
        public IEnumerable<Parameter> Parameters
        {
            // Parameters in child order; this order fixes their positions in the generated
            // signature and in SetParameterAttributes.
            get
            {
                return Children
                        .Where(child => child is Parameter)
                        .Select(child => child as Parameter);
            }
        }

        /// <summary>
        /// Gets the next parameter position of the diagram
        /// </summary>
        public int NextParameterPosition
        {
            get
            {
                // A structure diagram reserves one extra slot for the leading data context
                // argument: with two parameters already present it returns 3, while a diagram
                // under any other parent returns 2.
                int position = Parameters.Count();
                if (Parent is NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Structure)
                {
                    position++;
                }
                return position;
            }
        }

        /// <summary>
        /// Gets all the nodes of the diagram
        /// </summary>
        public IEnumerable<Node> Nodes
        {
            get
            {
                return Children
                        .Where(node => node is Node)
                        .Select(node => node as Node);
            }
        }

        /// <summary>
        /// Checks whether we should generate a seperate method for the diagram.
        /// </summary>
        internal bool ShouldGenerateMethod
        {
            // The parent must be a VirtualInstrument or a Structure, or the cast fails; the
            // top-level diagram always gets a method, while each structure decides for its own
            // diagrams.
            get
            {
                // Only structures are supported besides the top-level diagram.
                return (Parent is VirtualInstrument) ||
                       ((Structure)Parent).DiagramShouldGenerateMethod;
            }
        }

        /// <summary>
        /// Adds a clump end to the list that are reset before we start executing the diagram.
        /// </summary>
        /// <param name="clumpEnd">The clump end that should be reset.</param>
        public void AddClumpEndToResetList(ClumpEnd clumpEnd)
        {
            _clumpEndsInDiagram.Add(clumpEnd);
        }

        internal void DefineMethod(TypeBuilderInfo typeBuilderInfo, bool isSubDiagram, MethodAttributes attributes)
        {
            // Diagrams without their own method skip all this setup and take the enclosing
            // diagram's generator in the else branch.
            if (ShouldGenerateMethod)
            {
                Verifier.VerifyArgumentIsNotNull(typeBuilderInfo, "typeBuilderInfo");
                Verifier.VerifyArgumentIsValidEnumValue(attributes, "attributes");

                TypeBuilderInfo = typeBuilderInfo;

                // The name comes from the parent's name and is recorded with AddMethodName once
                // the method exists.
                string newName = TypeBuilderInfo.NextMethodName(Parent.Name);

                IList<IDataType> parameterTypes = GetParameterTypes(isSubDiagram);
                Type[] types = new Type[parameterTypes.Count];

                // Maps each model type to its compiled CLR type index for index, so for
                // subdiagrams types[0] is IDataContext.
                for (int i = 0; i < parameterTypes.Count; ++i)
                {
                    types[i] = parameterTypes[i].CompiledType;
                }

                LogicException.Assert(MethodBuilder == null, "Assigning multiple method builders to the same diagram?");
                // Always static and returning void, with the caller's attributes added.
                MethodBuilder methodBuilder = TypeBuilderInfo.TypeBuilder.DefineMethod(newName, MethodAttributes.Static | MethodAttributes.HideBySig | attributes, typeof(void), types);

                SetParameterAttributes(methodBuilder, isSubDiagram);

                TypeBuilderInfo.AddMethodName(newName);
                MethodBuilder = new MethodBuilderInfo(methodBuilder, parameterTypes);
                ILGenerator = CompilerHelper.CreateILGeneratorWrapper(methodBuilder.GetILGenerator(), Parent);

                // Subdiagrams load the data context through the parameter
                if (!(Parent is VirtualInstrument))
                {
                    // Inside a subdiagram method the context arrives as argument 0, typed
                    // IDataContext, so the loader casts it to the VI's generated data context
                    // type.
                    ILGenerator.SetDataContextLoader(new ParameterDataContextLoader(VirtualInstrument.DataContext.TypeBuilder));
                }
            }
            else
            {
                // Subdiagrams need to share the ILGenerator
                ILGenerator = Parent.FindParentOfType<Diagram>().ILGenerator;
            }
        }

        private void SetParameterAttributes(MethodBuilder builder, bool includeDataContext)
        {
            // DefineParameter counts from 1 because position 0 is the return value; with a data
            // context the named parameters start at 2, so a subdiagram's parameters A and B land
            // at 2 and 3.
            int position = 1; // The first parameter starts at index 1
            if (includeDataContext)
            {
                position++;
            }

            for (int i = 0; i < Parameters.Count(); ++i)
            {
                Parameter parameter = Parameters.ElementAt(i);
                ParameterAttributes attributes = ParameterAttributes.None;
                if (parameter.IsOutputOnly)
                {
                    // Output-only parameters are marked Out.
                    attributes |= ParameterAttributes.Out;
                }

                builder.DefineParameter(position, attributes, parameter.Name);

                ++position;
            }
        }

        /// <summary>
        /// Checks whether a node has been called to compile itself
        /// </summary>
        private void VerifyAllChildrenCompiled()
        {
            foreach (Element e in Children)
            {
                Node n = e as Node;
                if (n != null && !(n.Compiled))
                {
                    // Fails on a node whose Compiled flag is still false and names its type; nodes
                    // set that flag at the end of their own Compile.
                    LogicException.Assert(false, n.GetType().Name + " never got called to compile");
                }
            }
        }

        internal void Compile()
        {
            // Resets are emitted before any node code, so they run first each time this diagram's
            // code executes.
            Glob.ResetWaitHandles(ILGenerator, _clumpEndsInDiagram);
            foreach (Node node in Nodes)
            {
                LogicException.Assert(node.Compiled == false, "Should not compile the same node multiple times");
                node.Compile(ILGenerator);
            }
            VerifyAllChildrenCompiled();
        }

        internal void CompileTypes()
        {
            // Nodes compile their types and wires only determine their usage; other children, such
            // as parameters, are ignored.
            foreach (Element element in Children)
            {
                // A Node is a DataFlow element, while a wire is an Arrow element
                Node dataFlowElement = element as Node;
                if (dataFlowElement != null)
                {
                    dataFlowElement.CompileTypes(TypeBuilderInfo);
                }
                else
                {
                    Wire arrow = element as Wire;
                    if (arrow != null)
                    {
                        arrow.DetermineUsage();
                    }
                }
            }
        }

        private IList<IDataType> GetParameterTypes(bool includeDataContext)
        {
            List<IDataType> parameterTypes = new List<IDataType>();
            if (includeDataContext)
            {
                // Subdiagram methods take the data context as their first argument, typed as the
                // IDataContext interface.
                parameterTypes.Add(BuiltinDataType.FromType((typeof(IDataContext))));
            }

            for (int i = 0; i < Parameters.Count(); i++)
            {
                Parameter targetParameter = Parameters.ElementAt(i);
                IDataType parameterType = targetParameter.ParameterType;
                if (targetParameter.IsPassByReference)
                {
                    // By-reference parameters use the managed pointer form of their compiled type,
                    // for example Int32 becomes Int32&.
                    parameterType = BuiltinDataType.FromType(parameterType.CompiledType.MakeByRefType());
                }

                parameterTypes.Add(parameterType);
            }

            return parameterTypes;
        }

        /// <summary>
        /// Finds the parameter of the specified name
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public Parameter FindParameter(string name)
        {
            // Null or empty names are rejected; otherwise the first parameter with an exactly
            // equal name is returned, or null when none matches.
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");

            foreach (Parameter parameter in Parameters)
            {
                if (parameter.Name == name)
                {
                    return parameter;
                }
            }

            return null;
        }
    }
}
