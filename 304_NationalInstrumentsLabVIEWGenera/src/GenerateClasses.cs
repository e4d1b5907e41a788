using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using NationalInstruments.LabVIEW.VIParser;
using NationalInstruments.LabVIEW.Generator.GenerateParameter;
using System.Runtime.InteropServices;

namespace NationalInstruments.LabVIEW.Generator
{
    /// <summary>
    /// This class is responsible for generating the LVClient class which represents
    /// all the functionality exposed by the LVConnector class to the end-user.
    /// </summary>
    class GenLVClientClass : GenerateClass
    {
        internal List<VIParameterInformation> ExportViInfo;
        internal List<LVClassInfo> ExportLVClassInfoList;
        internal string TargetNameSpace;
        internal string TargetClassName;
        
        internal GenArrayDataMarshalMethods GenArrayClass;
        internal GenerateLVClientExportVIClass genExportVIsClass;

        internal ModuleBuilder ModuleBuilder;
        private string lvVersion;
        private bool enableLoadLatestCompatibleRTE;

        internal GenLVClientClass(
            ModuleBuilder moduleBuilder, 
            string namespaceName, 
            string classname, 
            List<VIParameterInformation> exportViInfo,
            List<LVClassInfo> exportLVClassInfo, 
            bool genLVClass,
            string lvVersion,
            bool enableLoadLatestCompatibleRTE) :
            base(moduleBuilder, namespaceName, "LvClient", TypeAttributes.BeforeFieldInit | TypeAttributes.Sealed, genLVClass)
        {
            ExportViInfo = exportViInfo;
            ExportLVClassInfoList = exportLVClassInfo;
            LVVersion = lvVersion;
            this.enableLoadLatestCompatibleRTE = enableLoadLatestCompatibleRTE;
            this.ModuleBuilder = moduleBuilder;
            this.TargetNameSpace = namespaceName;
            this.TargetClassName = classname;
            this.GenArrayClass = new GenArrayDataMarshalMethods(this);
            genExportVIsClass = new GenerateLVClientExportVIClass(this);
        }

        /// <summary>
        /// Sets the version of LabVIEW this installation uses.
        /// </summary>
        public string LVVersion
        {
            set { lvVersion = value; }
        }

        protected override void DoGeneration()
        {
            // Emit Fields
            GenField[] fields = new GenField[]
            {
               new GenField("EPointNames", typeof (string[]), 
                    FieldAttributes.Private | FieldAttributes.Static | FieldAttributes.FamANDAssem),
                new GenField("LVRuntimeInst", 
                    typeof (NationalInstruments.LabVIEW.Interop.LVRuntime), 
                    FieldAttributes.Private | FieldAttributes.Static | FieldAttributes.FamANDAssem),
                new GenField("LVClient", typeof (IntPtr), FieldAttributes.Private | FieldAttributes.Static | FieldAttributes.FamANDAssem),
                new GenField("StringResource", 
                    typeof (System.Resources.ResourceManager), 
                    FieldAttributes.Private | FieldAttributes.Static | FieldAttributes.FamANDAssem),
            };
            GenFields(fields);

            // the ClassHierarchy will store all the info related to each class defined inside the LVClient class
            Hierarchy = new ClassHierarchy();

            // generate the LVClasses based on the input parameters
            if (NeedGenLVClass)
            {
                // Class member VIs are generated before the standalone exported VIs, and both add
                // types to Hierarchy before it is created.
                GenLVClass();
            }
            GenExportVIsClass();

            // Types must be created only after both the class and VI methods are defined, since
            // CreateType seals each TypeBuilder against further members.
            Hierarchy.CreateType();

            // Generate constructors and static methods
            GenConstructor();
            GenTypeInitializer();
        }

