/*
 * Composes a custom type serialization manager with the ActiveX type serializer through MEF and
 * checks the strings it writes and parses for ActiveX types. A refnum made from three fixed GUIDs
 * is written as the ":COM:" prefix and the library, coclass and interface GUIDs in "N" form. The
 * ActiveX variant round-trips through its string, and Int32 gets an empty string. A second test
 * checks the keywords the ActiveX keyword provider returns for a refnum, and that it returns null
 * for a non-ActiveX type.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.NativeTarget.VI.Tests
{
    /// <summary>
    /// ActiveX types in a saved file: the custom type serialization manager finds the ActiveX serializer by its "COM"
    /// prefix (as the composition joins them); the keywords of an ActiveX refnum (its type names the provider).
    /// </summary>
    public class ActiveXTypePersistenceTests
    {
        /// <summary>
        /// Fixed GUIDs let the expected id be built from them. The id orders them library, coclass,
        /// interface, while CreatePlaceholderActiveXType takes them as library, interface, coclass.
        /// </summary>
        private static readonly Guid Library = new Guid("11111111-2222-3333-4444-555555555555");
        private static readonly Guid Interface = new Guid("aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee");
        private static readonly Guid CoClass = new Guid("01234567-89ab-cdef-0123-456789abcdef");

        private static CustomTypeSerializationManager Manager()
        {
            // The catalog holds only the manager and the ActiveX serializer, so that serializer is
            // the only one this container can supply.
            var container = new CompositionContainer(new TypeCatalog(typeof(CustomTypeSerializationManager), typeof(ActiveXTypeSerializer)));
            // Supplies an ICompositionHost export, null here, for any part in the catalog that
            // imports one.
            container.ComposeExportedValue<ICompositionHost>(null);
            return container.GetExportedValue<CustomTypeSerializationManager>();
        }

        [Fact]
        public void ActiveXTypesAreWrittenUnderTheComPrefixAndTheVariantReadsBack()
        {
            var manager = Manager();
            var refnum = ActiveXNITypeHelper.CreatePlaceholderActiveXType(Library, Interface, CoClass);

            // The id keeps the library, coclass and interface, in that order.
            Assert.Equal(":COM:" + Library.ToString("N") + "," + CoClass.ToString("N") + "," + Interface.ToString("N"),
                manager.GenerateCustomTypeString(refnum));
            // The variant is a fixed type, so its string carries a type name after the prefix
            // instead of GUIDs, and parsing that string gives back the same type object.
            var variant = manager.GenerateCustomTypeString(NativeTargetTypes.ActiveXVariant);
            Assert.Equal(":COM:NI.NativeTarget.ActiveX.Variant", variant);
            Assert.Equal(NativeTargetTypes.ActiveXVariant, manager.ParseCustomTypeString(variant));
            Assert.Equal(string.Empty, manager.GenerateCustomTypeString(PFTypes.Int32));
        }

        [Fact]
        public void AnActiveXRefnumHasTheActiveXKeywordAndItsLibrary()
        {
            var refnum = ActiveXNITypeHelper.CreatePlaceholderActiveXType(Library, Interface, CoClass);
            // The keywords are compared through ToString, in order: the ActiveX keyword, the
            // library GUID in default form, then the refnum type's name.
            var keywords = new ActiveXTypeKeywordProvider().GetKeywords(refnum);
            Assert.Equal(new[] { "ActiveX", Library.ToString(), "NI.PlaceholderActiveXType" }, System.Linq.Enumerable.Select(keywords, k => k.ToString()));
            // A type the provider does not handle yields null, not an empty sequence.
            Assert.Null(new ActiveXTypeKeywordProvider().GetKeywords(PFTypes.Int32));
        }
    }
}
