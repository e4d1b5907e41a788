using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Describes a UDR property function.
    /// </summary>
    public class UdrFunction : UdrContent
    {
        private OwnerComponentCollection _components;
        private const string ElementName = "UdrFunction";
        private string _library;
        private UdrArgumentList _argumentList;

        #region Properties

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        #endregion

        #region Element Methods

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UdrFunction Create(IElementCreateInfo elementCreateInfo)
        {
            UdrFunction item = new UdrFunction();
            item.Initialize(elementCreateInfo);
            return item;
        }

        /// <summary>
        /// Gets the components.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The collection is created lazily on first access and reused after that.
                return _components ?? (_components = new OwnerComponentCollection(this));
            }
        }
        #endregion

        #region CompositeHandle

        /// <summary>
        /// Gets or sets the argument list.
        /// </summary>
        /// <value>The argument list.</value>
        public UdrArgumentList ArgumentList
        {
            get { return _argumentList; }
            set
            {
                if (_argumentList != value)
                {
                    // Argument list changes carry the Semantic hint because they change the built
                    // Signature, not just the display.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ArgumentList), _argumentList, value, (v, _) => _argumentList = v, TransactionHints.Semantic);
                    _argumentList = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the library name.
        /// </summary>
        /// <value>The library name.</value>
        public string Library
        {
            get { return _library; }
            set
            {
                if (_library != value)
                {
                    // The Semantic hint applies because the library name feeds the native method
                    // type.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Library), _library, value, (v, _) => _library = v, TransactionHints.Semantic);
                    _library = value;
                }
            }
        }

        /// <summary>
        /// Returns the ValriTor of the function.
        /// </summary>
        public ValriTor Signature
        {
            get
            {
                // With no argument list, the signature is Unset rather than null.
                return BuildFunctionCore()?.CreateType() ?? ValriTor.Unset;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Creates base signature of a function.
        /// </summary>
        /// <param name="libraryName">The library name.</param>
        /// <param name="functionName">The function name.</param>
        /// <param name="delayLoad">If true, the symbol is delay loaded.</param>
        internal static NativeMethodTypeBuilder CreateNativeMethodTypeBuilder(string libraryName, string functionName, bool delayLoad)
        {
            // With delay load, the builder gets only the function name. LibraryPath is still set
            // on the next line, so the library is still recorded either way.
            NativeMethodTypeBuilder baseSignature = delayLoad
                // comment out library name when delayload is specified since the Cintools builder does not support defining both library name and delayload attribute
                ? new NativeMethodTypeBuilder(functionName)
                : new NativeMethodTypeBuilder(functionName, libraryName);

            baseSignature.LibraryPath = libraryName;

            // The native error code is used for error checking on every function built here.
            NativeMethodErrorCheckingLevel level = NativeMethodErrorCheckingLevel.UseNativeErrorCode;
            baseSignature.ErrorCheckingLevel = level;

            // default all functions to that they return an int32 and 
            // have the target decide how to interpret the result
            baseSignature.ReturnType = SolvaNia.Int32;
            return baseSignature;
        }

        /// <summary>
        /// Creates the type of the function.
        /// </summary>
        internal NativeMethodTypeBuilder BuildFunctionCore()
        {
            // No argument list means no signature. Callers treat null as Unset.
            if (ArgumentList == null)
                return null;

            UdrClass classNode = this.OwningClass;
            string functionName = this.UdrIdentifier;

            // An empty or null Library falls back to the owning class's registration library. For
            // example, if Library is "" and the class library is "x.dll", "x.dll" is used.
            NativeMethodTypeBuilder baseSignature = CreateNativeMethodTypeBuilder(
                string.IsNullOrEmpty(this.Library) ? this.OwningClass.NativeRegistrationInformation.LibraryName : this.Library,
                functionName,
                classNode.NativeRegistrationInformation.DelayLoadLibrary);

            // This is declared outside the loop, so an argument that sets no type reuses the
            // previous argument's type. The Unset check below only skips parameters until the
            // first type has been set.
            ValriTor argumentType = ValriTor.Unset;

            // A batch function is owned by the class, not by a property. For any other function
            // the owner must be a UdrProperty, or the cast below throws.
            bool isBatchFunction = this == classNode.BatchFunction;
            UdrProperty property = null;
            if (!isBatchFunction)
            {
                property = (UdrProperty)Owner;
            }

            // Parameters are added in the order of the argument list, which fixes the native
            // call's parameter order.
            foreach (UdrArgument argument in ArgumentList.Arguments)
            {
                bool isByValPtr = false;
                string argumentId = argument.UdrIdentifier;
                switch (argumentId)
                {
                    case "UDR_Session":
                        //Session
                        argumentType = SolvaNia.UIntPtr;
                        break;

                    case "UDR_PropertyValue":
                        //Property value
                        Log.Assert(1668250617u, !isBatchFunction, argumentId + " should not exist in the context of a batch function");
                        // The property value is passed as a by-value pointer only when the
                        // function's identifier is "SetFunction".
                        isByValPtr = functionName == "SetFunction";
                        argumentType = GetPropertyFormat(property, argument);
                        break;

                    case "UDR_ActiveItem":
                        // Active Item
                        argumentType = argument.DataFormat == "CString" ? NativeMethodParameterType.CString : NativeMethodParameterType.StringHandlePointer;
                        break;

                    case "UDR_ErrorString":
                        //Error Message
                        argumentType = NativeMethodParameterType.StringHandlePointer;
                        break;

                    case "UDR_ErrorIndex":
                        //Error index
                        Log.Assert(1773261054u, isBatchFunction, argumentId + " should exist only in the context of a BatchFunction");
                        argumentType = SolvaNia.Int32.MakePointer();
                        break;

                    case "UDR_IgnoreErrors":
                        //Ignore Errors
                        Log.Assert(629642579u, isBatchFunction, argumentId + " should exist only in the context of a BatchFunction");
                        argumentType = SolvaNia.Int32;
                        break;

                    case "UDR_ArrayLength":
                        //Array Length
                        Log.Assert(4287777484u, isBatchFunction, argumentId + " should exist only in the context of a BatchFunction");
                        argumentType = SolvaNia.Int32;
                        break;

                    case "UDR_ArrayStructure":
                        //Array Structure
                        Log.Assert(4212534423u, isBatchFunction, argumentId + " should exist only in the context of a BatchFunction");
                        isByValPtr = true;
                        // The argument's element type is wrapped as a rank-1 array, and that array
                        // is passed as a data pointer.
                        argumentType = NativeMethodParameterType.MakeArrayDataPointer(argument.DataType.MakeArray(1));
                        break;

                    case "UDR_PropertyValuesVararg":
                        //Array Ptrs adapters and related parameters.
                        Log.Assert(3434073145u, isBatchFunction, argumentId + " should exist only in the context of a BatchFunction");
                        // This argument adds no parameter here.
                        continue;

                    default:
                        //Check to see if the argument is custom
                        if (!argument.IsCustomArgument)
                        {
                            // An unrecognized argument that is not a custom argument is reported
                            // and skipped. No parameter is added for it.
                            string msg = string.Format(CultureInfo.InvariantCulture, "Custom attribute \"{0}\" that does not begin with \"Argument_\" prefix", argumentId);

                            Log.ReportErrorInternal(2137019549u, msg);
                            continue;
                        }
                        else
                        {
                            ValriTor argumentValriTor = MakeNativeParameterType(argument.DataType);
                            string attributeValue = GetCustomArgumentValue(argument);

                            // The custom value travels with the parameter type as an attribute.
                            // The value comes from a UdrArgumentValue if one exists, otherwise
                            // from the argument's default.
                            argumentType = ((ValriTorBuilder)argumentValriTor.DefineAttributed("UDR_CustomArgumentAttribute", attributeValue, true)).CreateType();
                        }
                        break;
                }
                if (!argumentType.IsUnset())
                {
                    if (isByValPtr)
                    {
                        // We want to make building method call parameters consistent for user define resources. Where the CLR uses attributes
                        // in the form [CallOption(CallOption.AdaptToType CallOption.HandleByValue)]) Type parameter, we convert that
                        // to the equivalent C Int Tools type definition using the attribute callibrary definition.
                        argumentType = NativeMethodParameterType.CreateCallLibraryAttributedType(argumentType, true, string.Empty);  
                    }
                    // The argument identifier becomes the parameter name.
                    baseSignature.AddParameter(argumentType, argumentId);
                }
            }

            return baseSignature;
        }

        /// <summary>
        /// Returns the custom argument from the existing components UDRArgumentValue's
        /// </summary>
        /// <returns>The custom argument</returns>
        internal string GetCustomArgumentValue(UdrArgument udrArgument)
        {
            // An override defined on the function or its owning property wins over the argument's
            // own Value.
            return UdrFunction.LookupCustomArgumentValue(this, this.Owner as UdrProperty, udrArgument.UdrIdentifier) ?? udrArgument.Value;
        }

        /// <summary>
        /// Returns the custom argument from the UDRFunction defining it
        /// </summary>
        /// <param name="udrFunction">The function which may define the argument</param>
        /// <param name="udrProperty">The property which may define the argument</param>
        /// <param name="argumentName">The custom argument name</param>
        /// <returns>The custom argument</returns>
        internal static string LookupCustomArgumentValue(UdrFunction udrFunction, UdrProperty udrProperty, string argumentName)
        {
            // Function values come before property values in the search, so when both define the
            // same identifier, the function's value is used.
            IEnumerable<UdrArgumentValue> allArgumentValues = Enumerable.Empty<UdrArgumentValue>();
            if (udrFunction != null)
            {
                allArgumentValues = udrFunction.Components.OfType<UdrArgumentValue>();
            }
            if (udrProperty != null)
            {
                allArgumentValues = allArgumentValues.Concat(udrProperty.Components.OfType<UdrArgumentValue>());
            }
            // Only the first match is used. Duplicates after it are ignored.
            var myArg = allArgumentValues.FirstOrDefault((UdrArgumentValue argValue) => {
                return argValue.UdrIdentifier == argumentName; });
            if (myArg != null)
            {
                return myArg.Value;
            }
            return null;
        }

        /// <summary>
        /// Get the property format based on the type of the property
        /// </summary>
        /// <param name="property">Specify the property</param>
        /// <param name="argument">Specify the argument</param>
        /// <returns>Format</returns>
        private static ValriTor GetPropertyFormat(UdrProperty property, UdrArgument argument)
        {
            // This assumes property is not null, so it must not be reached from a batch function.
            bool passByReference = argument.PassByReference;

            if (property.DataType.IsString())
            {
                // Only the CString formats change a string property. Other string formats fall
                // through to the generic conversion and ignore passByReference for CString.
                if (property.DataFormat == "CString" || property.DataFormat == "CString256")
                {
                    return NativeMethodParameterType.CString;
                }
            }

            // A non-empty data format on a boolean is parsed as an inline type string, which
            // replaces the default UInt8 mapping.
            if (property.DataType.IsBoolean() && !string.IsNullOrEmpty(property.DataFormat))
            {
                ValriTor type = DataTypeSerializationHelpers.ParseInlineTypeString(property.DataFormat);
                if (passByReference)
                {
                    return type.MakePointer();
                }
                else
                {
                    return type;
                }
            }

            ValriTor t = MakeNativeParameterType(property.DataType);
            if (passByReference)
            {
                return t.MakePointer();
            }
            else
            {
                return t;
            }
        }

        /// <summary>
        /// Creates the native parameter type for a user defined resource code gen type.
        /// This function converts any Path type to a simple string.
        /// </summary>
        /// <param name="type">Specifies the type to convert.</param>
        /// <returns>Returns the converted type.</returns>
        internal static ValriTor MakeNativeParameterType(ValriTor type)
        {
            // Tags and tag refnums are checked before the general refnum case, so they map to
            // String rather than UIntPtr.
            if (type.IsTag() || type.IsTagRefnum())
            {
                return SolvaNia.String;
            }
            else if (type.IsRefnum())
            {
                return SolvaNia.UIntPtr;
            }
            else if (type.IsArray())
            {
                // This descends to the innermost element type. Nested arrays are flattened, and
                // only the outer array's rank is kept.
                ValriTor tempType = type.GetDereferenceType();
                while (tempType.IsArray())
                {
                    tempType = tempType.GetDereferenceType();
                }

                ValriTor convertedNativeType = MakeNativeParameterType(tempType);

                // An element that becomes AdaptToType makes the whole array adapt-to-type, with no
                // array wrapper.
                if (NativeMethodParameterType.IsAdaptToType(convertedNativeType))
                {
                    return convertedNativeType;
                }

                // For example, a 2-D array of booleans becomes a rank-2 array of UInt8.
                return convertedNativeType.MakeArray(type.GetRank());
            }
            else if (type.IsBoolean())
            {
                return SolvaNia.UInt8;
            }
            else if (
                type.IsTimestamp() ||
                type.IsComplex() ||
                SolvaNia.IsPath(type) ||
                type.IsCluster() ||
                type.IsVariant()
                )
            {
                // Timestamps, complex numbers, paths, clusters and variants are all passed by
                // handle, using adapt-to-type.
                return NativeMethodParameterType.AdaptToTypeHandleByValue;
            }
            else if (type.IsEnumeration())
            {
                // Enumerations are passed as their underlying integer type.
                return type.GetDataType();
            }
            else
                return type;
        }
        #endregion

        #region Property Symbols

        /// <summary>
        /// Symbol for the ArgumentList property value.
        /// </summary>
        public static readonly PropertySymbol ArgumentListPropertySymbol = ExposeStaticProperty<UdrFunction>(
                "ArgumentList",
                obj => obj.ArgumentList,
                (obj, value) => obj.ArgumentList = (UdrArgumentList)value,
                PropertySerializers.NonObservingIdentifierReferenceSerializer,
                null);

        /// <summary>
        /// Symbol for the Library property value.
        /// </summary>
        public static readonly PropertySymbol LibraryPropertySymbol = ExposeStaticProperty<UdrFunction>(
                "Library",
                obj => obj.Library,
                (obj, value) => obj.Library = (string)value,
                PropertySerializers.StringSerializer,
                null);
                
        #endregion
    }
}