        /// <summary>
        /// This method generates the constructor for the LVClient class.
        /// </summary>
        protected void GenConstructor()
        {
            ConstructorBuilder constructor = ThisTypeInfo.DefineConstructor(
                    MethodAttributes.HideBySig | MethodAttributes.Private,
                    CallingConventions.Standard, null);
            Cache(constructor);

            ILGenerator ilGen = constructor.GetILGenerator();
            ilGen.Emit(OpCodes.Ldarg_0/*this*/);
            ilGen.Emit(OpCodes.Call, typeof(Object).GetConstructor(Type.EmptyTypes));

            ilGen.Emit(OpCodes.Ret);
        }

        /// <summary>
        /// This method generates a type initializer (static constructor) for the
        /// LVClient class.  In side the type initializer, it defines an array of entry
        /// point names.  It seeds the array entries with the VI names for those VI's
        /// exported to the .NET.  It then instantiates the LVRuntime class.
        /// </summary>
        protected void GenTypeInitializer()
        {
            // Everything here runs once when the generated type is first touched, so a failure in
            // the runtime constructor surfaces as a TypeInitializationException on every later
            // call.
            ConstructorBuilder constructor = ThisTypeInfo.DefineTypeInitializer();
            ILGenerator ilGen = constructor.GetILGenerator();

            // Create local variables
            ilGen.DeclareLocal(typeof(string[]));
            int numExportViFromClass = 0;
            for (int i = 0;i < ExportLVClassInfoList.Count;i++)
            {
                numExportViFromClass += ExportLVClassInfoList[i].ExportMemberVIInfoList.Length;
            }
            // The array is sized by the total export count, but each VI is stored at its own
            // ExportVIIndex, so those indices must be unique and below this total or the
            // initializer throws at type load.
            GenBestLdc_I4(ilGen, ExportViInfo.Count + numExportViFromClass);
            ilGen.Emit(OpCodes.Newarr, typeof(string));
            ilGen.Emit(OpCodes.Stloc_0);

            // Generate code to seed array
            for (int i = 0; i < ExportViInfo.Count; i++)
            {
                ilGen.Emit(OpCodes.Ldloc_0);
                GenBestLdc_I4(ilGen, ExportViInfo[i].ExportVIIndex);
                ilGen.Emit(OpCodes.Ldstr, ExportViInfo[i].VIName);
                ilGen.Emit(OpCodes.Stelem_Ref);
            }

            // Generate code to seed array from lvclass
            for (int i = 0; i < ExportLVClassInfoList.Count; i++)
            {
                for (int j = 0;j < ExportLVClassInfoList[i].ExportMemberVIInfoList.Length;j++)
                {
                    ilGen.Emit(OpCodes.Ldloc_0);
                    GenBestLdc_I4(ilGen, ExportLVClassInfoList[i].ExportMemberVIInfoList[j].ExportVIIndex);
                    ilGen.Emit(OpCodes.Ldstr, ExportLVClassInfoList[i].ExportMemberVIInfoList[j].VIName);
                    ilGen.Emit(OpCodes.Stelem_Ref);
                }
            }
            
            // Load this array into EPointNames field
            ilGen.Emit(OpCodes.Ldloc_0);
            // The entry point array must be fully seeded before LVRuntime is constructed below,
            // because it is passed to that constructor.
            ilGen.Emit(OpCodes.Stsfld, (FieldInfo)GetCachedField("EPointNames"));

            // create the resource manager for the exception strings
            ilGen.Emit(OpCodes.Ldstr, typeof(NationalInstruments.LabVIEW.Interop.Exceptionstrings).FullName);
            GenTypeof(ilGen, typeof(NationalInstruments.LabVIEW.Interop.Exceptionstrings));
            ilGen.Emit(OpCodes.Callvirt, typeof(Type).GetMethod("get_Assembly"));
            ilGen.Emit(OpCodes.Newobj, typeof(ResourceManager).GetConstructor(new Type[] { typeof(string), typeof(Assembly) }));
            ilGen.Emit(OpCodes.Stsfld, (FieldInfo)GetCachedField("StringResource"));

            // create the runtime engine
            ilGen.Emit(OpCodes.Ldsfld, (FieldInfo)GetCachedField("EPointNames")); //loading entry point
            GenTypeof(ilGen, ThisTypeInfo); //loading this type -> Type
            ilGen.Emit(OpCodes.Call, typeof(Assembly).GetMethod("GetAssembly")); // Call Assembly.GetAssembly(Type) to get Assembly
            ilGen.Emit(OpCodes.Callvirt, typeof(Assembly).GetMethod("get_CodeBase")); //Get Code Base [0]
            ilGen.Emit(OpCodes.Newobj, typeof(Uri).GetConstructor(new Type[] { typeof(string) })); //create URI
            ilGen.Emit(OpCodes.Callvirt, typeof(Uri).GetMethod("get_LocalPath")); //get local path
            ilGen.Emit(OpCodes.Ldstr, lvVersion); //Load LabVIEW version it's being compiled for
            // The flag is emitted as a 0 or 1 integer, which the LVRuntime constructor takes as
            // its bool argument.
            ilGen.Emit(OpCodes.Ldc_I4, enableLoadLatestCompatibleRTE ? 1:0); //Determines whether or not this RTE can load a newer compatible LabVIEW
            ilGen.Emit(OpCodes.Newobj, typeof(NationalInstruments.LabVIEW.Interop.LVRuntime).GetConstructor(new Type[]{typeof(string[]), typeof(string), typeof(string), typeof(bool)})); //Create LVRuntime
            ilGen.Emit(OpCodes.Stsfld, (FieldInfo)GetCachedField("LVRuntimeInst")); //newInstance


            // The client pointer is read once here and cached, so every generated method passes
            // the same LVClient value to the runtime delegates.
            ilGen.Emit(OpCodes.Ldsfld, (FieldInfo)GetCachedField("LVRuntimeInst"));
            ilGen.Emit(OpCodes.Callvirt, typeof(NationalInstruments.LabVIEW.Interop.LVRuntime).GetMethod("get_LVClientPtr"));
            ilGen.Emit(OpCodes.Stsfld, (FieldInfo)GetCachedField("LVClient")); 

            ilGen.Emit(OpCodes.Ret);
        }

