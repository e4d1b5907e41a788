/*
 * Composes PropertyValueEditorRegistry with the editors declared here and checks how it picks an
 * editor for a property type. Exact type-based matches come first, then conditional editors are
 * asked from the most derived key down. TypeBasedPropertyValueEditorCollection is also driven
 * directly with hand-made metadata, to show that the last editor added for a type wins and that a
 * removal takes effect. The enum editors are checked by their type rule alone, and the edit-mode
 * converter by whether the editor has an extended template. Sides, Shade and Sample are shared
 * with the other test files.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Runtime.Serialization;
using System.Windows;
using NationalInstruments.SourceModel.PropertyEditing;
using Xunit;

namespace NationalInstruments.PropertyEditing.Design.Tests
{
    // Editors exported as the program's editors are (PropertyValueEditorRegistry.PropertyValueEditors.cs), without markup.
    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(double))]
    [SupportedPropertyType(typeof(float))]
    public class RealNumberEditor : PropertyValueEditor
    {
    }

    /// <summary>
    /// Claims only float, so it overlaps RealNumberEditor on one type.
    /// </summary>
    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(float))]
    public class SingleOnlyEditor : PropertyValueEditor
    {
    }

    /// <summary>
    /// A type-based editor for exactly Exception.
    /// </summary>
    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(Exception))]
    public class ExceptionEditor : PropertyValueEditor
    {
    }

    /// <summary>
    /// A conditional editor keyed on Exception that accepts every type it is asked about.
    /// </summary>
    [Export(typeof(ConditionalPropertyValueEditor))]
    [SupportedPropertyType(typeof(Exception))]
    public class AnyExceptionEditor : ConditionalPropertyValueEditor
    {
        public AnyExceptionEditor()
        {
            // Each conditional editor wraps its own PropertyValueEditor instance, which lets the
            // tests tell the conditional editors' results apart by reference.
            PropertyValueEditor = new PropertyValueEditor();
        }

        public override bool SupportsPropertyType(Type t)
        {
            return true;
        }
    }

    [Export(typeof(ConditionalPropertyValueEditor))]
    [SupportedPropertyType(typeof(ArgumentException))]
    public class ArgumentExceptionEditor : ConditionalPropertyValueEditor
    {
        public ArgumentExceptionEditor()
        {
            PropertyValueEditor = new PropertyValueEditor();
        }

        public override bool SupportsPropertyType(Type t)
        {
            // Declines only ArgumentNullException, so that lookup falls through to the Exception
            // key.
            return t != typeof(ArgumentNullException);
        }
    }

    /// <summary>
    /// A [Flags] enum with one bit per value, so Left | Right is 3.
    /// </summary>
    [Flags]
    public enum Sides
    {
        None = 0,
        Left = 1,
        Right = 2,
    }

    /// <summary>
    /// A plain enum without [Flags].
    /// </summary>
    public enum Shade
    {
        Light,
        Dark,
    }

    public class EditorChoiceTests
    {
        /// <summary>
        /// A container over only the given parts, so each test controls exactly which editors are
        /// present.
        /// </summary>
        private static IPropertyValueEditorRegistry Compose(params Type[] parts)
        {
            var container = new CompositionContainer(new TypeCatalog(parts));
            return container.GetExportedValue<IPropertyValueEditorRegistry>();
        }

        private static CompositionContainer Container(params Type[] parts)
        {
            return new CompositionContainer(new TypeCatalog(parts));
        }

        [Fact]
        public void TypeBasedEditorsMatchExactTypesAndShareOneInstanceAcrossTheirTypes()
        {
            var registry = Compose(typeof(PropertyValueEditorRegistry), typeof(RealNumberEditor));

            var forDouble = registry.GetPropertyValueEditorForType(typeof(double));
            Assert.IsType<RealNumberEditor>(forDouble);
            // double and float get the same instance, because one export serves both of its
            // declared types.
            Assert.Same(forDouble, registry.GetPropertyValueEditorForType(typeof(float)));
            // Lookups are exact: nothing for int, which no editor declares, or for object.
            Assert.Null(registry.GetPropertyValueEditorForType(typeof(int)));
            Assert.Null(registry.GetPropertyValueEditorForType(typeof(object)));
        }

        [Fact]
        public void TypeBasedEditorsComeBeforeConditionalOnesAndDerivedConditionalKeysBeforeBaseKeys()
        {
            // The derived key is registered first: the order of the keys comes from the type ordering, not from the imports.
            var registry = Compose(typeof(PropertyValueEditorRegistry), typeof(ExceptionEditor),
                typeof(ArgumentExceptionEditor), typeof(AnyExceptionEditor));

            // An exact type-based match wins over any conditional editor.
            Assert.IsType<ExceptionEditor>(registry.GetPropertyValueEditorForType(typeof(Exception)));

            var forArgument = registry.GetPropertyValueEditorForType(typeof(ArgumentOutOfRangeException));
            var forArgumentNull = registry.GetPropertyValueEditorForType(typeof(ArgumentNullException));
            var forOther = registry.GetPropertyValueEditorForType(typeof(InvalidOperationException));
            Assert.NotNull(forArgument);
            Assert.NotNull(forArgumentNull);
            // The derived key (ArgumentException) is asked first; when it declines, the base key's editor serves.
            Assert.NotSame(forArgument, forArgumentNull);
            // InvalidOperationException does not derive from ArgumentException, so it goes
            // straight to the Exception key and gets the same editor ArgumentNullException fell
            // through to.
            Assert.Same(forArgumentNull, forOther);
            // string is not an Exception, so even the accept-all editor keyed on Exception is not
            // used.
            Assert.Null(registry.GetPropertyValueEditorForType(typeof(string)));
        }

        [Fact]
        public void WhenTwoEditorsClaimATypeTheLastAddedWins()
        {
            var editors = new TypeBasedPropertyValueEditorCollection();
            var first = new RealNumberEditor();
            var second = new SingleOnlyEditor();
            // Metadata is supplied through the Types view here instead of by composition.
            editors.Add(new Lazy<PropertyValueEditor, ITypeBasedPropertyValueEditorMetadataView>(() => first, new Types(typeof(double), typeof(float))));
            editors.Add(new Lazy<PropertyValueEditor, ITypeBasedPropertyValueEditorMetadataView>(() => second, new Types(typeof(float))));

            // Both editors claim float and the later one wins, while double still maps to the
            // first.
            Assert.Same(second, editors.GetPropertyValueEditorForType(typeof(float)));
            Assert.Same(first, editors.GetPropertyValueEditorForType(typeof(double)));

            // A removal is seen by the next lookup.
            editors.Remove(System.Linq.Enumerable.Last(editors));
            // With the second editor removed, float maps back to the first.
            Assert.Same(first, editors.GetPropertyValueEditorForType(typeof(float)));
        }

        [Fact]
        public void FlagsEnumsGetTheFlagsEditorAndOtherEnumsTheEnumEditor()
        {
            // The program's own two enum editors; their markup can't load without WPF, so only their rule runs here.
            var flags = (FlagsPropertyValueEditor)FormatterServices.GetUninitializedObject(typeof(FlagsPropertyValueEditor));
            // GetUninitializedObject skips the constructors, so no markup loads, and
            // SupportsPropertyType must answer without any constructed state.
            var plain = (EnumPropertyValueEditor)FormatterServices.GetUninitializedObject(typeof(EnumPropertyValueEditor));

            Assert.True(flags.SupportsPropertyType(typeof(Sides)));
            Assert.False(flags.SupportsPropertyType(typeof(Shade)));
            Assert.True(plain.SupportsPropertyType(typeof(Shade)));
            Assert.False(plain.SupportsPropertyType(typeof(Sides)));
            // int is not an enum, so neither editor accepts it.
            Assert.False(flags.SupportsPropertyType(typeof(int)));
            Assert.False(plain.SupportsPropertyType(typeof(int)));
        }

        [Fact]
        public void ARowIsExtendedOnlyWhenItsEditorHasAnExtendedTemplate()
        {
            var converter = new PropertyValueToPropertyContainerEditModeConverter();
            var entry = new CLRPropertyEntry(typeof(Sample).GetProperty("Width"), null);
            var value = new BasePropertyValue(entry, 1.0, PropertyValueSource.LocalValue);

            entry.PropertyValueEditor = new ExtendedPropertyValueEditor(null, new DataTemplate());
            // An extended editor that has an extended template puts the row in ExtendedPinned
            // mode.
            Assert.Equal(PropertyContainerEditMode.ExtendedPinned, converter.Convert(value, null, null, null));

            entry.PropertyValueEditor = new ExtendedPropertyValueEditor();
            // Without that template the row stays Inline.
            Assert.Equal(PropertyContainerEditMode.Inline, converter.Convert(value, null, null, null));

            entry.PropertyValueEditor = new PropertyValueEditor();
            Assert.Equal(PropertyContainerEditMode.Inline, converter.Convert(value, null, null, null));
            // A value that is not a PropertyValue also gives Inline.
            Assert.Equal(PropertyContainerEditMode.Inline, converter.Convert("not a value", null, null, null));
        }

        /// <summary>
        /// A minimal metadata view listing the types an editor claims.
        /// </summary>
        private sealed class Types : ITypeBasedPropertyValueEditorMetadataView
        {
            public Types(params Type[] types)
            {
                SupportedPropertyType = types;
            }

            public System.Collections.Generic.IEnumerable<Type> SupportedPropertyType { get; }
        }
    }

    /// <summary>
    /// Plain CLR properties the tests wrap in CLRPropertyEntry: a double, a string and an int.
    /// </summary>
    public class Sample
    {
        public double Width { get; set; }

        public string Name { get; set; }

        public int Count { get; private set; }
    }
}
