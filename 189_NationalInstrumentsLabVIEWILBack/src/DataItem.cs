using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.DataItemStorage;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Design;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    /// <summary> 
    /// Modeled after the IL when you express the following C# code in Silverlight 4 [default promotion code does not work in Silverlight].
    /// 
    /// <code>
    /// public class DataContext
    /// {
    ///     public string Val1 { get { return (string)_val1.PropertyValue; } set { _val1.PropertyValue = value; } }
    ///     private Latched<Boolean> _val1 = new Latched<bool>();
    /// }
    /// </code>
    /// </summary>
    public class DataItem : DataContextField
    {
        #region Data Members

        /// <summary>
        /// Built by DefineProperty; DefinePropertyGetMethod and DefinePropertySetMethod attach
        /// their accessors to it, so it must exist before either runs.
        /// </summary>
        private PropertyBuilder PropertyBuilder { get; set; }

        /// <summary>
        /// Built by DefineField and read by every emitted accessor, initializer, Load and Store, so
        /// DefineMembers must run before any of them.
        /// </summary>
        private FieldBuilder FieldBuilder { get; set; }

        /// <summary>
        /// One entry per CreateDataAccessor call; its count supplies the numeric suffix of the next
        /// accessor name.
        /// </summary>
        private IList<DataAccessor> DataAccessors { get; set; }

        /// <summary>
        /// The stated type of the item.
        /// </summary>
        internal IDataType DataItemType { get; private set; }

        /// <summary>
        /// Passed to the storage constructor when initialization code is emitted; a null value is
        /// left for the storage to interpret.
        /// </summary>
        internal object DefaultValue { get; private set; }

        private MethodAttributes PropertyMethodScope { get; set; }

        /// <summary>
        /// Chosen once in the constructor from buffer size, latching and the data type; it fixes
        /// the field type, the property type and the read and write code.
        /// </summary>
        private IDataItemStorage Storage { get; set; }

        private int BufferSize { get; set; }

        private bool IsLatched { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a VariableItem definition.  The actual construction of the item at runtime needs to occur in the Declare method.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <param name="dataItemType"></param>
        public DataItem(VirtualInstrument parent, string name, IDataType dataItemType, object defaultValue, int bufferSize, bool isLatched)
            : base(parent, name, null)
        {
            // A buffer size of 1 or less counts as unbuffered, so latching is only rejected
            // together with a real buffer of 2 or more.
            if (isLatched && (bufferSize > 1))
                throw new ArgumentException("latching and buffering cannot be done together");
                
            DataAccessors = new List<DataAccessor>();
            DataItemType = dataItemType;
            DefaultValue = defaultValue;
            BufferSize = bufferSize;
            IsLatched = isLatched;
            // Both generated accessors take this scope, so the property is public on the emitted
            // data context.
            PropertyMethodScope = MethodAttributes.Public;

            // Create the storage
            Storage = GetStorage();
        }
        #endregion

        #region Reference Management
        /// <summary>
        /// Accessor names are the item name plus "Reference" plus the count so far, e.g. an item
        /// "Speed" with two accessors yields "SpeedReference2" next.
        /// </summary>
        public DataAccessor CreateDataAccessor(Element parent, int id)
        {
            int numItemReferences = DataAccessors.Count();
            string name = Name + "Reference" + numItemReferences;

            DataAccessor ref1 = new DataAccessor(parent, id, name, this);

            DataAccessors.Add(ref1);
            return ref1;
        }
        #endregion

        #region Definition
        /// <summary>
        /// The field must be defined before the property, because both accessor bodies load
        /// FieldBuilder.
        /// </summary>
        internal override void DefineMembers(TypeBuilder dataContext)
        {
            // Define the private field.
            DefineField(dataContext);

            // Define the public property.
            DefineProperty(dataContext);
        }

        private void DefineField(TypeBuilder dataContext)
        {
            string camelCased = NationalInstruments.StringUtilities.CamelCaseString(Name);
            // The backing field is "_" plus the camel-cased item name and is assembly-scoped, so
            // only the property is public.
            FieldBuilder = dataContext.DefineField("_" + camelCased, Storage.FieldType, FieldAttributes.Assembly);
        }

        private void DefineProperty(TypeBuilder dataContext)
        {
            PropertyBuilder = dataContext.DefineProperty(Name, PropertyAttributes.None, Storage.PropertyType, new Type[] { });

            // Define the get method on the property.
            DefinePropertyGetMethod(dataContext);

            // Define the set method on the property.
            DefinePropertySetMethod(dataContext);
        }

        private void DefinePropertySetMethod(TypeBuilder dataContext)
        {
            // Define and define the access/definition for the method.
            string setPrefix = "set_";
            string setMethodName = setPrefix + this.Name;
            // SpecialName and HideBySig match what the C# compiler emits for property accessors,
            // so the method binds as a real property setter.
            MethodBuilder methodBuilder = dataContext.DefineMethod(setMethodName, PropertyMethodScope | MethodAttributes.SpecialName | MethodAttributes.HideBySig);

            // Define the method on the property.
            MethodInfo setMethod = FieldBuilder.FieldType.GetProperty("PropertyValue").GetSetMethod();

            methodBuilder.SetReturnType(typeof(void));
            methodBuilder.SetParameters(Storage.PropertyType);
            methodBuilder.DefineParameter(1, ParameterAttributes.None, "value");

            ILGeneratorWrapper gen = CompilerHelper.CreateILGeneratorWrapper(methodBuilder.GetILGenerator(), this.Parent);
            // Emits this._field.PropertyValue = value: the data context, then its field, then the
            // incoming value, then the storage type's setter.
            gen.Emit(OpCodes.Ldarg_0);
            gen.Emit(OpCodes.Ldfld, FieldBuilder);
            gen.Emit(OpCodes.Ldarg_1);
            gen.EmitCall(setMethod);
            gen.Emit(OpCodes.Ret);

            PropertyBuilder.SetSetMethod(methodBuilder);
        }

        private void DefinePropertyGetMethod(TypeBuilder dataContext)
        {
            // Define and create the access/definition for the method.
            string getPrefix = "get_";
            string getMethodName = getPrefix + this.Name;
            MethodBuilder methodBuilder = dataContext.DefineMethod(getMethodName, PropertyMethodScope | MethodAttributes.SpecialName | MethodAttributes.HideBySig);

            // Define the method on the property.
            MethodInfo getMethod = FieldBuilder.FieldType.GetProperty("PropertyValue").GetGetMethod();

            methodBuilder.SetReturnType(Storage.PropertyType);

            ILGeneratorWrapper gen = CompilerHelper.CreateILGeneratorWrapper(methodBuilder.GetILGenerator(), this.Parent);
            // Emits return this._field.PropertyValue using the getter of the storage field's
            // PropertyValue property.
            gen.Emit(OpCodes.Ldarg_0);
            gen.Emit(OpCodes.Ldfld, FieldBuilder);
            gen.EmitCall(getMethod);
            gen.Emit(OpCodes.Ret);

            PropertyBuilder.SetGetMethod(methodBuilder);
        }
        #endregion

        #region Initialization Implementation
        /// <summary>
        /// Emitted into the data context initialization: construct the storage object with the
        /// default value, give it the item name, store it in the field and register it with
        /// AddBindableData.
        /// </summary>
        internal override void GenerateInitialization(ILGeneratorWrapper gen)
        {
            Type fieldType = FieldBuilder.FieldType;
            LocalBuilder local = gen.DeclareLocal(fieldType);

            MethodInfo setName = fieldType.GetMethod("set_Name", BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static,
                null, new Type[] { typeof(string) }, null);
            MethodInfo addBindableData = typeof(NationalInstruments.LabVIEW.ExecutionFramework.DataContext).GetMethod("AddBindableData", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(IBindableData) }, null);

            // The storage-specific constructor must leave the new object in the local, because the
            // following steps read it from there.
            Storage.GenerateSpecificConstructor(gen, local, DefaultValue);

            // Initialize the name
            gen.LoadLocal(local, false);
            gen.Emit(OpCodes.Ldstr, this.Name);
            gen.EmitCall(setName);

            // Assign the newly construct object to the field
            gen.Emit(OpCodes.Ldarg_0);
            gen.LoadLocal(local, false);
            // The field must be assigned before AddBindableData, because the binding call reads
            // the object back out of the field.
            gen.Emit(OpCodes.Stfld, FieldBuilder);

            // Bind the item to the data context
            gen.Emit(OpCodes.Ldarg_0);                              // Load the instance [data context]
            gen.Emit(OpCodes.Ldarg_0);                              // Load the instance of the data item.
            gen.Emit(OpCodes.Ldfld, FieldBuilder);                  // Load the data item
            gen.EmitCall(addBindableData);                          // Bind the data item to the data context
        }
        #endregion

        #region Emit Read/Write Implementation

        /// <summary>
        /// Leaves the item's current value on the stack, in the form the storage's read code
        /// produces.
        /// </summary>
        internal void Load(ILGeneratorWrapper generator)
        {
            // Load the DataContext.
            generator.LoadDataContextOntoStack();

            // Load the field
            generator.Emit(OpCodes.Ldfld, FieldBuilder);

            Storage.GenerateReadMethod(generator); 
        }

        /// <summary>
        /// Write a specific value into the link.
        /// </summary>
        /// <param name="generator"></param>
        /// <param name="inputTerminal"></param>
        internal void Store(ILGeneratorWrapper generator, Terminal inputTerminal)
        {
            // The terminal's value is loaded lazily so that it lands on the stack after the data
            // context field, as the write code expects.
            Store(generator, () => inputTerminal.LoadOnStack(generator));
        }

        /// <summary>
        /// Store the specified loaded value.
        /// </summary>
        /// <param name="generator"></param>
        /// <param name="loadSourceValue"></param>
        internal void Store(ILGeneratorWrapper generator, Action loadSourceValue)
        {
            // Load the DataContext.
            generator.LoadDataContextOntoStack();

            // Load the DataItem field
            generator.Emit(OpCodes.Ldfld, FieldBuilder);
            // The source value must be pushed after the field, because the storage write code
            // consumes the storage object first and the value second.
            loadSourceValue();

            this.Storage.GenerateWriteMethod(generator);
        }
        #endregion

        #region Storage Management
        /// <summary>
        /// The order of checks matters: buffering wins over latching, and strings go to atomic
        /// storage before the value-type check.
        /// </summary>
        private IDataItemStorage GetStorage()
        {
            // If we have a buffered data item and its size is 2 or more we use the buffered storage.
            if (this.BufferSize >= 2)
                return new BufferedDataItemStorage( this.DataItemType.CompiledType, this.BufferSize );

            // If we have a latched data item (and its size is not greater than 1 then we should use latched storage )
            if (this.IsLatched)
                return new LatchedDataItemStorage( this.DataItemType.CompiledType );

            if (this.DataItemType.IsPrimitive || this.DataItemType == BuiltinDataType.String)
                return new AtomicDataItemStorage( this.DataItemType.CompiledType );

            // Only one-dimensional arrays get array storage; arrays of higher rank fall through to
            // the later checks.
            if (this.DataItemType.IsArray && this.DataItemType.GetArrayRank() == 1)
                return new ArrayDataItemStorage( this.DataItemType.CompiledType );

            else if (this.DataItemType.IsValueType)   //By definition the string is readonly -- normally would be treated as a value type.
                return new AssignableDataItemStorage( this.DataItemType.CompiledType );

            else if (this.DataItemType.IsClass || this.DataItemType.IsInterface)
                return new AtomicDataItemStorage( this.DataItemType.CompiledType );

            // Should never get here.
            else
                throw new NotSupportedException();
        }
        #endregion
    }
}
