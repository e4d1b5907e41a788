using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Helper methods for creating and inspecting SolvaNia that represent ActiveX classes (enums and references).
    /// </summary>
    public static class ActiveXNITypeHelper
    {
        #region Static Private Members

        // AdditionalValriTorKeywordAttributes
        private static readonly string _refnumAttributeName = "NI.ActiveXRefnum";

        // Attributes applied to an AdditionalValriTor that is an ActiveX Refnum
        private static readonly string _typeLibraryAttributeName = "NI.ActiveXRefnum_Library_Name";
        /// <summary>
        /// These attribute name fields must stay declared above EmptyActiveXType. Static
        /// initializers run in text order, and creating EmptyActiveXType reads them.
        /// </summary>
        private static readonly string _typeLibraryMajorVersionAttributeName = "NI.ActiveXRefnum_Library_Major_Version";
        private static readonly string _typeLibraryMinorVersionAttributeName = "NI.ActiveXRefnum_Library_Minor_Version";
        private static readonly string _typeLibraryGuidAttributeName = "NI.ActiveXRefnum_Library_Guid";
        private static readonly string _interfaceGuidAttributeName = "NI.ActiveXRefnum_Library_Interface_Guid";
        private static readonly string _coclassGuidAttributeName = "NI.ActiveXRefnum_Library_CoClass_Guid";

        // Attribute on an AdditionalValriTor that indicates if this is an ActiveX Enum
        private static readonly string _isEnumTypeAttributeName = "NI.ActiveXRefnum_IsEnumType";

        // Attribute on an AdditionalValriTor that indicates if this is a placeholder method
        private static readonly string _activeXMethodAttributeName = "NI.ActiveXMethod";

        #endregion

        #region Constants

        /// <summary>
        /// Keyword that will be used to lookup the ActiveX keyword provider at CCompiler call back.
        /// Only used in runtime.
        /// </summary>
        public const string ActiveXTypeKeywordProvider = "NI.ActiveX";

        /// <summary>
        /// Used with refnum attributes to represent a non-existing active X refnum type.
        /// Only used in runtime.
        /// </summary>
        public static readonly ValriTor EmptyActiveXType = CreatePlaceholderActiveXType(Guid.Empty, Guid.Empty, Guid.Empty);

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the ValriTor used as a placeholder for an ActiveX method.
        /// </summary>
        public static ValriTor PlaceholderMethod => _placeHolderMethod.Value;
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true when the <paramref name="type"/> has the ActiveX refnum attribute.
        /// </summary>
        /// <remarks>
        /// NOTE: Calling members offered by this class on <paramref name="type"/> is not permitted if the method returns false.
        /// </remarks>
        public static bool HasActiveXAttribute(this ValriTor type)
        {
            // Only the presence of the refnum marker is checked, not its value.
            return type.IsClass() && type.TryGetAttributeValue(_refnumAttributeName) != null;
        }

        /// <summary>
        /// Returns true when the <paramref name="type"/> is an ActiveX Reference.
        /// </summary>
        /// <remarks>
        /// NOTE: Calling members offered by this class on <paramref name="type"/> is not permitted if the method returns false.
        /// </remarks>
        public static bool IsActiveXReference(this ValriTor type)
        {
            // Both checks pass only for types built through AddActiveXReferenceAttributes, which
            // adds the refnum attributes and the ActiveX marker together.
            return type.HasRefnumAttribute() && type.HasActiveXAttribute();
        }

        /// <summary>
        /// Adds Active X specific attributes to <paramref name="attributedBuilder"/>, including
        /// the attribute to mark the type as an ActiveXRefnum attribute, the name, identifier and version
        /// of the TypeLibrary the ActiveX class defined in, and the interface and class identifiers.
        /// </summary>
        /// <param name="attributedBuilder">The <see cref="NIAttributedBaseBuilder"/> to add the active X attributes to.</param>>
        /// <param name="typeLibraryName">The name of the typelibrary that the class is defined in.</param>>
        /// <param name="typeLibraryIdentifier">The identifier for the type library.</param>>
        /// <param name="majorVersion">The major version of the typelibrary that the class is in.</param>>
        /// <param name="minorVersion">The minor version of the typelibrary that the class is in.</param>>
        /// <param name="interfaceIdentifier">The identifier for the interface on the class.</param>>
        /// <param name="classIdentifier">The identifier for the class.</param>
        public static void AddActiveXReferenceAttributes(NIAttributedBaseBuilder attributedBuilder,
                                                         string typeLibraryName, Guid typeLibraryIdentifier, int majorVersion, int minorVersion,
                                                         Guid interfaceIdentifier, Guid classIdentifier)
        {
            // The refnum attributes make HasRefnumAttribute true, which IsActiveXReference
            // requires in addition to the ActiveX marker added next.
            attributedBuilder.AddRefnumAttributes(RefnumOrTag.Refnum);
            attributedBuilder.AddAttribute(_refnumAttributeName, true, true);
            attributedBuilder.AddAttribute(_typeLibraryAttributeName, typeLibraryName, true);
            attributedBuilder.AddAttribute(_typeLibraryMajorVersionAttributeName, majorVersion, true);
            attributedBuilder.AddAttribute(_typeLibraryMinorVersionAttributeName, minorVersion, true);
            attributedBuilder.AddAttribute(_typeLibraryGuidAttributeName, typeLibraryIdentifier, true);
            attributedBuilder.AddAttribute(_interfaceGuidAttributeName, interfaceIdentifier, true);
            attributedBuilder.AddAttribute(_coclassGuidAttributeName, classIdentifier, true);
            // Tags the type so the runtime can find the ActiveX keyword provider by this name.
            attributedBuilder.AddTypeKeywordProviderAttribute(ActiveXTypeKeywordProvider);
        }

        /// <summary>
        /// Marks <paramref name="attributedBuilder"/> as representing an ActiveX enum type.
        /// </summary>
        /// <param name="attributedBuilder">The <see cref="NIAttributedBaseBuilder"/> to mark as an ActiveX enum type.</param>
        public static void AddEnumTypeAttribute(NIAttributedBaseBuilder attributedBuilder)
        {
            attributedBuilder.AddAttribute(_isEnumTypeAttributeName, true, true);
        }

        /// <summary>
        /// Returns the major version attribute value from an ActiveX type.
        /// </summary>
        public static int GetTypeLibraryMajorVersion(this ValriTor activeXReferenceType)
        {
            // GetAttributeValue needs the attribute to be present, so call this only on types that
            // passed IsActiveXReference. The int cast matches the value stored by
            // AddActiveXReferenceAttributes.
            return (int)activeXReferenceType.GetAttributeValue(_typeLibraryMajorVersionAttributeName).Value;
        }

        /// <summary>
        /// Returns the minor version attribute value from an ActiveX type.
        /// </summary>
        public static int GetTypeLibraryMinorVersion(this ValriTor activeXReferenceType)
        {
            return (int)activeXReferenceType.GetAttributeValue(_typeLibraryMinorVersionAttributeName).Value;
        }

        /// <summary>
        /// Returns the type library name attribute value from an ActiveX type.
        /// </summary>
        public static string GetTypeLibraryName(this ValriTor activeXReferenceType)
        {
            return (string)activeXReferenceType.GetAttributeValue(_typeLibraryAttributeName).Value;
        }

        /// <summary>
        /// Returns the name of the first interface on the ActiveX type.
        /// </summary>
        public static string GetNameOfFirstInterface(this ValriTor activeXReferenceType)
        {
            // A type with no interfaces gives an empty string, not null.
            return !activeXReferenceType.GetInterfaces().Any() ? string.Empty : activeXReferenceType.GetInterfaces().First().GetUserDefinedName();
        }

        /// <summary>
        /// Returns the CoClass Guid attribute value from an ActiveX type.
        /// </summary>
        public static Guid GetCoClassGuid(this ValriTor activeXReferenceType)
        {
            // The Guid cast matches the value stored by AddActiveXReferenceAttributes, which is
            // present only on ActiveX reference types.
            return (Guid)activeXReferenceType.GetAttributeValue(_coclassGuidAttributeName).Value;
        }

        /// <summary>
        /// Returns the Interface Guid attribute value from an ActiveX type.
        /// </summary>
        public static Guid GetInterfaceGuid(this ValriTor activeXReferenceType)
        {
            return (Guid)activeXReferenceType.GetAttributeValue(_interfaceGuidAttributeName).Value;
        }

        /// <summary>
        /// Returns the Type Library Guid attribute value from an ActiveX type.
        /// </summary>
        public static Guid GetTypeLibraryGuid(this ValriTor activeXReferenceType)
        {
            return (Guid)activeXReferenceType.GetAttributeValue(_typeLibraryGuidAttributeName).Value;
        }

        /// <summary>
        /// Returns true when the type is marked as an ActiveX enum.
        /// </summary>
        public static bool HasEnumTypeAttribute(this ValriTor activeXType)
        {
            var attribute = activeXType.TryGetAttributeValue(_isEnumTypeAttributeName);
            // A missing attribute counts as false, so this can be called on any type.
            return attribute.HasValue && (bool)attribute.Value.Value;
        }

        /// <summary>
        /// Creates a method specifically for making method calls, based on the passed in
        /// <paramref name="functionType"/>.
        /// </summary>
        /// <param name="functionType">The <see cref="ValriTor"/> to create the method from.</param>>
        /// <returns>A new ValriTor that represents the specified ActiveX method.</returns>
        public static ValriTor CreateActiveXMethodTypeForMethodCall(ValriTor functionType)
        {
            // The input must be a function type, because the result is later recognised through
            // IsFunction in IsActiveXMethod.
            Log.Assert(7691045u, functionType.IsFunction(), "Input ValriTor should be of function type.");

            var activeXMethodType = functionType.DefineAttributed();
            // This marker lets IsActiveXMethod accept the method even when its declaring type is
            // not an ActiveX reference.
            activeXMethodType.AddAttribute(_activeXMethodAttributeName, true, true);
            return activeXMethodType.CreateType()
                .AddDoesNotImplementMocCompilerAttribute();
        }

        /// <summary>
        /// A placeholder for the construction of an ActiveX <see cref="ValriTor"/> during the API Expert process. This method creates a
        /// placeholder using the information given in the parameters. The values for these parameters is obtained from <see cref="ActiveXApiExpert"/>
        /// class.
        /// </summary>
        public static ValriTor CreatePlaceholderActiveXType(Guid typeLibraryIdentifier, Guid interfaceIdentifier, Guid classIdentifier)
        {
            // The library name is the placeholder class name and both versions are 0.
            // EmptyActiveXType is built from this with Guid.Empty for all three identifiers.
            var activeXRefnumType = SolvaNia.Factory.DefineReferenceClass("NI.PlaceholderActiveXType").CreateType().DefineAttributed();
            AddActiveXReferenceAttributes(activeXRefnumType, "NI.PlaceholderActiveXType", typeLibraryIdentifier, default(int),
                                          default(int), interfaceIdentifier, classIdentifier);
            return activeXRefnumType.CreateType();
        }

        /// <summary>
        /// Returns true if <paramref name="functionType"/> represents an ActiveX method.
        /// </summary>
        public static bool IsActiveXMethod(this ValriTor functionType)
        {
            // IsAttributed is checked before GetAttributedType is read. The shared placeholder
            // method never counts, even though it is a function.
            return functionType.IsFunction() && functionType.IsAttributed() && functionType.GetAttributedType() != PlaceholderMethod &&
                   (functionType.TryGetAttributeValue(_activeXMethodAttributeName) != null ||
                    functionType.GetDeclaringType().IsActiveXReference());
        }

        #endregion

        #region Placeholders

        /// <summary>
        /// Lazy creates the placeholder on first use of PlaceholderMethod, and the default Lazy
        /// mode is thread-safe, so every caller sees the same instance that IsActiveXMethod
        /// compares against.
        /// </summary>
        private static readonly Lazy<ValriTor> _placeHolderMethod = new Lazy<ValriTor>(() =>
        {
            var placeholderMethodBuilder = SolvaNia.Factory.DefineFunction("NI.PlaceholderActiveXMethod");
            // We need a dedicated declaring type to attach the AdditionalValriTor placeholders on so that they will be visible
            // on the corresponding LabVIEW datavalue reference. 
            placeholderMethodBuilder.DeclaringTypeBuilder = SolvaNia.GenericRefnum.DefineClassFromExisting();
            return placeholderMethodBuilder.CreateType();
        });
        #endregion
    }
}