        protected void GenLVClass()
        {
            GenAllLVClasses da = new GenAllLVClasses(this);
            da.Generate();
        }

        protected void GenExportVIsClass()
        {
            genExportVIsClass.Generate();
        }
    }

    /// <summary>
    /// This class is responsible for generating all of the exported VI methods within the
    /// LVClient class llibrary.
    /// </summary>
    sealed class GenerateLVClientExportVIClass : GenerateClass
    {
        private int ExportVIIndex;
        private GenerateParameter.GenTypeForVIParam generateType;
        internal GenLVClientClass GenerateLVClient;

        /// <summary>
        /// These locations are used for each method that needs to be generated in the class library
        /// to indicate local variable on the stack where a specific type can be accessed
        /// </summary>
        internal int ErrorCodeLocation;
        internal int EntryPointDataSpaceLocation;
        internal int ReturnLocation;
        internal int VIExceptionLocation;
        internal int ErrorMessageLocation;
        internal int CookieListLocation;

        internal GenerateLVClientExportVIClass(GenLVClientClass genLVClient) :
            base(genLVClient.ModuleBuilder, genLVClient.TargetNameSpace, genLVClient.TargetClassName,
            (genLVClient.ExportViInfo.Count > 0 ? TypeAttributes.Public : TypeAttributes.NotPublic) | TypeAttributes.Class | TypeAttributes.BeforeFieldInit | TypeAttributes.Sealed,
            genLVClient.NeedGenLVClass)
        {
            this.GenerateLVClient = genLVClient;
            generateType = new NationalInstruments.LabVIEW.Generator.GenerateParameter.GenTypeForVIParam();
        }

        internal void GenExportLVClass(LVClassInfo exportLVCLassInfo, TypeBuilder classType)
        {
            for(int i = 0;i < exportLVCLassInfo.ExportMemberVIInfoList.Length;i++)
            {
                GenExportMethod(exportLVCLassInfo.ExportMemberVIInfoList[i], classType);
            }
        }

