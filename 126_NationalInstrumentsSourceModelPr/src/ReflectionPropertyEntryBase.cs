using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Reflection based <see cref="PropertyEntry"/>.
    /// </summary>
    public abstract class ReflectionPropertyEntryBase : PropertyEntry
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyMetadata">The source of property metadata.</param>
        protected ReflectionPropertyEntryBase(IPropertyMetadataProvider propertyMetadata)
        {
            _propertyMetadata = propertyMetadata;
        }

        /// <summary>
        /// Nullable so that "not yet computed" differs from a computed value. Both caches fill on
        /// first read and never refresh.
        /// </summary>
        private EditorBrowsableState? _browsable;
        private CategoryAttribute _category;

        #region Overridden PropertyEntry Methods

        /// <inheritdoc/>
        public override string CategoryName
        {
            get
            {
                if (_category == null)
                {
                    _category = GetCategory(MemberInfo);
                }

                // GetCategory falls back to CategoryAttribute.Default, so _category is never null
                // after the first read.
                return _category.Category;
            }
        }

        /// <inheritdoc/>
        public override EditorBrowsableState Browsable
        {
            get
            {
                if (!_browsable.HasValue)
                {
                    _browsable = GetBrowsableState();
                }

                return _browsable.Value;
            }
        }

        /// <inheritdoc/>
        public override PropertyValueEditor PropertyValueEditor
        {
            // An editor named by PropertyEditorAttribute takes precedence over one assigned
            // through the setter. The assigned editor is used only when no attribute editor
            // resolves, and the attribute lookup runs on every read.
            get { return GetCustomEditor() ?? base.PropertyValueEditor; }
            set { base.PropertyValueEditor = value; }
        }
        #endregion

        private readonly IPropertyMetadataProvider _propertyMetadata;

        /// <summary>
        /// Fetches a specified attribute for the current <see cref="MemberInfo"/>.
        /// </summary>
        /// <typeparam name="T">The type of attribute to fetch.</typeparam>
        /// <returns>
        /// The attribute, or null if there is no attribute of this type.
        /// </returns>
        [Todo("jdoe", "At some point we should just junk the default implementation in the 'else' case.")]
        private T GetAttribute<T>() where T : Attribute
        {
            if (_propertyMetadata != null)
            {
                // With a provider, lookup goes entirely through it, passing the reflected type as
                // owner. Without one, attributes inherited by the member are included.
                Attribute attr = _propertyMetadata.GetCustomAttribute(MemberInfo.ReflectedType, MemberInfo, typeof(T));
                T result = attr as T;
                return result;
            }
            else
            {
                Attribute attr = Attribute.GetCustomAttribute(MemberInfo, typeof(T), true);
                T result = attr as T;
                return result;
            }
        }

        /// <summary>
        /// Returns the state of whether a property should be browsable or not.
        /// </summary>
        /// <returns>
        /// The state of whether the property should be browsable or not.
        /// </returns>
        private EditorBrowsableState GetBrowsableState()
        {
            EditorBrowsableAttribute attr = GetAttribute<EditorBrowsableAttribute>();
            // A property with no attribute is always shown.
            return attr == null
                       ? EditorBrowsableState.Always
                       : attr.State;
        }

        /// <summary>
        /// A cache of editor types, keyed by type name.
        /// </summary>
        private static Dictionary<string, PropertyValueEditor> _editorCache = new Dictionary<string, PropertyValueEditor>();

        /// <summary>
        /// Gets the custom editor for the property, if any.
        /// </summary>
        /// <returns>
        /// The custom editor, or <c>null</c>.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Intentionally swallowing exceptions from loading a type and creating a type, TODO JDoe")]
        private PropertyValueEditor GetCustomEditor()
        {
            PropertyEditorAttribute propertyEditorAttribute = GetAttribute<PropertyEditorAttribute>();
            if (propertyEditorAttribute != null)
            {
                PropertyValueEditor value;
                // The cache is static and keyed by the assembly-qualified name, so all entries
                // naming one editor type share a single instance.
                if (!_editorCache.TryGetValue(propertyEditorAttribute.EditorAssemblyQualifedName, out value))
                {
                    string key = propertyEditorAttribute.EditorAssemblyQualifedName;

                    try
                    {
                        // Type.GetType returns null for an unknown name, and CreateInstance then
                        // throws. Any failure, including a type that is not a PropertyValueEditor
                        // or has no public parameterless constructor, is swallowed. Nothing is
                        // cached in that case, so the load is tried again on every read and null
                        // is returned.
                        Type t = Type.GetType(key);
                        value = (PropertyValueEditor)Activator.CreateInstance(t);
                        _editorCache.Add(key, value);
                    }
                    catch
                    { }
                }

                return value;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Fetches the category to use for a property.
        /// </summary>
        /// <returns>
        /// The <see cref="CategoryAttribute"/> class to use. 
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "mi", Justification = "TODO")]
        private CategoryAttribute GetCategory(MemberInfo mi)
        {
            CategoryAttribute attribute = GetAttribute<CategoryAttribute>();

            if (attribute == null)
            {
                attribute = CategoryAttribute.Default;
            }

            return attribute;
        }

        /// <summary>
        /// Fetches the <see cref="MemberInfo"/> associated with the current property.
        /// </summary>
        /// <returns>
        /// The <see cref="MemberInfo"/>, or <c>null</c> if none could be found.
        /// </returns>
        protected abstract MemberInfo MemberInfo { get; }
    }
}
