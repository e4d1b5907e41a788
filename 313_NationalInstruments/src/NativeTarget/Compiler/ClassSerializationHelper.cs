/*
 * Turns a class type into the XML document that describes it, and separately into a string form of
 * its private data. SerializeClass decodes the flattened private-data bytes as UTF-8 text and
 * hands them to SerializeCore. SerializeCore writes the root LVClass element with its version and
 * reference-restriction properties, the raw private data, the friends list, an item for the
 * private data control, one item per member function that has serialization properties, and the
 * parent and transfer flags. Every Property element goes through WriteProperty or
 * WritePropertyWithRawValue, and GetClassMethodScopeString turns access scopes into the scope code
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Serialization;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

namespace NationalInstruments.NativeTarget.Compiler
{
    internal static class ClassSerializationHelper
    {
        /// <summary>
        /// Scope codes written into NI.LibItem.Scope and NI.ClassItem.MethodScope; the private data
        /// control item always uses PrivateScope.
        /// </summary>
        private const string PublicScope = "1";
        private const string PrivateScope = "2";
        private const string ProtectedScope = "3";
        private const string CommunityScope = "4";

        /// <summary>
        /// Builds a cluster type from the class fields and serializes it with the given serializer,
        /// then applies the backslash-quoted JSON unescaping before copying the text into a new
        /// Utf8StringBuilder.
        /// </summary>
        public static Utf8StringBuilder SerializeClassPrivateData(ValriTor type, IJsonTypeSerialization typeSerializer, IJsonSourceBasedTypeInfo typeInfo)
        {
            // Unlike SerializeClass, this also requires the base type to be set, not only
            // non-void.
            Verifier.Verify(type, type.IsClass() && !type.GetBaseType().IsVoid() && !type.GetBaseType().IsUnset(), ExceptionGenerator.Argument, "The type should be an a class!");
            var classPrivateDataType = TargetCommonTypes.CreateClusterFromClassFields(type);
            string classPrivateDataString = typeSerializer.BasicTypeFromValriTor(classPrivateDataType, false, typeInfo);
            classPrivateDataString = StringUtilities.UnescapeJsonQuotedStringWithBackslashes(classPrivateDataString);
            var returnValue = new Utf8StringBuilder();
            returnValue.Append(classPrivateDataString);
            return returnValue;
        }

        /// <summary>
        /// Serializes the specified class as an LVClass XML document, including its flattened private data control,
        /// its friends list, its member functions and its parent class name.
        /// </summary>
        public static MemoryStream SerializeClass(ValriTor type, ClassAndMemberFunctionPropertiesToSerialize classProperties, IEnumerable<ClassFriendSerializationInformation> friendSerializationInformation, ManagedFlattenedObjectBuffer flattenedClassDataType, IJsonSourceBasedTypeInfo typeInfo, uint version)
        {
            Verifier.Verify(type, type.IsClass() && !type.GetBaseType().IsVoid(), ExceptionGenerator.Argument, "The type should be a class!");
            // The bytes are decoded as UTF-8 because they are later inserted with WriteRaw, which
            // does not escape them, so any markup characters they hold pass straight into the
            // output.
            var rawDataBytes = flattenedClassDataType.RawBytes();
            var flattenedValueControl = System.Text.Encoding.UTF8.GetString(rawDataBytes, 0, rawDataBytes.Length);

            var stream = new MemoryStream();
            var settings = new XmlWriterSettings()
            {
                Encoding = new UTF8Encoding(false) //UTF-8 without byte order mark
            };
            var xmlWriter = XmlWriter.Create(stream, settings);
            SerializeCore(xmlWriter, type, classProperties, friendSerializationInformation, flattenedValueControl, typeInfo, version);
            xmlWriter.Flush();

            // The writer is flushed but not disposed, and the stream is returned positioned after
            // the last written byte, so a reader has to seek back to zero first.
            return stream;
        }

        private static void SerializeCore(XmlWriter xmlWriter, ValriTor type, ClassAndMemberFunctionPropertiesToSerialize classProperties, IEnumerable<ClassFriendSerializationInformation> friendSerializationInformation, string dataControlString, IJsonSourceBasedTypeInfo typeInfo, uint version)
        {
            // Order matters: XmlWriter accepts attributes only right after WriteStartElement, so
            // LVVersion must be written before the first Property child.
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("LVClass");

            // The version appears twice, in hexadecimal on this attribute and in decimal in
            // NI.Lib.SourceVersion; for a version of 256 these are "100" and "256".
            xmlWriter.WriteAttributeString("LVVersion", string.Format(CultureInfo.CurrentCulture, "{0:X}", version));

            WriteProperty(xmlWriter, "NI.Lib.SourceVersion", "Int", string.Format(CultureInfo.CurrentCulture, "{0:D}", version));
            WriteProperty(xmlWriter, "NI.Lib.Version", "Str", "1.0.0.0");
            WriteProperty(xmlWriter, "NI.LVClass.DataValRefToSelfLimitedLibFlag", "Bool", RestrictReferencesHelper.AreReferencesOfThisClassRestricted(type).ToString(CultureInfo.InvariantCulture));
            WriteProperty(xmlWriter, "NI.LVClass.DataValRefToChildrenLimitedLibFlag", "Bool", RestrictReferencesHelper.AreReferencesOfDerivedTypesRestricted(type).ToString(CultureInfo.InvariantCulture));

            // The private data string is inserted unescaped here, whereas WriteProperty would
            // escape its characters.
            WritePropertyWithRawValue(xmlWriter, "NI.LVClass.FlattenedPrivateDataCTL", "Bin", dataControlString);

            WriteFriendsList(xmlWriter, friendSerializationInformation);

            // The control name is the class's user-defined name with its extension replaced by
            // ".ctl", so "Shape.gtype" gives "Shape.ctl"; the same text is used for both Name and
            // URL.
            var privateDataControlName = LongPath.GetFileNameWithoutExtension(type.GetUserDefinedName()) + ".ctl";
            xmlWriter.WriteStartElement("Item");
            xmlWriter.WriteAttributeString("Name", privateDataControlName);
            xmlWriter.WriteAttributeString("Type", "Class Private Data");
            xmlWriter.WriteAttributeString("URL", privateDataControlName);
            WriteProperty(xmlWriter, "NI.LibItem.Scope", "Int", PrivateScope);
            xmlWriter.WriteEndElement();

            IEnumerable<string> functionNames = type.GetFunctionNames();
            foreach (var name in functionNames)
            {
                // A name whose scope is Internal makes GetClassMethodScopeString throw an
                // ArgumentException once its item is written.
                NIAccessScope scope = type.GetMemberAccessScopeByName(name);
                TypeMemberFunctionPropertiesForSerialization propertiesForSerialization;
                // Only function names with an entry in FunctionNameToProperties get an item; other
                // names returned by GetFunctionNames are skipped.
                if (classProperties.FunctionNameToProperties.TryGetValue(name, out propertiesForSerialization))
                {
                    // With a set signature, the item takes the signature's user-defined name and
                    // static flag plus the must-override and must-call-parent settings.
                    if (!propertiesForSerialization.Signature.IsUnset())
                    {
                        WriteFunctionItem(xmlWriter, propertiesForSerialization.Signature.GetUserDefinedName(), scope, propertiesForSerialization.Signature.GetIsStatic(), propertiesForSerialization.MustOverride, propertiesForSerialization.OverrideMustCallParent);
                    }
                    else
                    {
                        // Without a signature, the raw function name is used and the item is
                        // marked static, with both override flags false.
                        WriteFunctionItem(xmlWriter, name, scope, true, false, false);
                    }
                }
            }

            var parentType = type.GetBaseType();
            
            // The parent name is written only when the base type is a user-defined class, as the
            // runtime name given by typeInfo; other base types leave the property out.
            if (parentType.IsUserDefinedClass())
            {
                WriteProperty(xmlWriter, "NI.LVClass.ParentClassNameNCG", "Str", typeInfo.GetRuntimeName(parentType));
            }
            // Formatting the bool with "{0}" gives "True" or "False"; the WriteEndElement that
            // follows closes the LVClass root.
            WriteProperty(xmlWriter, "NI.LVClass.IsTransferClass", "Bool", string.Format(CultureInfo.CurrentCulture, "{0}", classProperties.TransferOverrideRequirement));
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The Friends List item is written even when there are no friends, as an empty element.
        /// </summary>
        private static void WriteFriendsList(XmlWriter xmlWriter, IEnumerable<ClassFriendSerializationInformation> friendSerializationInformation)
        {
            xmlWriter.WriteStartElement("Item");
            xmlWriter.WriteAttributeString("Name", "Friends List");
            xmlWriter.WriteAttributeString("Type", "Friends List");
            foreach (var friendInfo in friendSerializationInformation)
            {
                // The comparison is exact and case-sensitive: only ".gtype" becomes a friended
                // library, and every other extension, null included, is written as a friended VI.
                var friendType = friendInfo.FileExtension == ".gtype" ? "Friended Library" :  "Friended VI";
                xmlWriter.WriteStartElement("Item");
                xmlWriter.WriteAttributeString("Name", friendInfo.EncodedRuntimeName);
                xmlWriter.WriteAttributeString("Type", friendType);
                xmlWriter.WriteAttributeString("URL", string.Empty);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Execution system, flags, priority and state are fixed values; only the static, scope and
        /// override properties vary, and the one scope string fills both MethodScope and
        /// LibItem.Scope.
        /// </summary>
        private static void WriteFunctionItem(XmlWriter xmlWriter, string userDefinedName, NIAccessScope functionScope, bool isStatic, bool mustOverride, bool overrideMustCallParent)
        {
            xmlWriter.WriteStartElement("Item");
            xmlWriter.WriteAttributeString("Name", userDefinedName);
            xmlWriter.WriteAttributeString("Type", "VI");
            WriteProperty(xmlWriter, "NI.ClassItem.ExecutionSystem", "Int", "-1");
            WriteProperty(xmlWriter, "NI.ClassItem.Flags", "Int", "0");
            WriteProperty(xmlWriter, "NI.ClassItem.IsStaticMethod", "Bool",  string.Format(CultureInfo.CurrentCulture, "{0}", isStatic));
            WriteProperty(xmlWriter, "NI.ClassItem.MethodScope", "UInt", GetClassMethodScopeString(functionScope));
            WriteProperty(xmlWriter, "NI.ClassItem.MustOverride", "Bool", string.Format(CultureInfo.CurrentCulture, "{0}", mustOverride));
            WriteProperty(xmlWriter, "NI.ClassItem.MustCallParent", "Bool", string.Format(CultureInfo.CurrentCulture, "{0}", overrideMustCallParent));
            WriteProperty(xmlWriter, "NI.ClassItem.Priority", "Int", "1");
            WriteProperty(xmlWriter, "NI.ClassItem.State", "Int", "34078720");
            WriteProperty(xmlWriter, "NI.LibItem.Scope", "Int", GetClassMethodScopeString(functionScope));
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// WriteValue escapes characters such as '&lt;' and '&amp;', so any text yields well-formed
        /// element content.
        /// </summary>
        private static void WriteProperty(XmlWriter xmlWriter, string name, string type, string value)
        {
            xmlWriter.WriteStartElement("Property");
            xmlWriter.WriteAttributeString("Name", name);
            xmlWriter.WriteAttributeString("Type", type);
            xmlWriter.WriteValue(value);
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// WriteRaw copies the value unchanged, so the caller must pass text that is already valid
        /// XML content.
        /// </summary>
        private static void WritePropertyWithRawValue(XmlWriter xmlWriter, string name, string type, string value)
        {
            xmlWriter.WriteStartElement("Property");
            xmlWriter.WriteAttributeString("Name", name);
            xmlWriter.WriteAttributeString("Type", type);
            xmlWriter.WriteRaw(value);
            xmlWriter.WriteEndElement();
        }

        internal static string GetClassMethodScopeString(NIAccessScope methodScope)
        {
            switch (methodScope)
            {
                case NIAccessScope.Public:
                    return PublicScope;
                case NIAccessScope.Protected:
                    return ProtectedScope;
                case NIAccessScope.Community:
                    return CommunityScope;
                case NIAccessScope.Private:
                    return PrivateScope;
                case NIAccessScope.Internal:
                    throw new ArgumentException("Internal scope is not supported on user defined class members.", nameof(methodScope));
            }

            // Any scope value not listed in the switch returns null.
            return null;
        }
    }
}