        internal void GenerateMethod(TypeBuilder genClassType, VIParameterInformation exportViInfo)
        {
            for (int i = 0; i < exportViInfo.Parameter.Length; i++)
            {
                exportViInfo.Parameter[i].GenerateLVClient = this;
            }

            GenerateLVClient.GenArrayClass.GenerateMethod(exportViInfo);

            // Start by scanning parameter list and processing
            // return value plus input parameters
            List<Type> parameterTypes = new List<Type>();
            // Index 0 is the return value, so method parameters are numbered from 1 and only
            // parameters with a .NET type receive an index.
            int paramIndex = 1;
            for (int i = 1; i < exportViInfo.Parameter.Length; ++i)
            {
                // Error cluster outputs never appear in the method signature; they are read back
                // and turned into exceptions instead.
                if (exportViInfo.Parameter[i].viParam.direction != ExportParameterDirection.ErrorClusterOut)
                {
                    Type parameterType = exportViInfo.Parameter[i].GetDotNetType();
                    if (parameterType != null) // true for standard LV type
                    {
                        parameterTypes.Add(parameterType);
                        exportViInfo.Parameter[i].index = paramIndex++;
                    }
                }
            }
            Type retType = exportViInfo.Parameter[0].GetDotNetType();
            if (genClassType == null) genClassType = ThisTypeInfo;

            MethodAttributes methodAccessAttributes =
                (exportViInfo.IsProtected ? MethodAttributes.Family : MethodAttributes.Public);

            MethodBuilder genMethod = genClassType.DefineMethod(exportViInfo.MethodName,
                methodAccessAttributes | MethodAttributes.Static |
                MethodAttributes.HideBySig, retType, parameterTypes.ToArray());

            for (int i = 1; i < exportViInfo.Parameter.Length; ++i)
            {
                if (exportViInfo.Parameter[i].viParam.direction != ExportParameterDirection.ErrorClusterOut)
                {
                    exportViInfo.Parameter[i].Define(genMethod);
                }
            }

            // output parameter goes at end of list
            ILGenerator ilGen = genMethod.GetILGenerator();
            // The order of these declarations matters: the IL below uses fixed slots 0 for the
            // error code, 1 for the data space pointer and 3 for the exception.
            ErrorCodeLocation = ilGen.DeclareLocal(typeof(int)).LocalIndex;
            EntryPointDataSpaceLocation = ilGen.DeclareLocal(typeof(IntPtr)).LocalIndex;
            if (retType == null)
                ReturnLocation = ilGen.DeclareLocal(typeof(int)).LocalIndex;// ret value signifies error code returned as int, void methods are set to 0 after func calls
            else
                ReturnLocation = ilGen.DeclareLocal(retType).LocalIndex;

            Documentation.DocumentationGenerator mainDocumentation = BuildConfig.DocGenerator;
            string fullName = genClassType.FullName;
            string returnTypeStr = (retType == null ? "Void" : retType.FullName);
            Documentation.MethodDocumentation methodDocs = new Documentation.MethodDocumentation(fullName.Replace('+', '.'), exportViInfo.MethodName, exportViInfo.Documentation, returnTypeStr);
            foreach (Type parameterType in parameterTypes)
            {
                Documentation.ParameterDocumentation paramDocs = new Documentation.ParameterDocumentation(parameterType.FullName.Replace('&', '@'));
                methodDocs.addParameter(paramDocs);
            }
            mainDocumentation.addMethodInfo(methodDocs);

            // This must be the fourth local, slot 3, because GenErrorClusterExceptions stores into
            // slot 3 directly.
            VIExceptionLocation = ilGen.DeclareLocal(typeof(NationalInstruments.LabVIEW.Interop.VIAssemblyException)).LocalIndex;
            ErrorMessageLocation = ilGen.DeclareLocal(typeof(string)).LocalIndex;
            CookieListLocation = ilGen.DeclareLocal(typeof(List<Int32>)).LocalIndex;
            ilGen.Emit(OpCodes.Ldc_I4_0);
            ilGen.Emit(OpCodes.Stloc_0);
            GenSizeOf(ilGen, typeof(NationalInstruments.LabVIEW.Interop.EntryPointDSRec));
            // Unmanaged memory sized for one EntryPointDSRec; it is freed in the finally block
            // further down.
            ilGen.Emit(OpCodes.Call, typeof(Marshal).GetMethod("AllocHGlobal", new Type[] { typeof(int) }));
            ilGen.Emit(OpCodes.Stloc_1);
            ilGen.BeginExceptionBlock();
            // The static field is read and discarded so the type initializer, and with it the
            // runtime, is certain to have run before the delegates are used.
            ilGen.Emit(OpCodes.Ldsfld, (FieldInfo)GenerateLVClient.GetCachedField("LVRuntimeInst"));
            ilGen.Emit(OpCodes.Pop);
            ilGen.Emit(OpCodes.Ldsfld, typeof(NationalInstruments.LabVIEW.Interop.LVRuntime).GetField("ReserveEntryPointDataSpaceFunc"));
            GenBestLdc_I4(ilGen, exportViInfo.ExportVIIndex);
            ilGen.Emit(OpCodes.Ldsfld, (FieldInfo)GenerateLVClient.GetCachedField("LVClient"));
            GenBestLdloc(ilGen, 1);
            ilGen.Emit(OpCodes.Callvirt, typeof(NationalInstruments.LabVIEW.Interop.LVRuntime.ReserveEntryPointDataSpace).GetMethod("Invoke"));
            GenBestStloc(ilGen, 0);
            GenBestLdloc(ilGen, 0);
            System.Reflection.Emit.Label rc3 = ilGen.DefineLabel();
            // A nonzero result from reserving the data space means the runtime could not prepare
            // the VI, which is reported as a missing dependency.
            ilGen.Emit(OpCodes.Brfalse_S, rc3);
            ilGen.Emit(OpCodes.Ldsfld, (FieldInfo)GenerateLVClient.GetCachedField("LVRuntimeInst"));
            ilGen.Emit(OpCodes.Callvirt, GenerateLVClient.GetCachedField("LVRuntimeInst").FieldType.GetMethod("throwMissingDependencyException"));
            ilGen.MarkLabel(rc3);
            ilGen.BeginExceptionBlock();
            // Parameter marshalling adds .NET object cookies to this list so they can be released
            // after the call.
            ilGen.Emit(OpCodes.Newobj, typeof(List<Int32>).GetConstructor(Type.EmptyTypes));
            GenBestStloc(ilGen, CookieListLocation);
            GenParameterIn(ilGen, exportViInfo);
            ilGen.Emit(OpCodes.Ldsfld, typeof(NationalInstruments.LabVIEW.Interop.LVRuntime).GetField("CallVIFromDllFunc"));
            GenBestLdc_I4(ilGen, exportViInfo.ExportVIIndex);
            ilGen.Emit(OpCodes.Ldsfld, (FieldInfo)GenerateLVClient.GetCachedField("LVClient"));
            GenBestLdloc(ilGen, 1);
            ilGen.Emit(OpCodes.Callvirt,typeof(NationalInstruments.LabVIEW.Interop.LVRuntime.CallVIFromDll).GetMethod("Invoke"));
            GenBestStloc(ilGen, 0);
            GenBestLdloc(ilGen, 0);
            System.Reflection.Emit.Label rd21 = ilGen.DefineLabel();
            // A nonzero result from the VI call is turned into an exception carrying the
            // FailedinCopyDefForLVDLL message.
            ilGen.Emit(OpCodes.Brfalse_S, rd21);
            ilGen.Emit(OpCodes.Call, typeof(NationalInstruments.LabVIEW.Interop.Exceptionstrings).GetMethod("get_FailedinCopyDefForLVDLL"));
            ilGen.Emit(OpCodes.Newobj, typeof(NationalInstruments.LabVIEW.Interop.VIAssemblyException).GetConstructor(new Type[] { typeof(string) }));
            GenBestStloc(ilGen, VIExceptionLocation);
            GenBestLdloc(ilGen, VIExceptionLocation);
            ilGen.Emit(OpCodes.Throw);
            ilGen.MarkLabel(rd21);

            // generate code to marshal known error cluster
            // between output return parameters
            LocalBuilder[] lbErrorOutArray = MarshalOutErrorClusters(ilGen, exportViInfo);

            GenParameterOut(ilGen, exportViInfo);
            ilGen.BeginFinallyBlock();
            GenRefnumReleaseCode(ilGen, exportViInfo);
            ilGen.Emit(OpCodes.Ldsfld, typeof(NationalInstruments.LabVIEW.Interop.LVRuntime).GetField("ReleaseEntryPointDataSpaceFunc"));
            GenBestLdc_I4(ilGen, exportViInfo.ExportVIIndex);
            ilGen.Emit(OpCodes.Ldsfld, (FieldInfo)GenerateLVClient.GetCachedField("LVClient"));
            ilGen.Emit(OpCodes.Ldloc_1);
            ilGen.Emit(OpCodes.Callvirt, typeof(NationalInstruments.LabVIEW.Interop.LVRuntime.ReleaseEntryPointDataSpace).GetMethod("Invoke"));
            GenBestStloc(ilGen, 0);
            ilGen.EndExceptionBlock();
            ilGen.BeginFinallyBlock();
            GenBestLdloc(ilGen, 1);
            ilGen.Emit(OpCodes.Call, typeof(Marshal).GetMethod("FreeHGlobal"));
            ilGen.EndExceptionBlock();
            string VIName = exportViInfo.VIName;
            string methodName = exportViInfo.MethodName;
            if (!BuildConfig.UseLV2011Compatibility)
            {
                // Exceptions from error clusters are raised only after cleanup, so the data space
                // and cookies have already been released when one is thrown.
                GenErrorClusterExceptions(ilGen, lbErrorOutArray, VIName, methodName);
            }
            if (retType != null)
                GenBestLdloc(ilGen, ReturnLocation);
            ilGen.Emit(OpCodes.Ret);
        }

