/*
 * Builds, through Reflection.Emit, a class for each VI that derives from the execution framework's
 * DataContext and holds that VI's data context fields. It also emits the IL that other generated
 * code uses to reach an instance of that class. DeclareType must run first to create the type, its
 * constructor and a static GetDataContext method with no bodies yet. CreateType later adds the
 * fields, the constructor body and the GetDataContext body, then bakes the type. Reentrant VIs get
 * a new instance from each GetDataContext call. Non-reentrant VIs share one instance, kept in a
 * static read-only field of the owning type and created in that type's static constructor.
 */
using System;
using System.Security.Permissions;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    internal class DataContext
    {
        /// <summary>
        /// Suffix for the name of the static field used in the non-reentrant case; for a VI named
        /// Add the field becomes AddExecutionDataContext.
        /// </summary>
        private const string ExecutionDataContext = "ExecutionDataContext";
        /// <summary>
        /// Appended to the name passed to DeclareType, so Add becomes the generated class
        /// AddDataContext.
        /// </summary>
        private const string ClassNamePostfix = "DataContext";

        /// <summary>
        /// Stays null for reentrant VIs and is set only when CreateType builds the non-reentrant
        /// GetDataContext body, so a non-reentrant SetupDataContext must run after CreateType or
        /// its FieldDataContextLoader would hold null.
        /// </summary>
        private FieldBuilder _fieldBuilder; // When re-entrancy is off, the instance field

        /// <summary>
        /// The VI's DataContextFields, DataItems, IsReEntrant and Name drive everything this class
        /// emits later.
        /// </summary>
        internal DataContext(VirtualInstrument virtualInstrument)
        {
            Verifier.VerifyArgumentIsNotNull(virtualInstrument, "virtualInstrument");
            VirtualInstrument = virtualInstrument;
        }

        internal VirtualInstrument VirtualInstrument
        {
            get;
            set;
        }

        /// <summary>
        /// The generated class; used as the Isinst target in SetupDataContext and by Diagram as the
        /// cast target for the data context argument of subdiagram methods.
        /// </summary>
        internal TypeBuilder TypeBuilder
        {
            get;
            set;
        }

        internal ConstructorBuilder ConstructorBuilder
        {
            get;
            private set;
        }

        /// <summary>
        /// Static, parameterless and returning the generated type itself; calls to it can be
        /// emitted as soon as DeclareType has run, although its body is written only in CreateType.
        /// </summary>
        internal MethodBuilder GetDataContextBuilder
        {
            get;
            private set;
        }

        /// <summary>
        /// Create the DataItem context for reentrant and non reentrant VIs, both of which are a child of DataContext
        /// and a TypeBuilder
        /// </summary>
        /// <param name="moduleBuilder"></param>
        /// <param name="typeName"></param>
        internal void DeclareType(ModuleBuilder moduleBuilder, string typeName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(typeName, "typeName");

            typeName += ClassNamePostfix;
            // Asserts that the type is declared only once per instance.
            LogicException.Assert(TypeBuilder == null);
            // Only the type shell is made here; the constructor declared next has Assembly
            // visibility, so only code in the generated assembly, such as GetDataContext and the
            // owning type's static constructor, creates instances.
            TypeBuilder = moduleBuilder.DefineType(typeName, TypeAttributes.Class | TypeAttributes.Public | TypeAttributes.AutoClass | TypeAttributes.BeforeFieldInit, typeof(NationalInstruments.LabVIEW.ExecutionFramework.DataContext), new Type[0]);

            // Define default constructor for DataContext class
            ConstructorBuilder = TypeBuilder.DefineConstructor(MethodAttributes.Assembly | MethodAttributes.HideBySig, CallingConventions.Standard, new Type[0]);

            // Define GetDataContext method
            GetDataContextBuilder = TypeBuilder.DefineMethod("GetDataContext", MethodAttributes.Public | MethodAttributes.Static, TypeBuilder, new Type[0]);
        }

        /// <summary>
        /// Actually call CreateType on the TypeBuilder
        /// </summary>
        /// <param name="typeBuilderInfo"></param>
        internal void CreateType(TypeBuilderInfo typeBuilderInfo)
        {
            // Define the various Dataitem fields
            foreach (DataContextField field in VirtualInstrument.DataContextFields)
            {
                // Fields are defined before DefineCtor so that the constructor's initialization
                // code can refer to them.
                field.DefineMembers(TypeBuilder);
            }

            // Define the default constructor for the data context class
            DefineCtor();

            // Define the GetDataContext method
            DefineGetMethod(typeBuilderInfo);
            // Baking comes last, after which no member can be added; for non-reentrant VIs
            // DefineGetMethod has just added a field and static constructor IL to the owning type,
            // so that type must still be unbaked here.
            TypeBuilder.CreateType();
        }

        /// <summary>
        /// Used mostly by Root Loop, Graph Iterator, ect. when the execution context is not known
        /// </summary>
        /// <param name="ilGenerator"></param>
        internal void GetDataContext(ILGeneratorWrapper ilGenerator)
        {
            Verifier.VerifyArgumentIsNotNull(ilGenerator, "ilGenerator");
            // Leaves the data context on the evaluation stack: a new instance for reentrant VIs
            // and the shared static instance otherwise.
            ilGenerator.EmitCall(GetDataContextBuilder);
        }

        /// <summary>
        /// Used for a VI's FirstCall frame to store the datacontext as well as whether or not we're doing a run
        /// </summary>
        /// <param name="ilGenerator"></param>
        /// <param name="dataContextLocal"></param>
        /// <param name="doingRunLocal"></param>
        internal void SetupDataContext(ILGeneratorWrapper ilGenerator, LocalBuilder dataContextLocal, LocalBuilder doingRunLocal)
        {
            // Reentrant path: asks ExecutionContextManager for the data context of the current run
            // and keeps it only if it is this VI's generated type.
            if (VirtualInstrument.IsReEntrant)
            {
                Label setDoingRunFalse = ilGenerator.DefineLabel();
                Label finishSetup = ilGenerator.DefineLabel();

                MethodInfo getDataContextForRun = typeof(ExecutionContextManager).GetMethod("GetDataContextForRun", new Type[0]);
                ilGenerator.EmitCall(getDataContextForRun);
                // Isinst turns a null result, or an object of another type, into null, and that
                // null selects the fallback below.
                ilGenerator.Emit(OpCodes.Isinst, TypeBuilder);
                ilGenerator.StoreLocal(dataContextLocal);

                ilGenerator.LoadLocal(dataContextLocal, false);
                // A non-null context means the call belongs to a run, so control jumps to the
                // block that stores true in doingRunLocal.
                ilGenerator.Emit(System.Reflection.Emit.OpCodes.Brtrue, setDoingRunFalse);

                // No matching run context: doingRunLocal becomes false, and a new instance from
                // GetDataContext replaces the null in the local.
                ilGenerator.LoadConstantOnTheStack(false);
                ilGenerator.StoreLocal(doingRunLocal);

                GetDataContext(ilGenerator);
                ilGenerator.StoreLocal(dataContextLocal);
                ilGenerator.Emit(System.Reflection.Emit.OpCodes.Br, finishSetup);

                ilGenerator.MarkLabel(setDoingRunFalse);
                ilGenerator.LoadConstantOnTheStack(true);
                ilGenerator.StoreLocal(doingRunLocal);

                ilGenerator.MarkLabel(finishSetup);
                // Both branches leave the context in dataContextLocal, so later data context loads
                // read that local.
                ilGenerator.SetDataContextLoader(new LocalDataContextLoader(dataContextLocal));
            }
            else
            {
                // Non-reentrant path: only the DoingRun flag comes from ExecutionContextManager,
                // and the context itself is the shared static field, which is why _fieldBuilder
                // must already be set.
                MethodInfo doingRun = typeof(ExecutionContextManager).GetMethod("DoingRun", new Type[0]);
                ilGenerator.EmitCall(doingRun);
                ilGenerator.StoreLocal(doingRunLocal);
                ilGenerator.SetDataContextLoader(new FieldDataContextLoader(_fieldBuilder));
            }            
        }

        /// <summary>
        /// Store the dataContext data in a local
        /// </summary>
        /// <param name="ilGenerator"></param>
        /// <param name="localBuilder"></param>
        internal static void StoreToLocal(ILGeneratorWrapper ilGenerator, LocalBuilder localBuilder)
        {
            // Expects the data context on top of the stack; after the store, later data context
            // loads on this generator read the local.
            Verifier.VerifyArgumentIsNotNull(ilGenerator, "ilGenerator");
            ilGenerator.StoreLocal(localBuilder);
            ilGenerator.SetDataContextLoader(new LocalDataContextLoader(localBuilder));
        }

        /// <summary>
        /// Define a default constructor for the DataContext class
        /// </summary>
        private void DefineCtor()
        {
            ILGeneratorWrapper ilGenerator = CompilerHelper.CreateILGeneratorWrapper(ConstructorBuilder.GetILGenerator(), VirtualInstrument);

            // The Public and NonPublic flags let the lookup find a protected or internal
            // parameterless base constructor.
            ConstructorInfo baseClassDefaultConstructor = typeof(NationalInstruments.LabVIEW.ExecutionFramework.DataContext).GetConstructor(
                                                            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                                                            null, new Type[0], null);

            // Load the base class (DataContext) Ctor 
            ilGenerator.Emit(OpCodes.Ldarg_0);
            // Runs the framework DataContext constructor on the new instance before any field
            // initialization code is emitted.
            ilGenerator.EmitCall(baseClassDefaultConstructor);

            // Store the data item initialization code 
            foreach (DataContextField dataContextItem in VirtualInstrument.DataContextFields)
            {
                dataContextItem.GenerateInitialization(ilGenerator);
            }

            ilGenerator.Emit(System.Reflection.Emit.OpCodes.Ret);
        }

        private void DefineGetMethod(TypeBuilderInfo typeBuilderInfo)
        {
            ILGeneratorWrapper ilGenerator = CompilerHelper.CreateILGeneratorWrapper(GetDataContextBuilder.GetILGenerator(), VirtualInstrument);

            Verifier.VerifyArgumentIsNotNull(typeBuilderInfo, "typeBuilderInfo");
            // Chooses the GetDataContext body: reentrant VIs build a new instance on each call,
            // while non-reentrant ones return the single stored instance.
            if (VirtualInstrument.IsReEntrant)
            {
                BuildReentrantDataContextInstance(ilGenerator);
            }
            else
            {
                BuildNonReentranDataContextInstance(ilGenerator, typeBuilderInfo);
            }
        }

        private void BuildReentrantDataContextInstance(ILGeneratorWrapper ilGenerator)
        {
            Verifier.VerifyArgumentIsNotNull(ilGenerator, "ilGenerator");
            // Each call runs the full constructor, including every field initializer, so two
            // callers never get the same object from this method.
            ilGenerator.Emit(OpCodes.Newobj, ConstructorBuilder);
            ilGenerator.Emit(OpCodes.Ret);
        }

        private void BuildNonReentranDataContextInstance(ILGeneratorWrapper ilGenerator, TypeBuilderInfo typeBuilderInfo)
        {
            Verifier.VerifyArgumentIsNotNull(ilGenerator, "ilGenerator");
            string className = VirtualInstrument.Name;

            // The field lives on the owning type from typeBuilderInfo, not on the data context
            // class; Static plus InitOnly lets only a static constructor assign it, and that is
            // where the next two instructions go.
            _fieldBuilder = typeBuilderInfo.TypeBuilder.DefineField(className + ExecutionDataContext, TypeBuilder, FieldAttributes.Assembly | FieldAttributes.Static | FieldAttributes.InitOnly);

            // Appended to the owning type's static constructor, which creates the instance once
            // and stores it in the field.
            typeBuilderInfo.StaticConstructorILGenerator.Emit(OpCodes.Newobj, ConstructorBuilder);
            typeBuilderInfo.StaticConstructorILGenerator.Emit(OpCodes.Stsfld, _fieldBuilder);

            // GetDataContext simply returns the stored shared instance.
            ilGenerator.Emit(OpCodes.Ldsfld, _fieldBuilder);
            ilGenerator.Emit(OpCodes.Ret);
        }

        /// <summary>
        /// Copies argument values into the VI's parameter data items, using Parameter.Position
        /// directly as the Ldarg index; data items that are not parameters are skipped.
        /// </summary>
        public void CopyInParameters(ILGeneratorWrapper ilGenerator)
        {
            foreach (DataItem dataItem in VirtualInstrument.DataItems)
            {
                ParameterDataItem pdi = dataItem as ParameterDataItem;
                if (pdi != null)
                {
                    // A by-value parameter: the argument itself is the value to store.
                    if (!pdi.Parameter.IsPassByReference)
                    {
                        pdi.Store(ilGenerator, () =>
                        {
                            ilGenerator.Emit(OpCodes.Ldarg, pdi.Parameter.Position);
                        });
                    }
                    else
                    {
                        // Output-only by-reference parameters are skipped because they bring in no
                        // input; CopyOutParameters still writes them.
                        if (!pdi.Parameter.IsOutputOnly)
                        {
                            // Pass by reference by value in
                            pdi.Store(ilGenerator, () =>
                            {
                                ilGenerator.Emit(OpCodes.Ldarg, pdi.Parameter.Position);
                                // The argument is an address, so a typed indirect load fetches the
                                // value it points at.
                                ilGenerator.EmitLoadIndirect(pdi.Parameter.ParameterType);
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copy direct the stack top into the pass by reference parameter (copy in will have
        /// to be done earlier for pass by reference by value
        /// </summary>
        /// <param name="ilGenerator"></param>
        internal void CopyOutParameters(ILGeneratorWrapper ilGenerator)
        {
            // Every by-reference parameter, output-only or not, gets its data item's value written
            // back through the reference; by-value parameters and non-parameter items are left
            // alone.
            foreach (DataItem dataItem in VirtualInstrument.DataItems)
            {
                ParameterDataItem pdi = dataItem as ParameterDataItem;
                if (pdi != null && pdi.Parameter.IsPassByReference)
                {
                    pdi.Load(ilGenerator);
                    // Load pushes the data item's value, and StoreFromStack consumes it into the
                    // referenced parameter.
                    pdi.Parameter.StoreFromStack(ilGenerator);
                }
            }
        }
    }
}
