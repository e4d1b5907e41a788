/*
 * Emits a .NET class that stands for one LabVIEW class inside the generated interop assembly. Each
 * generated type gets two private static string fields, filled by a static constructor through two
 * private static helper methods: one builds a path from the running assembly's location and the
 * LabVIEW class name, the other returns the stored qualified name. Two constructors pass these
 * values or a pair of IntPtr handles to an LVClassRoot base constructor. Methods and fields are
 * cached when defined and looked up by name later, so DoGeneration defines them in dependency
 * order.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Security.Permissions;
using System.Xml.Serialization;
using NationalInstruments.LabVIEW.Interop;
using NationalInstruments.LabVIEW.VIParser;
using NationalInstruments.LabVIEW.Generator.Documentation;

namespace NationalInstruments.LabVIEW.Generator
{
    internal class GenLVClassClass : GenerateClass
    {
        internal LVClassInfo LVClassInformation;
        private GenLVClientClass GenerateLVClient;
        /// <summary>
        /// Root form: the generated type derives directly from LVClassRoot.
        /// </summary>
        internal GenLVClassClass(ModuleBuilder moduleBuilder, string namespaceName, LVClassInfo lvClassInfo, GenLVClientClass genLVClient)
            : base(moduleBuilder, namespaceName, lvClassInfo.DotNetLVClassName, TypeAttributes.Public | TypeAttributes.BeforeFieldInit, typeof(LVClassRoot))
        {
            this.LVClassInformation = lvClassInfo;
            this.GenerateLVClient = genLVClient;
        }

        /// <summary>
        /// Wraps a TypeBuilder that already exists instead of defining a new type.
        /// </summary>
        internal GenLVClassClass(ModuleBuilder moduleBuilder, TypeBuilder Type, LVClassInfo lvClassInfo, GenLVClientClass genLVClient)
            : base(moduleBuilder, Type)
        {
            this.LVClassInformation = lvClassInfo;
            this.GenerateLVClient = genLVClient;
        }

        /// <summary>
        /// Derived form: the parent's TypeBuilder must be defined first, since the child type uses
        /// it as its base type.
        /// </summary>
        internal GenLVClassClass(ModuleBuilder moduleBuilder, string namespaceName, LVClassInfo lvClassInfo, GenLVClassClass parent, GenLVClientClass genLVClient)
            : base(moduleBuilder, namespaceName, lvClassInfo.DotNetLVClassName, TypeAttributes.Public | TypeAttributes.BeforeFieldInit, (Type)parent.ThisTypeInfo)
        {
            this.LVClassInformation = lvClassInfo;
            this.GenerateLVClient = genLVClient;
        }

        protected override void DoGeneration()
        {
            GenField[] fields = new GenField[]{  new GenField("LVClassPath", typeof(string), FieldAttributes.Private | FieldAttributes.Static)
                                              , new GenField("LVClassQualifiedName", typeof(string), FieldAttributes.Private | FieldAttributes.Static)};

            // The fields are cached here so the helpers, type initializer and constructors below
            // can load them by name.
            this.GenFields(fields);

            // Both helpers must be cached before GenTypeInitializer asks for them with
            // GetCachedMethod.
            GenGetLVClassPath();
            GenGetLVClassQualifiedName();


            GenTypeInitializer();

            GenDefultConstructor();
            GenReferenceConstructor();
        }


        /// <summary>
        /// The emitted body takes one string argument but returns the qualified name captured at
        /// generation time as a constant.
        /// </summary>
        private void GenGetLVClassQualifiedName()
        {
            Type[] args = {typeof(string)};
            MethodBuilder getLVClassQualifiedNameBuilder = ThisTypeInfo.DefineMethod(  "GetLVClassQualifiedName"
                                                                                     , MethodAttributes.Private | MethodAttributes.Static | MethodAttributes.HideBySig
                                                                                     , typeof(string), args);
            Cache(getLVClassQualifiedNameBuilder);

            ILGenerator IL = getLVClassQualifiedNameBuilder.GetILGenerator();

            IL.Emit(OpCodes.Ldstr   , this.LVClassInformation.LVClassQualifiedName);    //qualified name
            IL.Emit(OpCodes.Ret);
        }


        private void GenGetLVClassPath()
        {
            Type[] args = { typeof(string) };
            MethodBuilder getLVClassPathBuilder = ThisTypeInfo.DefineMethod("GetLVClassPath"
                                                                            , MethodAttributes.Private | MethodAttributes.Static | MethodAttributes.HideBySig
                                                                            , typeof(string), args);
            Cache(getLVClassPathBuilder);

            ILGenerator IL = getLVClassPathBuilder.GetILGenerator();

            // At run time GetExecutingAssembly is the generated assembly, so the result is its
            // Location, then a backslash, then LVClassName, joined with String.Concat(string,
            // string, string).
            IL.Emit(OpCodes.Call, typeof(Assembly).GetMethod("GetExecutingAssembly"));
            IL.Emit(OpCodes.Callvirt, typeof(Assembly).GetMethod("get_Location"));
            IL.Emit(OpCodes.Ldstr, @"\");    //path string
            IL.Emit(OpCodes.Ldstr, this.LVClassInformation.LVClassName); //relative path for lv library
            IL.Emit(OpCodes.Call, typeof(string).GetMethod("Concat", new Type[]{typeof(string), typeof(string), typeof(string)}));
            IL.Emit(OpCodes.Ret);
        }


        #region Generate Type initializer
        /// <summary>
        /// The static constructor runs before any instance constructor, so both static fields are
        /// set by the time the constructors read them.
        /// </summary>
        protected void GenTypeInitializer()
        {
            ConstructorBuilder conBuilder = ThisTypeInfo.DefineTypeInitializer();
            ILGenerator IL = conBuilder.GetILGenerator();
            Cache(conBuilder);

            // The .NET class name is pushed as the single string argument each helper is declared
            // with.
            IL.Emit(OpCodes.Ldstr, this.LVClassInformation.DotNetLVClassName);
            IL.Emit(OpCodes.Call, (MethodInfo) GetCachedMethod("GetLVClassPath"));
            IL.Emit(OpCodes.Stsfld, (FieldInfo) GetCachedField("LVClassPath"));

            IL.Emit(OpCodes.Ldstr, this.LVClassInformation.DotNetLVClassName);
            IL.Emit(OpCodes.Call, (MethodInfo) GetCachedMethod("GetLVClassQualifiedName"));
            IL.Emit(OpCodes.Stsfld, (FieldInfo) GetCachedField("LVClassQualifiedName"));

            IL.Emit(OpCodes.Ret);
        }
        #endregion


        #region Generate Default Constructor
        /// <summary>
        /// FamANDAssem | Family (2 | 4) combine to the Public bit pattern (6), so this constructor and
        /// the (IntPtr, IntPtr) one are public, and DataMarshal's Activator call finds the latter.
        /// </summary>
        protected void GenDefultConstructor()
        {
            ConstructorBuilder conBuilder = ThisTypeInfo.DefineConstructor(  MethodAttributes.FamANDAssem
                                                                           | MethodAttributes.Family
                                                                           | MethodAttributes.HideBySig
                                                                           , CallingConventions.Standard, Type.EmptyTypes);
            Cache(conBuilder);

            ILGenerator IL = conBuilder.GetILGenerator();

            IL.Emit(OpCodes.Ldarg_0);
            // Loads this, the class path and the qualified name, which together with LVClient
            // match the base constructor (string, string, IntPtr).
            IL.Emit(OpCodes.Ldsfld, (FieldInfo) GetCachedField("LVClassPath"));
            IL.Emit(OpCodes.Ldsfld, (FieldInfo)GetCachedField("LVClassQualifiedName"));
            // LVClient is a static field of the client class, so GenLVClientClass must have cached
            // it before this constructor is emitted.
            IL.Emit(OpCodes.Ldsfld, (FieldInfo)GenerateLVClient.GetCachedField("LVClient"));
            IL.Emit(OpCodes.Call, typeof(LVClassRoot).GetConstructor(
                                                  new Type[]{ typeof(string), typeof(string), typeof(IntPtr)}));
            IL.Emit(OpCodes.Ret);
        }

        /// <summary>
        /// Lets a generated instance be built around two existing handles rather than a path and
        /// name.
        /// </summary>
        private void GenReferenceConstructor()
        {
            ConstructorBuilder conBuilder = ThisTypeInfo.DefineConstructor(  MethodAttributes.FamANDAssem
                                                                           | MethodAttributes.Family
                                                                           | MethodAttributes.HideBySig
                                                                           , CallingConventions.Standard, new Type[]{typeof(IntPtr), typeof(IntPtr)});
            Cache(conBuilder);

            ILGenerator IL = conBuilder.GetILGenerator();

            // Argument 0 is this; arguments 1 and 2 are the two IntPtr values, passed on unchanged
            // to the base constructor.
            GenBestLdarg(IL, 0);
            GenBestLdarg(IL, 1);
            GenBestLdarg(IL, 2);
            IL.Emit(OpCodes.Call, typeof(LVClassRoot).GetConstructor(
                                                new Type[] { typeof(IntPtr), typeof(IntPtr) }));
            IL.Emit(OpCodes.Ret);
        }

        #endregion
    }
}