        internal void GenExportMethod(VIParameterInformation exportViInfo, TypeBuilder classType)
        {
            GenerateMethod(classType, exportViInfo);
        }

        internal static void GenParameterIn(ILGenerator ilGen, VIParameterInformation exportViInfo)
        {
            for (int i = 1; i < exportViInfo.Parameter.Length; ++i)
            {
                VIPParamInfo viParam = exportViInfo.Parameter[i].viParam;
                int inputIndex = -1;
                if (viParam.direction == ExportParameterDirection.DirectionIn ||
                    viParam.direction == ExportParameterDirection.DirectionInOut)
                    inputIndex = viParam.inputIndex;
                if (inputIndex != -1)
                {
                    GenerateParameterBase parameterBase = exportViInfo.Parameter[i];
                    try
                    {
                        parameterBase.GenParameterIn(ilGen);
                    }
                    catch (Exception ex) { Console.WriteLine(ex.Message); throw; }
                }
            }
        }

        internal static void GenParameterOut(ILGenerator ilGen, VIParameterInformation exportViInfo)
        {
            for (int i = 0; i < exportViInfo.Parameter.Length; ++i)
            {
                VIPParamInfo viParam = exportViInfo.Parameter[i].viParam;
                if (viParam == null)
                    continue;
                // A return slot with neither an input nor an output index has no value to copy
                // back.
                if (i == 0 && viParam.inputIndex == -1 &&
                    viParam.outputIndex == -1)
                    continue;

                int outputIndex = -1;
                if (viParam.direction == ExportParameterDirection.DirectionOut ||
                    viParam.direction == ExportParameterDirection.DirectionInOut)
                    outputIndex = viParam.outputIndex;
                if (outputIndex != -1)
                {
                    exportViInfo.Parameter[i].GenParameterOut(ilGen);
                }
            }
        }

