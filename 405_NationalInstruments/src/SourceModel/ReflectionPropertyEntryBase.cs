/*
 * Supplies the category, browsability and custom value editor for a property entry by reading
 * attributes of the reflected member. It uses an injected IPropertyMetadataProvider, or plain
 * reflection when none is given. Category and browsable state are computed on first read and kept
 * per instance. Custom editors are created from a type name and kept in one static cache shared by
 * all instances.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments.SourceModel.PropertyEditing;
using System.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides a common category, editable, browsable, display name, and description for from a description provider or attribute lookup.
    /// </summary>
    public abstract class ReflectionPropertyEntryBase : PropertyEntry
    {
        /// <summary>
        /// MemberInfo from the reflected type.
        /// </summary>
        protected abstract MemberInfo MemberInfo { get; }

        private PropertyValueEditor GetCustomEditor()
        {
            PropertyEditorAttribute attribute = GetAttribute<PropertyEditorAttribute>();

            if (attribute != null)
            {
                PropertyValueEditor editor;
                // The cache is keyed by the editor's assembly-qualified type name, so all entries
                // whose attribute names the same type share one editor instance.
                if (!_editorCache.TryGetValue(attribute.EditorAssemblyQualifedName, out editor))
                {
                    string customEditorString = attribute.EditorAssemblyQualifedName;
                    try
                    {
                        // If Type.GetType cannot resolve the name, it returns null and
                        // CreateInstance throws. On a caught failure nothing is cached, so the
                        // next read tries again.
                        editor = (PropertyValueEditor)Activator.CreateInstance(Type.GetType(customEditorString));
                        _editorCache.Add(customEditorString, editor);
                    }
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                        Log.Assert(814558425, false, "ReflectionPropertyEntryBase assertion failed");
                    }
                }
                // Null when creation failed, because TryGetValue left editor at its default.
                return editor;
            }
            else
            {
                return null;
            }
        }

        private readonly IPropertyMetadataProvider _propertyMetadata;

        private T GetAttribute<T>() where T : Attribute
        {
            // With a provider, the lookup is delegated using the member's ReflectedType. Without
            // one, Attribute.GetCustomAttribute also searches inherited members.
            return _propertyMetadata != null
                ? _propertyMetadata.GetCustomAttribute(MemberInfo.ReflectedType, MemberInfo, typeof(T)) as T
                : Attribute.GetCustomAttribute(MemberInfo, typeof(T), true) as T;
        }

        /// <summary>
        /// Null means the state has not been computed yet; once set, it is never reset.
        /// </summary>
        private EditorBrowsableState? _browsable;
        private EditorBrowsableState GetBrowsableState()
        {
            var browsableAttribute = GetAttribute<BrowsableAttribute>();
            // For example, [Browsable(false)] yields Never even when EditorBrowsable says Always.
            // With neither attribute present, the result is Always.
            return browsableAttribute != null && !browsableAttribute.Browsable
                       ? EditorBrowsableState.Never
                       : GetAttribute<EditorBrowsableAttribute>()?.State ?? EditorBrowsableState.Always;
        }

        private CategoryAttribute _category;
        private static Dictionary<string, PropertyValueEditor> _editorCache = new Dictionary<string, PropertyValueEditor>();

        private CategoryAttribute GetCategory(MemberInfo mi)
        {
            CategoryAttribute cat = GetAttribute<CategoryAttribute>();

            if (cat == null)
            {
                cat = CategoryAttribute.Default;
            }

            return cat;
        }

        #region PropertyEntry Overrides

        /// <summary>
        /// Creates a ReflectionPropertyEntry.
        /// </summary>
        /// <param name="propertyMetadata"></param>
        protected ReflectionPropertyEntryBase(IPropertyMetadataProvider propertyMetadata)
        {
            _propertyMetadata = propertyMetadata;
        }

        /// <summary>
        /// Category name from reflection.
        /// </summary>
        public override string CategoryName
        {
            get
            {
                // A missing CategoryAttribute becomes CategoryAttribute.Default, so _category is
                // non-null after the first read and the attribute lookup happens only once.
                if (_category == null)
                {
                    _category = GetCategory(MemberInfo);
                }
                return _category.Category;
            }
        }

        /// <summary>
        /// EditorBrowsableState from reflection.
        /// </summary>
        public override EditorBrowsableState Browsable
        {
            get
            {
                if (_browsable == null)
                {
                    _browsable = GetBrowsableState();
                }

                return _browsable.Value;
            }
        }

        /// <summary>
        /// PropertyValueEditor, either custom or from base.
        /// </summary>
        public override PropertyValueEditor PropertyValueEditor 
        {
            // GetCustomEditor runs on every read, and the static cache answers after the first
            // one. A value set here is returned only when no custom editor is found.
            get { return GetCustomEditor() ?? base.PropertyValueEditor; } 
            set { base.PropertyValueEditor = value; } 
        }

        #endregion
    }
}
