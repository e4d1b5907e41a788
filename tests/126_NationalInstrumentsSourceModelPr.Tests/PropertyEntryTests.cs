/*
 * Checks CLRPropertyEntry as built from a reflected property, with or without a metadata provider.
 * It covers read-only detection, and category and browsability taken from attributes or from the
 * provider. It also covers how a PropertyEditor attribute overrides an assigned editor, and
 * equality between entries. The nested subjects each set up one case. Metadata records every
 * attribute request, so a test can count lookups and see the owner type passed. A last test covers
 * CollectionPropertyEntry, whose type comes from the collection object it is given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using NationalInstruments.SourceModel.PropertyEditing;
using Xunit;

namespace NationalInstruments.SourceModel.PropertyEditing.Tests
{
    public class PropertyEntryTests
    {
        /// <summary>
        /// Width has a public setter, Height only a private one, and Area only a getter. These
        /// cover both ways a property can be read-only.
        /// </summary>
        public class Subject
        {
            public int Width { get; set; }

            public int Height { get; private set; }

            public int Area
            {
                get { return Width * Height; }
            }

            [Category("Layout")]
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            public virtual string Margin { get; set; }

            /// <summary>
            /// The editor is named by an assembly-qualified type name; the "+" marks MarginEditor
            /// as nested in PropertyEntryTests.
            /// </summary>
            [PropertyEditor("NationalInstruments.SourceModel.PropertyEditing.Tests.PropertyEntryTests+MarginEditor, 126_NationalInstrumentsSourceModelPr.Tests")]
            public string Padding { get; set; }

            /// <summary>
            /// The name resolves to no type, which exercises the fallback to an assigned editor.
            /// </summary>
            [PropertyEditor("No.Such.Editor, No.Such.Assembly")]
            public string Border { get; set; }
        }

        /// <summary>
        /// The override carries no attributes of its own, so the Layout and Advanced values
        /// expected for it must come from the base declaration.
        /// </summary>
        public class DerivedSubject : Subject
        {
            public override string Margin { get; set; }
        }

        /// <summary>
        /// Same property name as Subject.Width, but long instead of int, so only the property type
        /// tells them apart.
        /// </summary>
        public class WideSubject
        {
            public long Width { get; set; }
        }

        public class MarginEditor : PropertyValueEditor
        {
        }

        /// <summary>
        /// Returns a category for every CategoryAttribute request and null for everything else.
        /// </summary>
        private sealed class Metadata : IPropertyMetadataProvider
        {
            public readonly List<Tuple<Type, MemberInfo, Type>> Requests = new List<Tuple<Type, MemberInfo, Type>>();

            public Attribute GetCustomAttribute(Type owningType, MemberInfo element, Type attributeType)
            {
                Requests.Add(Tuple.Create(owningType, element, attributeType));
                if (attributeType == typeof(CategoryAttribute))
                {
                    return new CategoryAttribute("FromProvider");
                }

                return null;
            }

            public Attribute[] GetCustomAttributes(Type owningType, MemberInfo element, Type attributeType)
            {
                // Throwing here makes any call to the plural lookup fail the test; entries must
                // ask for single attributes only.
                throw new NotSupportedException();
            }
        }

        private static CLRPropertyEntry Entry(Type type, string name, IPropertyMetadataProvider metadata = null)
        {
            return new CLRPropertyEntry(type.GetProperty(name), metadata);
        }

        [Fact]
        public void ClrEntry_IsReadOnly_WithoutAPublicSetter()
        {
            Assert.False(Entry(typeof(Subject), "Width").IsReadOnly);
            Assert.True(Entry(typeof(Subject), "Height").IsReadOnly);
            Assert.True(Entry(typeof(Subject), "Area").IsReadOnly);
        }

        [Fact]
        public void ClrEntry_CategoryAndBrowsable_ComeFromAttributes_InheritedIncluded_ElseDefaults()
        {
            var plain = Entry(typeof(Subject), "Width");
            // With no attributes, the category is CategoryAttribute.Default's and browsability is
            // Always.
            Assert.Equal(CategoryAttribute.Default.Category, plain.CategoryName);
            Assert.Equal(EditorBrowsableState.Always, plain.Browsable);

            var margin = Entry(typeof(Subject), "Margin");
            Assert.Equal("Layout", margin.CategoryName);
            Assert.Equal(EditorBrowsableState.Advanced, margin.Browsable);

            var overridden = Entry(typeof(DerivedSubject), "Margin");
            Assert.Equal("Layout", overridden.CategoryName);
            Assert.Equal(EditorBrowsableState.Advanced, overridden.Browsable);
        }

        [Fact]
        public void ClrEntry_WithMetadataProvider_AsksOnlyTheProvider_WithTheReflectedTypeAsOwner()
        {
            var metadata = new Metadata();
            var margin = Entry(typeof(DerivedSubject), "Margin", metadata);

            // The provider's category replaces the Layout attribute on the property, and its null
            // answer for EditorBrowsableAttribute gives Always, not Advanced.
            Assert.Equal("FromProvider", margin.CategoryName);
            Assert.Equal(EditorBrowsableState.Always, margin.Browsable);
            Assert.Equal("FromProvider", margin.CategoryName);

            // CategoryName is read twice but only one category request is made, so the first
            // answer is kept. The second request is the one for browsability.
            Assert.Equal(2, metadata.Requests.Count);
            // DerivedSubject, the type the property was taken from, is passed as owner on every
            // request.
            Assert.All(metadata.Requests, r => Assert.Equal(typeof(DerivedSubject), r.Item1));
            Assert.Equal(typeof(CategoryAttribute), metadata.Requests[0].Item3);
            Assert.Equal(typeof(EditorBrowsableAttribute), metadata.Requests[1].Item3);
        }

        [Fact]
        public void ClrEntry_PropertyEditorAttribute_WinsOverTheAssignedEditor_SharedPerType_UnknownFallsBack()
        {
            var assigned = new PropertyValueEditor();

            var padding = Entry(typeof(Subject), "Padding");
            padding.PropertyValueEditor = assigned;
            var editor = padding.PropertyValueEditor;
            // The assigned editor is ignored: the attribute's MarginEditor is returned even though
            // it was set after the entry was built.
            Assert.IsType<MarginEditor>(editor);
            // A second, separate entry for Padding gets the very same editor instance, so the
            // created editor is shared, not made per entry.
            Assert.Same(editor, Entry(typeof(Subject), "Padding").PropertyValueEditor);

            var border = Entry(typeof(Subject), "Border");
            // The type name cannot be resolved, so the result is null until an editor is assigned.
            Assert.Null(border.PropertyValueEditor);
            border.PropertyValueEditor = assigned;
            Assert.Same(assigned, border.PropertyValueEditor);

            var width = Entry(typeof(Subject), "Width");
            width.PropertyValueEditor = assigned;
            Assert.Same(assigned, width.PropertyValueEditor);
        }

        [Fact]
        public void Equals_NeedsSameEntryType_NameAndPropertyType()
        {
            var width = Entry(typeof(Subject), "Width");
            var sameWidth = Entry(typeof(Subject), "Width");
            Assert.True(width.Equals(sameWidth));
            Assert.Equal(width.GetHashCode(), sameWidth.GetHashCode());

            Assert.False(width.Equals(Entry(typeof(Subject), "Height")));
            // Name and entry type match but int differs from long, so the entries are not equal.
            Assert.False(width.Equals(Entry(typeof(WideSubject), "Width")));
            Assert.False(width.Equals(null));

            var collection = new CollectionPropertyEntry(new List<int>(), "Width", "Width", "Misc");
            // A collection entry named Width is still unequal to the CLR entry, since the entry
            // types differ (and the collection's type is List<int>, not int).
            Assert.False(collection.Equals(Entry(typeof(Subject), "Width")));
        }

        [Fact]
        public void CollectionEntry_TypeIsTheRuntimeCollectionType_SoEqualityFollowsIt()
        {
            var list = new CollectionPropertyEntry(new List<int> { 1 }, "Items", "Owner.Items", "Data");
            var otherList = new CollectionPropertyEntry(new List<int>(), "Items", "Owner.Items", null);
            var array = new CollectionPropertyEntry(new[] { 1 }, "Items", "Owner.Items", "Data");

            // PropertyType is the runtime type of the object passed in, not a declared property
            // type.
            Assert.Equal(typeof(List<int>), list.PropertyType);
            // These differ in contents and category (null against "Data"), which equality ignores.
            Assert.True(list.Equals(otherList));
            // An int[] gives a different PropertyType than List<int>, so equal names are not
            // enough.
            Assert.False(list.Equals(array));
            // A null category stays null; no default category is put in its place.
            Assert.Null(otherList.CategoryName);
            Assert.False(list.IsReadOnly);
            Assert.Equal(EditorBrowsableState.Always, list.Browsable);
        }
    }
}