        /* this method generates marshalling code to copy the remaining parameters 
         just the error clusters out. They will be used to throw the VIException 
         The output parameter is a array of LocalBuilders which is utilised in 
         GenErrorClusterExceptions all error clusters with exceptions to be thrown 
         will be copied with a ref which would be used to throw the errors. 
        */
        internal static LocalBuilder[] MarshalOutErrorClusters(ILGenerator ilGen, VIParameterInformation exportViInfo)
        {
            // Empty container required to list those output error cluster paramemters which need
            // to be marshalled from LV to the Exported VI Library 
            ArrayList errorCopy = new ArrayList();

            if (!BuildConfig.UseLV2011Compatibility)
            {
                for (int i = 0; i < exportViInfo.Parameter.Length; ++i)
                {
                    VIPParamInfo viParam = exportViInfo.Parameter[i].viParam;
                    if (viParam == null)
                        continue;
                    if (i == 0 && viParam.inputIndex == -1 &&
                        viParam.outputIndex == -1)
                        continue;

                    // Only parameters that are actually GenerateParameterErrorCluster instances
                    // take part; other output parameters are skipped here.
                    if (viParam.direction == ExportParameterDirection.ErrorClusterOut ||
                       viParam.direction == ExportParameterDirection.DirectionOut)
                    {
                        GenerateParameterErrorCluster errorClusterParam = exportViInfo.Parameter[i] as GenerateParameterErrorCluster;
                        if (errorClusterParam != null)
                        {
                            LocalBuilder LBErrorOut = errorClusterParam.GenParameterOutNew(ilGen);
                            errorCopy.Add(LBErrorOut);
                        }
                    }
                }
            }

            // In 2011 compatibility mode this array is always empty, so no error cluster
            // exceptions are generated.
            return (LocalBuilder[])errorCopy.ToArray(typeof(LocalBuilder));
        }

