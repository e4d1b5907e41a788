using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    /// <summary>
    /// LabVIEW Class Used in the Backend
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Class", Justification = "In this case this is a good name")]
    public class Class : Element
    {
        /// <summary>
        /// Initializes a new instance of the Class class.
        /// </summary>
        /// <param name="parent">The parent element</param>
        /// <param name="name">The name of the class</param>
        /// <param name="visibility">The visibility of the class</param>
        public Class(Element parent, string name, Visibility visibility)
            : base(parent, name, null)
        {
            // The name is later used as the type name in CompileTypes, so it must be present.
            Verifier.VerifyArgumentIsNotNull(parent, "parent");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            Verifier.VerifyArgumentIsValidEnumValue(visibility, "visibility");

            Visibility = visibility;
        }

        /// <summary>
        /// Gets or sets the type builder information used to build the main type
        /// </summary>
        private TypeBuilderInfo MainTypeBuilderInfo { get; set; }

        /// <summary>
        /// Gets or sets the type builder information used to build the caller type
        /// </summary>
        private TypeBuilderInfo CallerTypeBuilderInfo { get; set; }

        /// <summary>
        /// Gets the visibility of the class
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This may be called in the future")]
        internal Visibility Visibility { get; private set; }

        /// <summary>
        /// Gets the namespace
        /// </summary>
        internal Namespace Namespace
        {
            // A class must sit directly under a Namespace; any other parent fails the assertion.
            get
            {
                Namespace n = Parent as Namespace;
                LogicException.Assert(n != null);
                return n;
            }
        }

        /// <summary>
        /// Gets all the virtual instruments in the class
        /// </summary>
        internal IEnumerable<VirtualInstrument> VirtualInstruments
        {
            // Children that are not VirtualInstrument are skipped.
            get { return Children.Where(child => child is VirtualInstrument).Select(child => child as VirtualInstrument); }
        }

        /// <summary>
        /// Gets the full name of the class
        /// </summary>
        public string FullName
        {
            get
            {
                Namespace n = Parent as Namespace;
                LogicException.Assert(n != null);
                // For example, namespace "A.B" with class "C" gives "A.B.C", the name of the main
                // emitted type.
                return n.Name + "." + Name;
            }
        }

        /// <summary>
        /// Compiles the class
        /// </summary>
        /// <param name="assemblyBuilder">The assembly builder to use to create the class</param>
        /// <param name="moduleBuilder">The module builder to use to compile the class</param>
        internal void Compile(AssemblyBuilder assemblyBuilder, ModuleBuilder moduleBuilder)
        {
            Verifier.VerifyArgumentIsNotNull(assemblyBuilder, "assemblyBuilder");
            Verifier.VerifyArgumentIsNotNull(moduleBuilder, "moduleBuilder");
            // CompileTypes must run first, because it creates both type builders.
            Verifier.VerifyArgumentIsNotNull(MainTypeBuilderInfo, "MainTypeBuilderInfo");
            Verifier.VerifyArgumentIsNotNull(CallerTypeBuilderInfo, "CallerTypeBuilderInfo");

            // Every VI emits its members into both builders before either type is created.
            foreach (VirtualInstrument vi in VirtualInstruments)
            {
                vi.Compile(assemblyBuilder, moduleBuilder, MainTypeBuilderInfo, CallerTypeBuilderInfo);
            }

            // Types are created only after all VI bodies are emitted, since a created type cannot
            // take new members.
            MainTypeBuilderInfo.CreateType();
            CallerTypeBuilderInfo.CreateType();
        }

        /// <summary>
        /// Compiles the class
        /// </summary>
        /// <param name="assemblyBuilder">The assembly builder to use to create the class</param>
        /// <param name="moduleBuilder">The module builder to use to compile the class</param>
        internal void CompileTypes(AssemblyBuilder assemblyBuilder, ModuleBuilder moduleBuilder)
        {
            Verifier.VerifyArgumentIsNotNull(assemblyBuilder, "assemblyBuilder");
            Verifier.VerifyArgumentIsNotNull(moduleBuilder, "moduleBuilder");

            // Build the two types
            MainTypeBuilderInfo = new TypeBuilderInfo(moduleBuilder, FullName, TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed | TypeAttributes.AutoClass | TypeAttributes.BeforeFieldInit);
            // The caller type goes in a nested ".Internal" namespace with the suffix "Caller",
            // e.g. "A.B.Internal.CCaller".
            CallerTypeBuilderInfo = new TypeBuilderInfo(moduleBuilder, Namespace.Name + ".Internal." + Name + "Caller", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed | TypeAttributes.AutoClass | TypeAttributes.BeforeFieldInit);

            // Go through all the VIs and compile just the types of the Viis
            foreach (VirtualInstrument vi in VirtualInstruments)
            {
                // Only VI signatures are declared here, so the bodies compiled later can refer to
                // any VI in the class.
                vi.CompileTypes(assemblyBuilder, moduleBuilder, MainTypeBuilderInfo, CallerTypeBuilderInfo);
            }
        }
    }
}
