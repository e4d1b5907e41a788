using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Class with functions for generating C code files from shared library entry points
    /// </summary>
    internal class SharedLibraryCFileGenerator
    {
        /// <summary>
        /// Strings for all the reserved keywords in the C programming language.
        /// </summary>
        private static readonly string[] _reservedCKeywords = { "auto", "break", "case", "char", "const", "continue", "default", "do", 
                                                              "double", "else", "enum", "extern", "float", "for", "goto", "if", "int", "long", "register",
                                                              "return", "short", "signed", "sizeof", "static", "struct", "switch", "typedef", "union",
                                                              "unsigned", "void", "volatile", "while" };

        /// <summary>
        /// Struct to hold the generated strings for a typedef
        /// </summary>
        internal struct Typedef
        {
            /// <summary>
            /// The typedef label with an Hdl suffix, e.g. TD9Hdl
            /// </summary>
            public string HandleLabel;

            /// <summary>
            /// The normal label for this typedef, e.g. TD9
            /// </summary>
            public string Label;

            /// <summary>
            /// Full typedef declaration e.g. typedef struct {...} TD9
            /// </summary>
            public string Declaration;

            /// <summary>
            /// (Optional) a short comment which can be included on the line immediately above this typedef in code
            /// </summary>
            public string Comment;

            /// <summary>
            /// Constructor for a typedef struct
            /// </summary>
            /// <param name="label">Typedef name e.g. TD9</param>
            /// <param name="handleLabel">Typedef name with Hdl suffix e.g. TD9Hdl</param>
            /// <param name="declaration">Typedef declaration</param>
            /// <param name="comment">An optional comment</param>
            public Typedef(string label, string handleLabel, string declaration, string comment = null)
            {
                Label = label;
                HandleLabel = handleLabel;
                Declaration = declaration;
                Comment = comment;
            }
        }

        internal class ValriTorWithoutModifiersComparer : IEqualityComparer<ValriTor>
        {
            public bool Equals(ValriTor t1, ValriTor t2)
            {
                return t1.EqualsWithoutModifiers(t2);
            }

            public int GetHashCode(ValriTor n)
            {
                // The hash is taken on the type without modifiers so that it agrees with Equals.
                // Otherwise equal keys could land in different buckets.
                return n.GetTypeWithoutModifier().GetHashCode();
            }
        }

        private const string Indent = "    ";

        // Keep track of the typedefs that need to be placed at the front of the file
        // (custom types and arrays).  This needs to be a dictionary to ensure that we only generate
        // one typedef per unique type/dimension combination.
        private Dictionary<ValriTor, Typedef> _typedefs = new Dictionary<ValriTor, Typedef>(new ValriTorWithoutModifiersComparer());

        // When generating typedefs, use this global index number on each new typedef
        private int _globalTDIndex;

        // MakeCPrototype can generate prototype code for either calling conventions with or without
        // custom type support. When generating code for a calling conventionwithout custom
        // type support, we want an exception thrown, as we can't silently replace a custom
        // type with the correct C data type to pass by value.
        private enum MakeCPrototypeOption
        {
            MakePlaceholdersForInvalidTypedefs,
            ThrowOnInvalidTypedefs
        }

        private SharedLibraryCFileGenerator()
        {
        }

        /// <summary>
        /// If the given proposed name collides with a typedef name in _typedefs or the function argument names
        /// provided by the user this method will iterate through the adjust proposed name until
        /// it no longer collides.
        /// </summary>
        private string GetUniqueNameIfNecessary(string proposedName, Predicate<string> collisionPredicate)
        {
            string proposedNameReturn = proposedName;
            // The predicate is re-evaluated on every attempt, so it must not change state. The
            // loop ends only when the predicate returns false.
            var nameCollided = collisionPredicate(proposedNameReturn);
            int tryCount = 0;

            // If there's a collision, keep iterating until we find a unique name (e.g. 1, 2, 3...)
            while (nameCollided)
            {
                // The suffix is added to the original name, not to the last attempt. An example:
                // with "data" and "data1" taken, the attempts are data1, then data2.
                proposedNameReturn = proposedName + ++tryCount;
                nameCollided = collisionPredicate(proposedNameReturn);
            }

            return proposedNameReturn;
        }
                
        /// <summary>
        /// Replace all invalid characters with _ and prepend var_ if LabVIEW controls name is a 
        /// keyword in C.
        /// </summary>
        /// <param name="s">LabVIEW controls name to sanitize.</param>
        /// <param name="lower">Whether or not to lower case the first character of the control name.</param>
        private static string SanitizeNameForC(string s, bool lower = false)
        {
            var outString = new StringBuilder();

            // Characters that are not letters, digits or underscore are dropped, not replaced. An
            // example: "My Value!" becomes "MyValue".
            s.ForEach((x, i) => outString.Append((char.IsLetterOrDigit(x) || x == '_') ? char.ToString(x) : string.Empty));

            // Lowercase the first letter
            outString[0] = lower ? PlatformSupport.PlatformToLower(outString[0]) : outString[0];
            string returnString = outString.ToString();

            // Prepend var_ to all control names which are a keyword in C.
            if (_reservedCKeywords.Contains(returnString))
            {
                returnString = @"var_" + returnString;
            }

            // Return the sanitized name.
            return returnString;
        }

        /// <summary>
        /// Appends the given text only if the given condition is true
        /// </summary>
        private static void OptionallyAppend(StringBuilder builder, bool condition, string text)
        {
            if (condition)
            {
                builder.Append(text);
            }
        }

        private void RegisterArrayHandleTypedef(ValriTor generalType, string userGivenTypedefName = null)
        {
            StringBuilder typedefStruct = new StringBuilder();

            ValriTor elementType = generalType.GetElementType();
            int rank = generalType.GetRank();
            string typedefLabelName;

            // If we're given a user defined name, we sanitize and validate it. Otherwise, use the global index
            // to give the typedef a unique TD*Index* name.
            if (userGivenTypedefName == null)
            {
                typedefLabelName = "TD" + _globalTDIndex;
                _globalTDIndex++;
            }
            else
            {
                typedefLabelName = SanitizeNameForC(userGivenTypedefName);
                // A user-supplied name gets a numeric suffix when another typedef already has that
                // label. Unnamed TD labels are not included in this check.
                typedefLabelName = GetUniqueNameIfNecessary(typedefLabelName,
                        (name) =>
                        {
                            // Only typedef labels are checked here, not the field names inside
                            // them.
                            return _typedefs.Any(entry => entry.Value.Label == name);
                        }
                );
            }

            // The singular name is used for one-dimensional arrays and the plural for
            // multi-dimensional ones. The array length written into the declaration is always the
            // rank.
            var dimSizesName = (rank > 1) ? "dimSizes" : "dimSize";

            typedefStruct.Append("typedef struct {").AppendLine();
            typedefStruct.Append(Indent);
            typedefStruct.Append(MakeBasicTypeSpecifier(dimSizesName, SolvaNia.Int32));
            typedefStruct.Append("[").Append(rank).Append("];").AppendLine();
            typedefStruct.Append(Indent);
            typedefStruct.Append(MakeBasicTypeSpecifier("elt", elementType));
            // elt is declared with one element. The actual element count is given by the dimension
            // sizes, so C code indexes past elt[0] into memory that the caller allocates.
            typedefStruct.Append("[1];").AppendLine();
            typedefStruct.Append("    } ").Append(typedefLabelName).Append(";").AppendLine();
            typedefStruct.Append("typedef ").Append(typedefLabelName).Append(" **").Append(typedefLabelName).Append("Hdl;").AppendLine();
            // Add throws on a duplicate key, so callers must check ContainsKey before calling
            // this. An example of the declaration for a rank-2 array of int32 named TD3: a struct
            // with int32_t dimSizes[2] and int32_t elt[1], named TD3, followed by TD3 **TD3Hdl.
            _typedefs.Add(generalType, new Typedef(typedefLabelName, typedefLabelName + "Hdl", typedefStruct.ToString(), userGivenTypedefName));
        }

        private bool HasFieldsVisibleToC(ValriTor type)
        {
            return type.IsComposite() && !type.HasRefnumAttribute();
        }

        private void RegisterCustomTypedef(ValriTor type, string userGivenTypedefName = null)
        {
            StringBuilder typedefStruct = new StringBuilder();
            string typedefLabelName;

            // If we're given a user defined name, we sanitize and validate it. Otherwise, use the global index
            // to give the typedef a unique TD*Index* name.
            if (userGivenTypedefName == null)
            {
                typedefLabelName = "TD" + _globalTDIndex;
                _globalTDIndex++;
            }
            else
            {
                typedefLabelName = SanitizeNameForC(userGivenTypedefName);
                typedefLabelName = GetUniqueNameIfNecessary(typedefLabelName, (name) =>
                    {
                        return _typedefs.Any(entry => entry.Value.Label == name);
                    }
                );
            }

            typedefStruct.Append("typedef struct {").AppendLine();

            // Iterate through the fields and recursively add nested structs
            int elementCount = 1;
            List<string> fieldNames = new List<string>();
            foreach (ValriTor member in type.GetMembers())
            {
                ValriTor memberDataType = member.IsField() ? member.GetDataType() : member;
                // Unnamed members, such as cluster elements without field names, are named elt1,
                // elt2 and so on by their position. Named fields are lower-cased at the first
                // letter.
                string memberName = member.IsField() ? SanitizeNameForC(member.GetUserDefinedName(), true) : "elt" + elementCount;
                // Field names only need to be unique within this one struct. The new name is added
                // to the list straight after, so later fields also avoid it.
                memberName = GetUniqueNameIfNecessary(memberName, fieldNames.Contains);
                fieldNames.Add(memberName);

                if (HasFieldsVisibleToC(memberDataType))
                {
                    if (!_typedefs.ContainsKey(memberDataType))
                    {
                        // The recursive call must finish before the lookup below, because it adds
                        // the nested type to _typedefs. The nested typedef therefore gets an
                        // earlier entry, and a lower TD number when it is unnamed, than the struct
                        // that contains it.
                        RegisterCustomTypedef(memberDataType);
                    }

                    Typedef typedefToUseForField;
                    _typedefs.TryGetValue(memberDataType, out typedefToUseForField);
                    // Nested structs are embedded by value through their plain label, never
                    // through a handle.
                    typedefStruct.Append(Indent).Append(typedefToUseForField.Label).Append(" ").Append(memberName).Append(";").AppendLine();
                }
                else
                {
                    // Passing true means an array or composite field is embedded by its Hdl
                    // type, not by its plain typedef label.
                    typedefStruct.Append(Indent).Append(MakeBasicTypeSpecifier(memberName, memberDataType, true)).Append(";").AppendLine();
                }

                elementCount++;
            }

            typedefStruct.Append("    } ").Append(typedefLabelName).Append(";").AppendLine();
            typedefStruct.Append("typedef ").Append(typedefLabelName).Append(" **").Append(typedefLabelName).Append("Hdl;").AppendLine();
            // Add throws if the type is already present, so every caller checks ContainsKey first.
            // Types that differ only by modifiers count as the same key.
            _typedefs.Add(type, new Typedef(typedefLabelName, typedefLabelName + "Hdl", typedefStruct.ToString(), userGivenTypedefName));
        }

        /// <summary>
        /// Output the MakeBasicTypeSpecifier for a basic data type or (potentially nested) custom type.
        /// </summary>
        private string MakeBasicTypeSpecifier(string parameterName, ValriTor type, bool useTypedefHandles = false,
            string typedefName = null)
        {
            StringBuilder typeSpecifier = new StringBuilder();
            // For a pointer type, the pointed-to type decides the C type, and a single star is put
            // in front of the name.
            var typeToTest = type.IsPointer() ? type.GetDereferenceType() : type;
            Typedef typedefForType;

            string starText = type.IsPointer() ? "*" : string.Empty;

            // Output the MakeBasicTypeSpecifier for a composite type or pointer to one.
            if (typeToTest.IsComposite())
            {
                if (typeToTest.IsWaveform())
                {
                    typeSpecifier.Append("HWAVEFORM ").Append(parameterName);
                }
                else if (typeToTest.IsUIntPointer())
                {
                    typeSpecifier.Append("uintptr_t ").Append(parameterName);
                }
                // Can't handle complex refnums and other weird cases
                else if (typeToTest.HasRefnumAttribute())
                {
                    typeSpecifier.Append("void *").Append(parameterName);
                }
                else 
                {
                    if (!_typedefs.ContainsKey(typeToTest))
                    {
                        RegisterCustomTypedef(typeToTest, typedefName);
                    }

                    _typedefs.TryGetValue(typeToTest, out typedefForType);
                    // Handles are used only when the caller asks for them. The star for a pointer
                    // is added either way, so a pointer to a handle becomes TDnHdl *name.
                    typeSpecifier.Append(useTypedefHandles ? typedefForType.HandleLabel : typedefForType.Label)
                        .Append(" ").Append(starText).Append(parameterName);
                }
            }
            else if (typeToTest.IsArray())
            {
                if (typeToTest.GetElementType().IsWaveform())
                {
                    typeSpecifier.Append("HWAVES ").Append(parameterName);
                }
                else
                {
                    if (!_typedefs.ContainsKey(typeToTest))
                    {
                        RegisterArrayHandleTypedef(typeToTest, typedefName);
                    }

                    _typedefs.TryGetValue(typeToTest, out typedefForType);
                    typeSpecifier.Append(useTypedefHandles ? typedefForType.HandleLabel : typedefForType.Label)
                        .Append(" ").Append(starText).Append(parameterName);
                }
            }
            else
            {
                // Collections are mapped by their element type, and enumerations by their
                // underlying numeric type.
                ValriTor underlyingTypeToTest = typeToTest.IsCollection() ? typeToTest.GetElementType() : typeToTest;
                underlyingTypeToTest = underlyingTypeToTest.IsEnumeration()
                    ? underlyingTypeToTest.GetDataType()
                    : underlyingTypeToTest;

                // Output the MakeBasicTypeSpecifier for a numeric type or pointer to one.
                if (underlyingTypeToTest.IsNumeric())
                {
                    // At most one of these checks matches a given numeric type. If none matches,
                    // the result is just the name with no type before it.
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsUInt8(), "uint8_t");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsUInt16(), "uint16_t");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsUInt32(), "uint32_t");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsUInt64(), "uint64_t");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsInt8(), "int8_t");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsInt16(), "int16_t");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsInt32(), "int32_t");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsInt64(), "int64_t");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsSingle(), "float");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsDouble(), "double");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsComplexSingle(), "cmplx64");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsComplexDouble(), "cmplx128");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsComplexExtended(), "cmplxExt");
                    OptionallyAppend(typeSpecifier, underlyingTypeToTest.IsUIntPointer(), "uintptr_t");

                    // The space is always added, so a call with an empty name, such as a return
                    // type, ends in a trailing space.
                    typeSpecifier.Append(" ").Append(starText).Append(parameterName);
                }
                else if (underlyingTypeToTest.IsBoolean())
                {
                    typeSpecifier.Append("LVBoolean ").Append(parameterName);
                }
                else if (underlyingTypeToTest.IsString())
                {
                    typeSpecifier.Append("LStrHandle ").Append(parameterName);
                }
                else if (underlyingTypeToTest.IsWaveform())
                {
                    typeSpecifier.Append("HWAVEFORM ").Append(parameterName);
                }
            }

            return typeSpecifier.ToString();
        }
        
        private string MakeBooleanCategoryTypeSpecifier(string parameterName, ValriTor type)
        {
            StringBuilder typeSpecifier = new StringBuilder();
            var typeToTest = type.IsPointer() ? type.GetDereferenceType() : type;

            string starText = type.IsPointer() ? "*" : string.Empty;

            // Output the MakeBasicTypeSpecifier for a numeric type or pointer to one.
            OptionallyAppend(typeSpecifier, typeToTest.IsUInt8(), "LVBoolean");
            OptionallyAppend(typeSpecifier, typeToTest.IsUInt16(), "LVBooleanU16");
            OptionallyAppend(typeSpecifier, typeToTest.IsUInt32(), "uint32_t");
            typeSpecifier.Append(" ").Append(starText).Append(parameterName);

            return typeSpecifier.ToString();
        }

        private string MakeArrayCategoryTypeSpecifier(string parameterName, ValriTor type)
        {
            StringBuilder typeSpecifier = new StringBuilder();

            // For array data pointers, a C array of the element type is written, such as double
            // name[], instead of the handle typedef.
            if (NativeMethodParameterType.IsArrayDataPointer(type))
            {
                // Use the LV array's element type 
                ValriTor elementXType = type.GetAttributedType().GetGenericParameters().FirstOrDefault();

                typeSpecifier.Append(MakeBasicTypeSpecifier(parameterName, elementXType.GetElementType()));
                typeSpecifier.Append("[]");
            }
            else
            {
                // Arrays passed any other way are written with the Hdl typedef, for example TD2Hdl
                // name.
                typeSpecifier.Append(MakeBasicTypeSpecifier(parameterName, type, true));
            }

            return typeSpecifier.ToString();
        }

        private string MakeStringCategoryTypeSpecifier(string parameterName, ValriTor type)
        {
            if (type.EqualsWithoutModifiers(NativeMethodParameterType.StringHandlePointer))
            {
                return "LStrHandle *" + parameterName;
            }
            else if (type.EqualsWithoutModifiers(NativeMethodParameterType.CString))
            {
                return "char " + parameterName + "[]";
            }
            else if (type.EqualsWithoutModifiers(NativeMethodParameterType.PascalString))
            {
                return "PStr " + parameterName;
            }
            else if (type.EqualsWithoutModifiers(NativeMethodParameterType.StringHandle))
            {
                return "LStrHandle " + parameterName;
            }
            else
            {
                return " " + parameterName;
            }
        }

        private string MakePathCategoryTypeSpecifier(string parameterName, ValriTor type)
        {
            if (type.EqualsWithoutModifiers(NativeMethodParameterType.CString))
            {
                return "char " + parameterName + "[]";
            }

            if (type.EqualsWithoutModifiers(NativeMethodParameterType.AdaptToTypeHandleByValue))
            {
                return "Path " + parameterName;
            }

            if (type.EqualsWithoutModifiers(NativeMethodParameterType.AdaptToTypePointerToHandle))
            {
                return "Path *" + parameterName;
            }

            // default fall-back
            return " " + parameterName;
        }

        private string MakeAdaptToTypeCategoryTypeSpecifier(string parameterName, ValriTor dataType, ValriTor typedefType)
        {
            if (NativeMethodParameterType.IsArrayDataPointer(dataType))
            {
                return "void " + parameterName + "[]";
            }

            ValriTor underlyingType = typedefType.GetUnderlyingType();

            // A void underlying type means the type definition could not be resolved.
            // MakeCPrototype catches this exception to emit a placeholder when placeholders are
            // allowed.
            if (underlyingType.IsVoid())
            {
                throw new InvalidOperationException(
                    "Tried to generate a C typedef for an invalid type definition");
            }

            // If the parameter would be represented by a pointer type (e.g. AdaptToType*/ByReference), set this flag.
            // Otherwise assume it's passed by value and use that.
            bool isPointer = dataType.IsPointer();
            string typedefName = typedefType.GetTypedefName();
            // The type definition's file extension is removed so that the typedef label comes from
            // the base name.
            typedefName = typedefName.Replace(".gtype", string.Empty);

            // If we can access the members of this type (e.g. not a refnum), emit the pointer version
            // of its representation as a custom typedef.
            if (HasFieldsVisibleToC(underlyingType))
            {
                if (!_typedefs.ContainsKey(underlyingType))
                {
                    RegisterCustomTypedef(underlyingType, typedefName);
                }

                Typedef typedefToUseForParameter;
                _typedefs.TryGetValue(underlyingType, out typedefToUseForParameter);
                // A struct with visible fields is always passed as a pointer to its plain label,
                // whether or not the data type is a pointer.
                return typedefToUseForParameter.Label + " *" + parameterName;
            }

            // Types without visible fields keep the parameter's pointer-ness, so a by-reference
            // value gets a star.
            ValriTor underlyingCType = isPointer ? underlyingType.MakePointer() : underlyingType;

            return MakeBasicTypeSpecifier(parameterName, underlyingCType, true, typedefName);
        }

        private string MakeUserDefinedRefnumCategoryTypeSpecifier(string parameterName, RefnumBase parameterType, ValriTor type)
        {
            switch (parameterType.PassingMode)
            {
                case ParameterRefnumPassingMode.RefnumObject:
                    return "void *" + parameterName;
                case ParameterRefnumPassingMode.Name:
                    return MakeStringCategoryTypeSpecifier(parameterName, type);

                case ParameterRefnumPassingMode.Session:
                    return MakeBasicTypeSpecifier(parameterName, type);

                default:
                    // Any passing mode not listed here is rejected, so adding a mode requires
                    // adding a case here.
                    throw new InvalidEnumArgumentException("paramType", (int)parameterType.PassingMode, typeof(ParameterRefnumPassingMode));
            }
        }
                
        private string MakeReturnParameterTypeSpecifier(SharedLibraryParameter parameter)
        {
            var parameterType = new StringBuilder();

            switch (parameter.ParameterDataType.Category)
            {
                case ParameterDataTypeCategory.Void:
                    parameterType.Append("void ");
                    break;
                case ParameterDataTypeCategory.Numeric:
                    parameterType.Append(MakeBasicTypeSpecifier(string.Empty, parameter.DataType));
                    break;
                case ParameterDataTypeCategory.Boolean:
                    parameterType.Append(MakeBooleanCategoryTypeSpecifier(string.Empty, parameter.DataType));
                    break;
                case ParameterDataTypeCategory.String:
                    // The type's user-defined name is used as the return type text.
                    parameterType.Append(parameter.DataType.GetUserDefinedName()).Append(" ");
                    break;
                default:
                    throw new InvalidEnumArgumentException("parameter", (int)parameter.ParameterDataType.Category, typeof(ParameterDataTypeCategory));
            }

            return parameterType.ToString();
        }

        private string MakeInputParameterTypeSpecifier(SharedLibraryParameter parameter, bool includeName)
        {
            var parameterType = new StringBuilder();

            // Leaving the name out gives only the type text, for uses that list types alone.
            string parameterName = includeName ? parameter.Name : string.Empty;

            switch (parameter.ParameterDataType.Category)
            {
                case ParameterDataTypeCategory.Numeric:
                case ParameterDataTypeCategory.Waveform:
                case ParameterDataTypeCategory.DigitalWaveform:
                    parameterType.Append(MakeBasicTypeSpecifier(parameterName, parameter.DataType));
                    break;
                case ParameterDataTypeCategory.Boolean:
                    parameterType.Append(MakeBooleanCategoryTypeSpecifier(parameterName, parameter.DataType));
                    break;
                case ParameterDataTypeCategory.Array:
                    parameterType.Append(MakeArrayCategoryTypeSpecifier(parameterName, parameter.DataType));
                    break;
                case ParameterDataTypeCategory.String:
                    parameterType.Append(MakeStringCategoryTypeSpecifier(parameterName, parameter.DataType));
                    break;
                case ParameterDataTypeCategory.Path:
                    parameterType.Append(MakePathCategoryTypeSpecifier(parameterName, parameter.DataType));
                    break;
                case ParameterDataTypeCategory.AdaptToType:
                    parameterType.Append(MakeAdaptToTypeCategoryTypeSpecifier(parameterName, parameter.DataType, parameter.ParameterDataType.DiagramParameterType()));
                    break;
                case ParameterDataTypeCategory.UserDefinedRefnum:
                    // The cast assumes that the UserDefinedRefnum category is always represented
                    // by a RefnumBase.
                    parameterType.Append(MakeUserDefinedRefnumCategoryTypeSpecifier(parameterName, 
                        (RefnumBase)parameter.ParameterDataType, parameter.DataType ));
                    break;
                case ParameterDataTypeCategory.InstanceDataPointer:
                    parameterType.Append("void *").Append(parameterName);
                    break;
                default:
                    throw new InvalidEnumArgumentException("parameter",
                        (int)parameter.ParameterDataType.Category, typeof(ParameterDataTypeCategory));
            }

            return parameterType.ToString();
        }

        /// <summary>
        /// Returns the C function prototype generated from the given entry point
        /// </summary>
        /// <param name="entryPoint">Entry point signature to use for the generated function prototype</param>
        /// <param name="handleInvalidTypedefOption">If the signature contains a custom type which can't be represented in C,
        /// specifying MakePlaceholdersForInvalidTypedefs results in placeholder text being added to the generated prototype. Otherwise an exception
        /// is thrown.</param>
        private string MakeCPrototype(SharedLibraryEntryPoint entryPoint, MakeCPrototypeOption handleInvalidTypedefOption)
        {
            StringBuilder prototypeBuilder = new StringBuilder();

            // The return type is written before the symbol. If there is no return parameter,
            // nothing is written in front of the function name.
            foreach (var parameter in entryPoint.Parameters.Where(x => x.IsReturnParameter))
            {
                prototypeBuilder.Append(MakeReturnParameterTypeSpecifier(parameter));
            }

            prototypeBuilder.Append(entryPoint.Symbol).Append("(");

            {
                // Starting at 1 rather than 0 keeps the first parameter on the same line as the
                // function name.
                var parameterCount = 1;
                foreach (var parameter in entryPoint.Parameters.Where(x => !x.IsReturnParameter))
                {
                    // A value of 0 marks the parameter that starts a new line. The first parameter
                    // never wraps because the counter starts at 1.
                    if (parameterCount == 0) // wrap long parameter lists onto a new line
                    {
                        prototypeBuilder.AppendLine().Append(Indent);
                    }

                    // const is written before the type, including before any placeholder written
                    // in the catch below.
                    if (parameter.ParameterDataType.Constant)
                    {
                        prototypeBuilder.Append("const ");
                    }

                    try
                    {
                        prototypeBuilder.Append(MakeInputParameterTypeSpecifier(parameter, true));
                    }
                    catch (InvalidOperationException) when
                        (handleInvalidTypedefOption == MakeCPrototypeOption.MakePlaceholdersForInvalidTypedefs && parameter.ParameterDataType is CustomType )
                    {
                        // The placeholder is the sanitized type definition name, or
                        // UnknownCustomType, passed as a pointer.
                        prototypeBuilder.Append(GenerateCTypeSpecifierForCustomType(parameter)).Append(" *").Append(parameter.Name);
                    }

                    prototypeBuilder.Append(", ");
                    // The counter cycles 1 through 6, then 0, so parameterCount is 0 on the
                    // seventh parameter and on every seventh after it. The check above then starts
                    // a new indented line. The first line holds six parameters because counting
                    // begins at 1.
                    parameterCount = (parameterCount == 6) ? 0 : parameterCount + 1;
                }
            }

            //Drop trailing argument separater if there is one, then add ending parenthesis
            prototypeBuilder.Length -= (entryPoint.Parameters.HasMoreThan(1)
                                            ? 2
                                            : 0);
            prototypeBuilder.Append(")");

            return prototypeBuilder.ToString();
        }

        /// <summary>
        /// Returns formatted contents of the .c source file generated from the given set of entry points
        /// </summary>
        /// <param name="entryPoints">Entry points to use for function prototypes</param>
        private string GenerateCFileCore(IEnumerable<SharedLibraryEntryPoint> entryPoints)
        {
            // Unnamed typedefs are numbered from 1, so the first one is TD1. Each call to
            // GenerateCFile uses a new instance, so numbering never carries over between files.
            _globalTDIndex = 1;
            StringBuilder fileContents = new StringBuilder();

            fileContents.Append(@"/* Call Library source file */").AppendLine().AppendLine();
            fileContents.Append(@"#include ""extcode.h""")
                .AppendLine().AppendLine();

            // All prototypes are built before any typedef text is written, because building them
            // fills _typedefs. The typedef block can only be emitted once every parameter type has
            // been seen.
            List<string> functionDeclarations = entryPoints.Select(entryPoint => MakeCPrototype(entryPoint, MakeCPrototypeOption.ThrowOnInvalidTypedefs)).ToList();

            if (_typedefs.Any())
            {
                // The typedef block is wrapped in these headers only when at least one typedef
                // exists.
                fileContents.Append(@"/* lv_prolog.h and lv_epilog.h set up the correct alignment for LabVIEW data. */").AppendLine();
                fileContents.Append(@"#include ""lv_prolog.h""")
                    .AppendLine().AppendLine();
                fileContents.Append(@"/* Typedefs */").AppendLine().AppendLine();
                // Dictionary enumeration order here is the order in which the entries were added.
                // A nested struct is registered before the struct that contains it, so in C it is
                // declared before it is used.
                foreach (var typedef in _typedefs)
                {
                    if (typedef.Value.Comment != null)
                    {
                        // The comment shows the user-supplied type name before it was sanitized,
                        // so the C label can be traced back to it.
                        fileContents.Append("// " + typedef.Value.Comment).AppendLine();
                    }
                    fileContents.Append(typedef.Value.Declaration).AppendLine();
                }

                fileContents.Append(@"#include ""lv_epilog.h""")
                    .AppendLine().AppendLine();
            }

            // All prototypes are listed first as forward declarations, and each is then repeated
            // with an empty body.
            foreach (var declaration in functionDeclarations)
            {
                fileContents.Append(declaration).Append(";").AppendLine();
            }

            fileContents.AppendLine();

            foreach (var declaration in functionDeclarations)
            {
                fileContents.Append(declaration).AppendLine();
                fileContents.Append("{").AppendLine().AppendLine();
                fileContents.Append("    /* Insert code here */").AppendLine().AppendLine();
                fileContents.Append("}").AppendLine().AppendLine();
            }

            return fileContents.ToString();
        }

        /// <summary>
        /// Returns formatted contents of the .c source file generated from the given set of entry points
        /// </summary>
        /// <param name="entryPoints">Entry points to use for function prototypes</param>
        public static string GenerateCFile(IEnumerable<SharedLibraryEntryPoint> entryPoints)
        {
            // A new instance is created for each call so that the typedef table and numbering
            // start empty.
            return new SharedLibraryCFileGenerator().GenerateCFileCore(entryPoints);
        }

        /// <summary>
        /// Returns formatted contents of a .c source prototype generated from the given entrypoint
        /// </summary>
        /// <param name="entryPoint">Entry point to use for this function prototype</param>
        public static string GenerateCPrototype(SharedLibraryEntryPoint entryPoint)
        {
            // Placeholders are used here, so a type that cannot be resolved still gives a
            // prototype for display.
            return new SharedLibraryCFileGenerator().MakeCPrototype(entryPoint, MakeCPrototypeOption.MakePlaceholdersForInvalidTypedefs);
        }
        
        public static string GenerateCTypeSpecifier(SharedLibraryParameter parameter, bool includeName)
        {
            // Custom types produce only the typedef name, without a star or a parameter name, and
            // includeName is ignored.
            if (parameter.ParameterDataType is CustomType)
            {
                return GenerateCTypeSpecifierForCustomType(parameter);
            }
            // A new generator is used for each call, so any typedefs it registers are discarded.
            // Unnamed types will show as TD0-style labels because the index is not reset to 1
            // here.
            var generator = new SharedLibraryCFileGenerator();
            return parameter.IsReturnParameter ? 
                generator.MakeReturnParameterTypeSpecifier(parameter) : 
                generator.MakeInputParameterTypeSpecifier(parameter, includeName);
        }

        private static string GenerateCTypeSpecifierForCustomType(SharedLibraryParameter parameter)
        {
            string typedefDescriptioName;
            try
            {
                typedefDescriptioName = parameter.ParameterDataType.DiagramParameterType().GetTypedefName();
                typedefDescriptioName = typedefDescriptioName.Replace(".gtype", string.Empty);
                typedefDescriptioName = SanitizeNameForC(typedefDescriptioName);
            }
            catch (InvalidOperationException)
            {
                typedefDescriptioName = "UnknownCustomType";
            }
            return typedefDescriptioName;
        }
    }
}