        /* this method generates the Error cluster exceptions for dll methods 
           it takes the array of the output error clusters as param
           This method is added for clean code */
        internal static void GenErrorClusterExceptions(ILGenerator ilGen, LocalBuilder[] lbErrorOutArray, string VIName, string methodName)
        {
            foreach (LocalBuilder lbErrorOut in lbErrorOutArray)
            {
                ilGen.Emit(OpCodes.Ldloca_S, lbErrorOut.LocalIndex);
                ilGen.Emit(OpCodes.Call, typeof(NationalInstruments.LabVIEW.Interop.ErrorCluster).GetMethod("get_Status"));
                System.Reflection.Emit.Label errorEnd = ilGen.DefineLabel();
                // A cluster whose status is false adds nothing; the first cluster whose status is
                // true throws, and any later ones are not checked.
                ilGen.Emit(OpCodes.Brfalse_S, errorEnd);
                ilGen.Emit(OpCodes.Ldloca_S, lbErrorOut.LocalIndex);
                ilGen.Emit(OpCodes.Call, typeof(NationalInstruments.LabVIEW.Interop.ErrorCluster).GetMethod("get_Code"));
                ilGen.Emit(OpCodes.Ldloca_S, lbErrorOut.LocalIndex);
                ilGen.Emit(OpCodes.Call, typeof(NationalInstruments.LabVIEW.Interop.ErrorCluster).GetMethod("get_Source"));
                ilGen.Emit(OpCodes.Ldstr, VIName);
                ilGen.Emit(OpCodes.Ldstr, methodName);
                Type[] eArgs = new Type[] { typeof(int), typeof(string), typeof(string), typeof(string) };
                ilGen.Emit(OpCodes.Newobj, typeof(NationalInstruments.LabVIEW.Interop.VIAssemblyException).GetConstructor(eArgs));
                GenBestStloc(ilGen, 3);
                GenBestLdloc(ilGen, 3);
                ilGen.Emit(OpCodes.Throw);
                ilGen.MarkLabel(errorEnd);
            }
        }

