using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.LabVIEW.VI.SourceModel.PropertyEditing
{
    /// <summary>
    /// Represents a generic numeric property shown in the inspector, which will bind to a 
    /// particular utility within the type of the bound element.
    /// This is intended to be used generically for properties, and thus, the actual getting/setting
    /// will occur dynamically.
    /// For instance, this type could be used for both the residue and remainder properties on 
    /// divide with remainder.
    /// </summary>
    /// <remarks>
    /// This class is not compatible with serialization.
    /// </remarks>
    public class NumericProperty : PropertyEntry
    {
        private string _propertyName;
        private NumericRepresentation _representation;
        private IPropertyValueEditorRegistry _registry;
        /// <summary>
        /// Created lazily by PropertyValueEditor and then cached for the lifetime of this entry.
        /// </summary>
        private PropertyValueEditor _editor;

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericProperty"/> class.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="representation">The numeric representation.</param>
        /// <param name="registry">The property value editor registry, used to obtain a property editor.</param>
        public NumericProperty(string propertyName, NumericRepresentation representation, IPropertyValueEditorRegistry registry)
        {
            // The same name serves as both PropertyName and DisplayName, so it must be readable to
            // users as well as match the bound member.
            _propertyName = propertyName;
            _representation = representation;
            _registry = registry;
        }

        /// <inheritdoc />
        public override string PropertyName
        {
            get { return _propertyName; }
        }

        /// <inheritdoc />
        public override string DisplayName
        {
            get { return _propertyName; }
        }

        /// <inheritdoc />
        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override Type PropertyType
        {
            get
            {
                // Maps each representation to the CLR type of the same width and signedness, for
                // example I8 to sbyte and U8 to byte.
                switch (_representation)
                {
                    case NumericRepresentation.Double:
                        return typeof(double);
                    case NumericRepresentation.I16:
                        return typeof(Int16);
                    case NumericRepresentation.I32:
                        return typeof(Int32);
                    case NumericRepresentation.I64:
                        return typeof(Int64);
                    case NumericRepresentation.I8:
                        return typeof(sbyte);
                    case NumericRepresentation.Single:
                        return typeof(Single);
                    case NumericRepresentation.U16:
                        return typeof(UInt16);
                    case NumericRepresentation.U32:
                        return typeof(UInt32);
                    case NumericRepresentation.U64:
                        return typeof(UInt64);
                    case NumericRepresentation.U8:
                        return typeof(byte);
                    default:
                        // Any representation not listed, including ones added to the enumeration
                        // later, throws here, and so does PropertyValueEditor, which reads this
                        // property.
                        throw new NotSupportedException("Unsupported representation");
                }
            }
        }

        /// <inheritdoc />
        public override string CategoryName
        {
            get { return "Behavior"; }
        }

        /// <inheritdoc />
        public override System.ComponentModel.EditorBrowsableState Browsable
        {
            get { return System.ComponentModel.EditorBrowsableState.Always; }
        }

        /// <inheritdoc />
        public override PropertyValueEditor PropertyValueEditor
        {
            get
            {
                // The editor is looked up only once, because the representation cannot change
                // after construction.
                if (_editor == null)
                {
                    // If the registry returns null, the null is not cached, so the lookup is
                    // repeated on the next read.
                    _editor = _registry.GetPropertyValueEditorForType(PropertyType);
                }

                return _editor;
            }
        }
    }
}
