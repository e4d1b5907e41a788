/*
 * Provides three ways for generated IL to push a VI's data context onto the evaluation stack. Each
 * one is installed on an ILGeneratorWrapper through SetDataContextLoader and later asked to emit
 * the load. Subdiagram methods read the context from argument 0. Non-reentrant VIs read the static
 * field holding the shared instance. Reentrant VIs, and code after StoreToLocal, read it from a
 * local.
 */
using System.Reflection.Emit;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler
{
    /// <summary>
    /// Emits the code that puts the data context onto the evaluation stack
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    internal abstract class DataContextLoader
    {
        internal abstract void LoadDataContextOntoStack(ILGeneratorWrapper ilGenerator);
    }

    /// <summary>
    /// Loads the data context from the first parameter of the method
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    internal class ParameterDataContextLoader : DataContextLoader
    {
        /// <summary>
        /// Subdiagram methods are static, so argument 0 is the first declared parameter, which is
        /// where Diagram places the data context.
        /// </summary>
        private const int DataContextParameterPosition = 0;

        internal ParameterDataContextLoader(TypeBuilder typeBuilder)
        {
            TypeBuilder = typeBuilder;
        }

        private TypeBuilder TypeBuilder
        {
            get;
            set;
        }

        internal override void LoadDataContextOntoStack(ILGeneratorWrapper ilGenerator)
        {
            ilGenerator.Emit(OpCodes.Ldarg, DataContextParameterPosition);
            // The argument is declared as IDataContext; Castclass gives it the generated type, and
            // with no type builder the value stays typed as the interface.
            if (TypeBuilder != null)
            {
                ilGenerator.Emit(OpCodes.Castclass, TypeBuilder);
            }
        }
    }

    /// <summary>
    /// Loads the data context from a static field
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    internal class FieldDataContextLoader : DataContextLoader
    {
        internal FieldDataContextLoader(FieldBuilder fieldBuilder)
        {
            FieldBuilder = fieldBuilder;
        }

        internal FieldBuilder FieldBuilder
        {
            get;
            set;
        }

        internal override void LoadDataContextOntoStack(ILGeneratorWrapper ilGenerator)
        {
            // Reads the static InitOnly field that the owning type's static constructor fills.
            ilGenerator.Emit(OpCodes.Ldsfld, FieldBuilder);
        }
    }

    /// <summary>
    /// Loads the data context from a local
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    internal class LocalDataContextLoader : DataContextLoader
    {
        internal LocalDataContextLoader(LocalBuilder localBuilder)
        {
            LocalBuilder = localBuilder;
        }

        private LocalBuilder LocalBuilder
        {
            get;
            set;
        }

        internal override void LoadDataContextOntoStack(ILGeneratorWrapper ilGenerator)
        {
            // Reads the local filled by SetupDataContext or StoreToLocal.
            ilGenerator.LoadLocal(LocalBuilder, false);
        }
    }
}