        protected override void DoGeneration()
        {
            GenerateType();
        }

        private static int CompareForNesting(VIParameterInformation lhs, VIParameterInformation rhs)
        {
            // Equal names count as equal, and an empty name sorts after any named library; named
            // libraries are ordered by dot count, for example "a.b" against "a" gives 1.
            if (lhs.LibraryName == rhs.LibraryName)
            {
                return 0;
            }
            else if (lhs.LibraryName == "" && rhs.LibraryName != "")
            {
                return 1;
            }
            else if (lhs.LibraryName != "" && rhs.LibraryName == "")
            {
                return -1;
            }
            else
            {
                return lhs.LibraryName.Split('.').Length - rhs.LibraryName.Split('.').Length;
            }
        }

        /// <summary>
        /// Generates a method for each exported VI.  The VI's are sorted
        /// based on their nesting level within namespaces.
        /// The ClassHierarchgy, captured within the LVClientClass, is divided by
        /// library names (which compose the namespace structure).
        /// </summary>
        internal void GenerateType()
        {
            // Sort the list of VI's to export by nesting level 
            List<VIParameterInformation> exportedViSortedList = GenerateLVClient.ExportViInfo.OrderBy(x => x.LibraryName.Split('.').Length).ThenBy(x => x.ExportVIIndex).ToList();

            ClassHierarchy hierarchy = GenerateLVClient.Hierarchy;
            foreach (VIParameterInformation viInfo in exportedViSortedList)
            {
                // if exported to the main LVClient class, generate a method for each VI
                // in the main class
                if (viInfo.LibraryName == "")
                {
                    GenExportMethod(viInfo, ThisTypeInfo);
                }
                // if the VI is within a namespace, verify that the namespace exists
                // and generate the method within the corresponding type
                else
                {
                    //if ClassType is not created create Class type here.
                    string[] libs = viInfo.LibraryName.Split('.');
                    string tempLibName = "";
                    foreach (string lib in libs)
                    {
                        // Each prefix, for example "A", then "A.B", is checked in turn, so missing
                        // parents are created before their children.
                        if (!hierarchy.isLibraryPresent(tempLibName + lib))
                        {
                            if (tempLibName == "")
                            {
                                // A top-level library becomes its own public type alongside the
                                // main class, not a nested type.
                                TypeBuilder tb = moduleBuilder.DefineType(ThisTypeInfo.Namespace + "." + lib, TypeAttributes.Public);
                                hierarchy.addLibrary(tempLibName + lib, tb);
                            }
                            else
                            {
                                // The trailing dot is removed from the prefix to find the parent
                                // type, for example "A.B." becomes "A.B".
                                TypeBuilder tb = hierarchy.getLibraryType(tempLibName.Remove(tempLibName.Length - 1)).DefineNestedType(lib, TypeAttributes.NestedPublic);
                                hierarchy.addLibrary(tempLibName + lib, tb);
                            }
                        }
                        tempLibName = tempLibName + lib + ".";
                    }
                    TypeBuilder vidll = hierarchy.getLibraryType(viInfo.LibraryName);
                    GenExportMethod(viInfo, vidll);
                }
            }
            // Array marshal helpers collected while generating the methods are emitted only after
            // every VI method exists.
            GenerateLVClient.GenArrayClass.Generate();
        }

        internal GenTypeForVIParam GenType
        {
            get
            {
                return generateType;
            }
        }


        private void GenRefnumReleaseCode(ILGenerator ilGen, VIParameterInformation exportViInfo)
        {
            GenBestLdloc(ilGen, CookieListLocation);
            // Releases the cookies collected while marshalling inputs and outputs for this call.
            ilGen.Emit(OpCodes.Call, typeof(NationalInstruments.LabVIEW.Interop.DataMarshal).GetMethod("ReleaseDotNetCookies"));
        }
    }
}
