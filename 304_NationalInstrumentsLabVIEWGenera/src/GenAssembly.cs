/*
 * Builds a .NET interop assembly for a LabVIEW VI library and saves it as a DLL in an output
 * directory. The constructor records the output settings and puts a compatibility flag and a
 * documentation generator into static BuildConfig, which later generation steps share.
 * GenerateInteropAssemblyEx then defines a saveable dynamic assembly, optionally signs it with a
 * key pair file, and hands the parser's exported VI and LabVIEW class lists to GenLVClientClass,
 * which emits the types. Only after Generate returns is the DLL saved for the chosen platform,
 * followed by the XML documentation file.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Diagnostics;
using System.IO;
using System.Security.Permissions;
using NationalInstruments.LabVIEW.Interop;
using NationalInstruments.LabVIEW.VIParser;
using NationalInstruments.LabVIEW.Generator.Documentation;

namespace NationalInstruments.LabVIEW.Generator
{
    /// <summary>
    /// Generate .Net Intrerop Assembly for LabVIEW VI library
    /// </summary>
    public sealed class GenAssembly
    {
        //private fields
        private VIParser.VIParser ViParser;
        private Documentation.DocumentationGenerator docGenerator ;
        private string targetDir ;  //default output dir
        private string targetNameSpace ;
        private string targetAssemblyName;
        private string targetClassName;
        private string targetSignFile;

        public GenAssembly(string outPath, string assemblyName, string spaceName, string className, string signFilePath, bool backwardCompatibility)
	    {
            // This is static state, so a later GenAssembly instance overwrites the flag for all
            // generation that follows.
            BuildConfig.UseLV2011Compatibility = backwardCompatibility;

            this.TargetDir = outPath;
            this.TargetAssemblyName = assemblyName;
            this.TargetNamespace = spaceName;
            this.TargetClassName = className;
            this.ViParser = new VIParser.VIParser();
            this.targetSignFile = signFilePath;

            // The XML doc file sits next to the DLL, e.g. outPath "C:\out" and assemblyName "Lib"
            // give "C:\out\Lib.xml", and it is written at the end of GenerateInteropAssemblyEx.
            BuildConfig.DocGenerator = new DocumentationGenerator(className, TargetDir + "\\" + assemblyName + ".xml", assemblyName);
	    }

        /// <summary>
        /// generate .Net Interop Assembly
        /// </summary>
        /// <param name="lvVersion"></param>
        /// <param name="isJitTrackingEnabled"></param>
        /// <param name="isJitOptimizerDisabled"></param>
        /// <param name="useVIException"></param>
        /// <param name="genLVClass"></param>
        /// <param name="version"></param>
        /// <param name="isPlatform32Bit"></param>
        public void GenerateInteropAssembly(string lvVersion, bool isJitTrackingEnabled, bool isJitOptimizerDisabled, bool useVIException, bool genLVClass, string version, bool isPlatform32Bit)
        {
            // Same as the extended call with enableLoadLatestCompatibleRTE turned off.
            GenerateInteropAssemblyEx(lvVersion, isJitTrackingEnabled, isJitOptimizerDisabled, useVIException, genLVClass, version, isPlatform32Bit, false);
        }

        /// <summary>
        /// generate .Net Interop Assembly
        /// </summary>
        /// <param name="lvVersion"></param>
        /// <param name="isJitTrackingEnabled"></param>
        /// <param name="isJitOptimizerDisabled"></param>
        /// <param name="useVIException"></param>
        /// <param name="genLVClass"></param>
        /// <param name="version"></param>
        /// <param name="isPlatform32Bit"></param>
        /// <param name="enableLoadLatestCompatibleRTE"></param>
        public void GenerateInteropAssemblyEx(string lvVersion, bool isJitTrackingEnabled, bool isJitOptimizerDisabled, bool useVIException, bool genLVClass, string version, bool isPlatform32Bit, bool enableLoadLatestCompatibleRTE)
        {
            
            // Make sure user has appropriate access to the directory
            new FileIOPermission(FileIOPermissionAccess.Write, targetDir).Demand();

            // Stored globally so the emitting code in GenLVClientClass can read it during
            // Generate.
            BuildConfig.UseVIException = useVIException;

            AssemblyName AssembliesName = new AssemblyName(TargetAssemblyName);

            AssembliesName.Version = new Version(version);

            AssemblyBuilder AssemblyBuilder;
            CustomAttributeBuilder DebuggableAttributeBuilder;

            // Signing is optional; a null or empty path leaves the assembly unsigned.
            if (!String.IsNullOrEmpty(this.targetSignFile))
            {
                StrongNameKeyPair keypair;
                using (FileStream fs = new FileStream (this.targetSignFile, FileMode.Open, FileAccess.Read))
                {
                    // The stream holds a key pair blob; a missing file makes FileStream throw
                    // before any assembly is defined.
                    keypair = new StrongNameKeyPair (fs);
                    fs.Close ();
                }
                AssembliesName.KeyPair = keypair;
            }
            // Create an assembly.
            AssemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(AssembliesName, AssemblyBuilderAccess.Save, TargetDir);

            // Sets DebuggableAttribute(isJITTrackingEnabled, isJITOptimizerDisabled) so the two
            // flags control JIT tracking and optimization of the saved DLL.
            DebuggableAttributeBuilder = new CustomAttributeBuilder(
                                                typeof(DebuggableAttribute).GetConstructor(new Type[]{typeof(Boolean), typeof(Boolean)}),
                                                new object[]{isJitTrackingEnabled, isJitOptimizerDisabled});
            AssemblyBuilder.SetCustomAttribute(DebuggableAttributeBuilder);
            
            // The module file name Name + ".dll" must match the file name passed to Save below;
            // the last flag of DefineDynamicModule turns on symbol information when JIT tracking
            // is on.
            GenLVClientClass GenLVClient = new GenLVClientClass(
                AssemblyBuilder.DefineDynamicModule(AssembliesName.ToString(), AssembliesName.Name.ToString() + ".dll", isJitTrackingEnabled),
                TargetNamespace,
                TargetClassName,
                ViParser.ExportViInfoList,
                ViParser.ExportLVClassInfoList,
                genLVClass,
                lvVersion, 
                enableLoadLatestCompatibleRTE);

            GenLVClient.Generate();
            // 32-bit output is IL-only and marked Required32Bit for I386; otherwise a PE32+ image
            // for AMD64 is written.
            if (isPlatform32Bit)
            {
                AssemblyBuilder.Save(AssembliesName.Name + ".dll", PortableExecutableKinds.ILOnly | PortableExecutableKinds.Required32Bit, ImageFileMachine.I386);
            }
            else
            {
                AssemblyBuilder.Save(AssembliesName.Name + ".dll", PortableExecutableKinds.PE32Plus | PortableExecutableKinds.ILOnly, ImageFileMachine.AMD64);
            }

            BuildConfig.DocGenerator.writeXml();
        }
        #region Properties
        /// <summary>
        /// target output directory
        /// </summary>
        public string TargetDir
        {
            get { return targetDir; }
            set { targetDir = value; }
        }
        /// <summary>
        /// target namespace
        /// </summary>
        public string TargetNamespace
        {
            get{ return targetNameSpace; }
            set{ targetNameSpace = value; }
        }
        /// <summary>
        /// target assembly name
        /// </summary>
        public string TargetAssemblyName
        {
            get{ return targetAssemblyName; }
            set{ targetAssemblyName = value; }
        }

        /// <summary>
        /// taget class name for generating interop assembly
        /// </summary>
        public string TargetClassName
        {
            get { return targetClassName; }
            set { targetClassName = value; }
        }
        /// <summary>
        /// VI parser that responses to parsing VIs
        /// </summary>
        public VIParser.VIParser Parser
        {
            // Read-only; returns the parser created in the constructor, which callers fill before
            // generating.
            get { return ViParser; }
        }
        #endregion
    }
}
