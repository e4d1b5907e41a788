using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    /// <summary>
    /// A field that is stored on a data context.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class UnserializedDataContextField : DataContextField, IStackObject
    {
        /// <summary>
        /// Called after the target object is pushed. It must leave exactly one value of the field's
        /// type on the stack.
        /// </summary>
        internal delegate void LoadInitialValue(ILGeneratorWrapper gen);

        private readonly LoadInitialValue _loadInitialValue;

        /// <summary>
        /// Constructs a instance of a data context field with the given type that initializes to the specified default value
        /// </summary>
        /// <param name="parent">The element parent.</param>
        /// <param name="name">The name of the element.</param>
        /// <param name="dataType">The data type of the value.</param>
        /// <param name="loadValueDelegate">The value to initialize the type.</param>
        internal UnserializedDataContextField(VirtualInstrument parent,
                                      string name,
                                      IDataType dataType,
                                      LoadInitialValue loadValueDelegate)
            : base(parent, MakeNameUnique(parent, name),null)
        {
            DataType = dataType;

            _loadInitialValue = loadValueDelegate;
        }

        /// <summary>
        /// Constructs a instance of a data context field with the given type that initializes to the specified default value
        /// </summary>
        /// <param name="parent">The element parent.</param>
        /// <param name="name">The name of the element.</param>
        /// <param name="dataType">The data type of the value.</param>
        internal UnserializedDataContextField(VirtualInstrument parent,
                                      string name,
                                      IDataType dataType)
            : this(parent, name, dataType, null)
        {
        }

        /// <summary>
        /// Gets the data type of the PrivateDataContext.
        /// </summary>
        internal IDataType DataType
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the FieldBuilder (after DefineMembers has been called).
        /// </summary>
        internal FieldBuilder FieldBuilder
        {
            // Null until DefineMembers runs, so every Load, Store and initialization must come
            // after it.
            get;
            private set;
        }

        /// <summary>
        /// Emits instructions to load the value on the stack onto the stack.
        /// </summary>
        /// <param name="generator">The IL generator to emit on.</param>
        public void LoadOnStack(ILGeneratorWrapper generator)
        {
            // Stack order is data context, then ldfld, which replaces it with the field value.
            generator.LoadDataContextOntoStack();
            generator.Emit(OpCodes.Ldfld, FieldBuilder);
        }

        public void LoadReferenceOnStack(ILGeneratorWrapper generator)
        {
            generator.LoadDataContextOntoStack();
            // Pushes the field's address, for callers that pass it by reference.
            generator.Emit(OpCodes.Ldflda, FieldBuilder);
        }

        /// <summary>
        /// Emits instructions to store the value on the top of the stack in this DataContextField.
        /// </summary>
        /// <param name="generator">The IL generator to emit on.</param>
        public void StoreFromStack(ILGeneratorWrapper generator)
        {
            // stfld needs the object beneath the value, so the value is spilled to a local first.
            // Each call declares a fresh local.
            LocalStackObject temp = new LocalStackObject(DataType);

            // Store the top of the stack into the temp variable
            temp.StoreFromStack(generator);

            // Now load the DataContext
            generator.LoadDataContextOntoStack();

            // And load up the value
            temp.LoadOnStack(generator);

            // And then do the appropriate store action
            generator.Emit(OpCodes.Stfld, FieldBuilder);
        }

        /// <summary>
        /// Returns the type of the value on the Stack (as described by LoadOnStack)
        /// </summary>
        /// <returns>The DataType of the value on the Stack.</returns>
        public IDataType GetStackType()
        {
            return DataType;
        }

        /// <summary>
        /// Defines the members associated with this object.
        /// </summary>
        /// <param name="dataContext">The TypeBuilder that the members will go in.</param>
        internal override void DefineMembers(TypeBuilder dataContext)
        {
            Verifier.VerifyArgumentIsNotNull(dataContext, "dataContext");

            string camelCaseName = NationalInstruments.StringUtilities.CamelCaseString(Name);
            // Name already carries a leading underscore and counter from MakeNameUnique, and
            // another underscore is added here. The field is visible within the assembly only.
            FieldBuilder = dataContext.DefineField("_" + camelCaseName, DataType.CompiledType, FieldAttributes.Assembly);
        }

        /// <summary>
        /// Generates the initialization code for the data context field.
        /// </summary>
        /// <param name="gen">The IL generator.</param>
        internal override void GenerateInitialization(ILGeneratorWrapper gen)
        {
            // Argument 0 is the object whose field is set. It must be pushed before the value.
            gen.Emit(OpCodes.Ldarg_0);
            if (_loadInitialValue != null)
            {
                _loadInitialValue(gen);
            }
            else
            {
                // With no delegate, the field starts at its type's default value.
                gen.EmitLoadDefaultValue(DataType);
            }
            gen.Emit(OpCodes.Stfld, FieldBuilder);
        }

        /// <summary>
        /// Creates a unique name for the vi is guaranteed to have a unique name in the vi.
        /// </summary>
        /// <param name="vi">The VirtualInstrument.</param>
        /// <param name="name">The original name.</param>
        /// <returns>The new name.</returns>
        private static string MakeNameUnique(VirtualInstrument vi, string name)
        {
            // Although this does add allocation overhead it also ensures that we won't have any conflicting data context field names
            string newName = "_" + NationalInstruments.StringUtilities.CamelCaseString(name) + vi.GetNextDataContextFieldCount().ToString(CultureInfo.InvariantCulture);

            // Initialize our hash table
            if (vi.DataContextFieldsLookup == null)
                vi.DataContextFieldsLookup = new System.Collections.Generic.HashSet<string>(vi.DataContextFields.Select(t => t.Name));

            // Each try takes a fresh per-VI counter, so names look like "_<camel-cased name>4".
            // The loop repeats until the name is absent from the lookup. The lookup is built from
            // existing fields on first use.
            while (vi.DataContextFieldsLookup.Contains(newName))
            {
                newName = "_" + NationalInstruments.StringUtilities.CamelCaseString(name) + vi.GetNextDataContextFieldCount().ToString(CultureInfo.InvariantCulture);
            }

            return newName;
        }
    }
}
