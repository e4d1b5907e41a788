using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// A API that walks over each object information and outputs the corresponding XML.
    /// </summary>
    public class ValriTorXmlGeneratorWalker : RecursiveTypeSafeWalker, IDisposable
    {
        /// <summary>
        /// The reference identifier attribute name.
        /// </summary>
        internal const string RefIdAttributeName = "RefId";

        /// <summary>
        /// The AttributeStorage identifier attribute name.
        /// </summary>
        internal const string IdAttributeName = "Id";

        /// <summary>
        /// The next id to assign for seen types.
        /// </summary>
        private int _id;

        /// <summary>
        /// AttributeStorage of type ids.
        /// </summary>
        private readonly AttributeStorage<int> _typeIds;

        /// <summary>
        /// The ValriTor factory.
        /// </summary>
        private readonly ValriTorFactory _factory;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValriTorXmlGeneratorWalker"/> class.
        /// </summary>
        /// <param name="writer">The XmlWriter instance.</param>
        /// <param name="factory">ValriTor factory instance.</param>
        public ValriTorXmlGeneratorWalker(XmlWriter writer, ValriTorFactory factory)
        {
            // Output goes through the lazy wrapper so that property elements opened with the lazy
            // calls are only emitted once something is written inside them; elements opened with
            // the plain calls are written straight away.
            XmlWriter = new LazyXmlWriter(writer);
            _factory = factory;
            // The id storage is borrowed from the factory for the lifetime of this walker and is
            // handed back in Dispose, so every walker must be disposed once its output is
            // complete.
            _typeIds = _factory.RequestAttributeStorage<int>();
        }

        /// <summary>
        /// Gets the xml output writer.
        /// </summary>
        protected LazyXmlWriter XmlWriter { get; private set; }

        /// <summary>
        /// Dispose method to handle unmanaged resources.
        /// </summary>
        /// <param name="disposing">True to dispose contained resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit dispose path releases the storage and flushes; without it the
            // factory keeps the storage and buffered output may never reach the underlying writer.
            if (disposing)
            {
                // Revoke comes before the flush, so ids are no longer readable once disposal
                // starts; nothing should write after Dispose.
                _factory.RevokeAttributeStorage(_typeIds);

                // flush changes out of the xml writter
                XmlWriter.Flush();
            }
        }

        /// <summary>
        /// Dispose method to handle unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Determines if this type recursively references itself.
        /// </summary>
        /// <param name="type">Type to determine if it is recursive.</param>
        /// <returns>True if the type is recursive, false otherwise.</returns>
        protected override bool IsRecursiveType(ValriTor type)
        {
            int refId;

            // A stored id means this type was already opened earlier in the same walk, so only a
            // back-reference is written rather than walking its members again, which would recurse
            // without end for self-referencing types.
            if (_typeIds.TryGetAttributeValue(type, out refId))
            {
                string elementName;

                // Only kinds that get an id element in PreWalk can be referenced; any other kind
                // that reaches here throws, so a new referencable kind needs a case here and in
                // PreWalk and PostWalk.
                switch (type.GetKind())
                {
                    case ValriTorKind.Function:
                    case ValriTorKind.Event:
                    case ValriTorKind.Composite:
                    case ValriTorKind.Union:
                        elementName = type.GetKind().ToString(CultureInfo.InvariantCulture);
                        break;
                    default:
                        throw new NotImplementedException();
                }

                // The reference element uses the same name as the full element, e.g. a composite
                // given id 3 is later written as an empty Composite with RefId 3, so a reader
                // matches it by kind and id.
                XmlWriter.WriteStartElement(elementName);
                XmlWriter.WriteAttributeString(RefIdAttributeName, refId.ToString(CultureInfo.InvariantCulture));
                XmlWriter.WriteEndElement();
                return true;
            }

            // The id is stored before the children are walked, so a member that points back to
            // this type is already found here and written as a reference.
            _typeIds.SetAttributeValue(type, GetNextId());
            return false;
        }

        /// <summary>
        /// Determines if a type has been visited by the walker.
        /// </summary>
        /// <param name="type">Type to check.</param>
        /// <returns>True if visited, false if not.</returns>
        protected bool TypeAlreadyVisited(ValriTor type)
        {
            int refId;

            // This check never assigns an id, unlike IsRecursiveType, so it is a read-only test of
            // whether a type was reached in this walk.
            return _typeIds.TryGetAttributeValue(type, out refId);
        }

        /// <summary>
        /// Performs an operation on an element prior to walking its children.
        /// </summary>
        /// <param name="type">The VisitedValriTor to perform the operation on.</param>
        protected override void PreWalk(VisitedValriTor type)
        {
            ValriTor valritor = type.VisitedType;
            // Typedef and attributed types open their own element in their Visit methods, so
            // PreWalk and PostWalk skip them to keep one element per type; both methods must use
            // the same test or start and end elements stop pairing.
            if (valritor.IsAttributed() || valritor.IsTypedef())
            {
                // do not wrap typedefs or attributed types
                return;
            }

            // Each case that opens an element here must close it in PostWalk; the id attribute is
            // read in these writers and assumes IsRecursiveType already stored one.
            switch (valritor.GetKind())
            {
                case ValriTorKind.Composite:
                    WriteComposite(type);
                    break;
                case ValriTorKind.Union:
                    WriteUnion(type);
                    break;
                case ValriTorKind.Function:
                    WriteFunction(type);
                    break;
                case ValriTorKind.Event:
                    WriteEvent(type);
                    break;
                // Enumeration members write their own element in VisitEnumerationMember, so
                // nothing is opened here.
                case ValriTorKind.EnumerationMember:
                    break;
            }
        }

        /// <summary>
        /// Performs an operation on an element after walking its children.
        /// </summary>
        /// <param name="type">The VisitedValriTor to perform the operation on.</param>
        protected override void PostWalk(VisitedValriTor type)
        {
            ValriTor valritor = type.VisitedType;
            if (valritor.IsAttributed() || valritor.IsTypedef())
            {
                // do not wrap typedefs or attributed types
                return;
            }

            // This must close exactly the elements that PreWalk opened; any other kind falls
            // through without writing.
            switch (valritor.GetKind())
            {
                // function and events create an element due to their temporary id assignments
                case ValriTorKind.Function:
                case ValriTorKind.Event:
                // compounds need to write an element to know that 'Members' is their list and not something else
                case ValriTorKind.Composite:
                case ValriTorKind.Union:
                    XmlWriter.WriteEndElement();
                    break;
                case ValriTorKind.EnumerationMember:
                    break;
            }
        }

        /// <summary>
        /// Gets the next id in an autoincrementing sequence assigned to new nodes.
        /// </summary>
        /// <returns>The id.</returns>
        private int GetNextId()
        {
            // Pre-increment makes the first id 1, so ids start at 1 and rise by one per newly seen
            // type within a walker.
            return ++_id;
        }

        /// <summary>
        /// Writes out an attribute for a type's id.
        /// </summary>
        /// <param name="type">The type to write id out for.</param>
        private void WriteIdAttribute(ValriTor type)
        {
            // This indexer throws if no id was stored, so it may only be called after
            // IsRecursiveType has recorded the type.
            XmlWriter.WriteAttributeString(IdAttributeName, _typeIds.GetAttributeValue(type).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes out a name list.
        /// </summary>
        /// <param name="elementName">The element name.</param>
        /// <param name="nameList">A qualified name list.</param>
        private void WriteNameList(string elementName, IReadOnlyCollection<QualifiedName> nameList)
        {
            // Null and empty lists write nothing, so a missing Friends element means no friends.
            if (nameList != null && !nameList.IsEmpty())
            {
                XmlWriter.WriteStartElement(elementName);

                foreach (QualifiedName name in nameList)
                {
                    XmlWriter.WriteStartElement("Qualified".NotLocalized());
                    XmlWriter.WriteAttributeString("Name".NotLocalized(), name.ToEncodedString());
                    XmlWriter.WriteEndElement();
                }

                XmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes out a list of access scopes.
        /// </summary>
        /// <param name="elementName">The element name.</param>
        /// <param name="accessScopeList">A list of access scopes.</param>
        private void WriteAccessScopeList(string elementName, IReadOnlyCollection<NIAccessScope> accessScopeList)
        {
            if (accessScopeList != null)
            {
                // The whole list is written only if at least one scope is not public; an
                // all-public or empty list writes nothing, so readers must take a missing element
                // as all public.
                bool isNotPublic = accessScopeList.Any(scope => !scope.IsPublic());

                if (isNotPublic)
                {
                    XmlWriter.WriteStartElement(elementName);

                    foreach (NIAccessScope accessScope in accessScopeList)
                    {
                        XmlWriter.WriteStartElement("Access".NotLocalized());
                        XmlWriter.WriteAttributeString("Scope".NotLocalized(), accessScope.ToString(CultureInfo.InvariantCulture));
                        XmlWriter.WriteEndElement();
                    }

                    XmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Writes out an access scope.
        /// </summary>
        /// <param name="accessScope">The access scope.</param>
        private void WriteAccessScope(NIAccessScope accessScope)
        {
            // Public is the default, so the attribute is written only for other scopes.
            if (!accessScope.IsPublic())
            {
                XmlWriter.WriteAttributeString("AccessScope", accessScope.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Visit the Unknown ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Unknown"/>
        public override void VisitUnknown(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("Unknown");
        }

        /// <summary>
        /// Visit the Incorrect ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Incorrect"/>
        public override void VisitIncorrect(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("Incorrect");
        }

        /// <summary>
        /// Visit the Boolean ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Boolean"/>
        public override void VisitBoolean(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("Boolean");
        }

        /// <summary>
        /// Visit the UnicodeChar ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.UnicodeChar"/>
        public override void VisitUnicodeChar(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("UnicodeChar");
        }

        /// <summary>
        /// Visit the Bit ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Bit"/>
        public override void VisitBit(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("Bit");
        }

        /// <summary>
        /// Visit the Int8 ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Int8"/>
        public override void VisitInt8(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("Int8");
        }

        /// <summary>
        /// Visit the Int16 ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Int16"/>
        public override void VisitInt16(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("Int16");
        }

        /// <summary>
        /// Visit the Int32 ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Int32"/>
        public override void VisitInt32(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("Int32");
        }

        /// <summary>
        /// Visit the Int64 ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Int64"/>
        public override void VisitInt64(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("Int64");
        }

        /// <summary>
        /// Visit the UInt8 ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.UInt8"/>
        public override void VisitUInt8(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("UInt8");
        }

        /// <summary>
        /// Visit the UInt16 ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.UInt16"/>
        public override void VisitUInt16(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("UInt16");
        }

        /// <summary>
        /// Visit the UInt32 ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.UInt32"/>
        public override void VisitUInt32(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("UInt32");
        }

        /// <summary>
        /// Visit the UInt64 ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.UInt64"/>
        public override void VisitUInt64(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("UInt64");
        }

        /// <summary>
        /// Visit the Single ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Single"/>
        public override void VisitSingle(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("Single");
        }

        /// <summary>
        /// Visit the Double ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Double"/>
        public override void VisitDouble(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("Double");
        }

        /// <summary>
        /// Visit the Extended ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Extended"/>
        public override void VisitExtended(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("Extended");
        }

        /// <summary>
        /// Visit the ComplexSingle ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.ComplexSingle"/>
        public override void VisitComplexSingle(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("ComplexSingle");
        }

        /// <summary>
        /// Visit the ComplexDouble ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.ComplexDouble"/>
        public override void VisitComplexDouble(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("ComplexDouble");
        }

        /// <summary>
        /// Visit the ComplexExtended ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.ComplexExtended"/>
        public override void VisitComplexExtended(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("ComplexExtended");
        }

        /// <summary>
        /// Visit the Void ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Void"/>
        public override void VisitVoid(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("Void");
        }

        /// <summary>
        /// Visit the String ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.String"/>
        public override void VisitString(VisitedValriTor type)
        {
            XmlWriter.WriteElementStringOrAttributeValue("String");
        }

        /// <summary>
        /// Visit the Pointer ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Pointer"/>
        public override void VisitPointer(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("Pointer");
            base.VisitPointer(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the VariableArray ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.VariableArray"/>
        public override void VisitVariableArray(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("VariableArray");

            // The flag is written as an attribute with an empty value; its presence alone carries
            // the meaning, the same for Static, Cluster, Sealed and Encapsulated below.
            if (type.VisitedType.GetMultiDimensionalFlag())
            {
                XmlWriter.WriteStartAttribute("MultiDimensional");
                XmlWriter.WriteEndAttribute();
            }

            base.VisitVariableArray(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the SizedArray ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.SizedArray"/>
        public override void VisitSizedArray(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("SizedArray");
            // Both bounds are written with the invariant culture so the text parses the same on
            // any machine locale.
            XmlWriter.WriteAttributeString("LowerBound", type.VisitedType.GetLowerBound().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("UpperBound", type.VisitedType.GetUpperBound().ToString(CultureInfo.InvariantCulture));

            if (type.VisitedType.GetMultiDimensionalFlag())
            {
                XmlWriter.WriteStartAttribute("MultiDimensional");
                XmlWriter.WriteEndAttribute();
            }

            base.VisitSizedArray(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the Field ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Field"/>
        public override void VisitField(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("Field");
            XmlWriter.WriteAttributeString("FieldAccessPolicy", type.VisitedType.GetFieldAccessPolicy().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("Name", type.VisitedType.GetUserDefinedName().ToString(CultureInfo.InvariantCulture));

            // Attributes must all be written before base visits children, because XmlWriter cannot
            // add attributes to an element once child content has started.
            if (type.VisitedType.GetStaticFlag())
            {
                XmlWriter.WriteStartAttribute("Static");
                XmlWriter.WriteEndAttribute();
            }

            base.VisitField(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the Property ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Property"/>
        public override void VisitProperty(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("Property");
            XmlWriter.WriteAttributeString("Name", type.VisitedType.GetUserDefinedName().ToString(CultureInfo.InvariantCulture));

            // Getter and Setter are each written only when that accessor exists, so a read-only
            // property has no Setter attribute.
            if (type.VisitedType.IsReadableProperty())
            {
                XmlWriter.WriteAttributeString("Getter", type.VisitedType.GetPropertyGetterName().ToString(CultureInfo.InvariantCulture));
            }

            if (type.VisitedType.IsWritableProperty())
            {
                XmlWriter.WriteAttributeString("Setter", type.VisitedType.GetPropertySetterName().ToString(CultureInfo.InvariantCulture));
            }

            base.VisitProperty(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the Parameter ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Parameter"/>
        public override void VisitParameter(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("Parameter");
            XmlWriter.WriteAttributeString(
                "InputParameterPassingRule",
                type.VisitedType.GetInputParameterPassingRule().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString(
                "OutputParameterPassingRule",
                type.VisitedType.GetOutputParameterPassingRule().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("Name", type.VisitedType.GetUserDefinedName().ToString(CultureInfo.InvariantCulture));

            base.VisitParameter(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the Function ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Function"/>
        private void WriteFunction(VisitedValriTor type)
        {
            // This element stays open after the method returns; PostWalk closes it after the
            // parameters and return type are written inside it.
            XmlWriter.WriteStartElement("Function");
            WriteIdAttribute(type.VisitedType);
            XmlWriter.WriteAttributeString("IsStatic", type.VisitedType.GetIsStatic().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("IsConstructor", type.VisitedType.GetIsConstructor().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("Name", type.VisitedType.GetUserDefinedName().ToString(CultureInfo.InvariantCulture));

            // Only a true value is written, so a missing attribute means false.
            if (type.VisitedType.GetInlineIntoCaller())
            {
                XmlWriter.WriteAttributeString("InlineIntoCaller", type.VisitedType.GetInlineIntoCaller().ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Visit the Event ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Event"/>
        private void WriteEvent(VisitedValriTor type)
        {
            // Left open for PostWalk to close, like the function element.
            XmlWriter.WriteStartElement("Event");
            WriteIdAttribute(type.VisitedType);
            XmlWriter.WriteAttributeString("Name", type.VisitedType.GetUserDefinedName().ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Visit the Enumeration ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Enumeration"/>
        public override void VisitEnumeration(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("Enumeration");
            base.VisitEnumeration(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the EnumerationMember ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.EnumerationMember"/>
        public override void VisitEnumerationMember(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("EnumerationMember");
            XmlWriter.WriteAttributeString("Value", type.VisitedType.GetValue().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("Name", type.VisitedType.GetUserDefinedName().ToString(CultureInfo.InvariantCulture));
           
            base.VisitEnumerationMember(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the Composite ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Composite"/>
        private void WriteComposite(VisitedValriTor type)
        {
            // Left open for PostWalk to close once the members are written; the Id must be written
            // first so RefId elements later in the output can point back to it.
            XmlWriter.WriteStartElement("Composite");
            WriteIdAttribute(type.VisitedType);
            XmlWriter.WriteAttributeString("Name", type.VisitedType.GetUserDefinedName().ToString(CultureInfo.InvariantCulture));

            if (type.VisitedType.GetClusterFlag())
            {
                XmlWriter.WriteStartAttribute("Cluster");
                XmlWriter.WriteEndAttribute();
            }

            if (type.VisitedType.GetReferenceClassFlag())
            {
                XmlWriter.WriteStartAttribute("ReferenceClass");
                XmlWriter.WriteEndAttribute();
            }

            if (type.VisitedType.GetInterfaceFlag())
            {
                XmlWriter.WriteStartAttribute("Interface");
                XmlWriter.WriteEndAttribute();
            }

            if
                (type.VisitedType.GetIsSealed())
            {
                XmlWriter.WriteStartAttribute("Sealed");
                XmlWriter.WriteEndAttribute();
            }

            // Written after the flag attributes since these are child elements and end the
            // attribute section.
            WriteNameList("Friends", type.VisitedType.GetFriends());
            WriteAccessScopeList("MemberScopes", type.VisitedType.GetMemberAccessScopes());
        }

        /// <summary>
        /// Visit the Union ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Union"/>
        private void WriteUnion(VisitedValriTor type)
        {
            // Left open for PostWalk to close, like the composite element.
            XmlWriter.WriteStartElement("Union");
            WriteIdAttribute(type.VisitedType);
            XmlWriter.WriteAttributeString("Name", type.VisitedType.GetUserDefinedName().ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Visit the SignedFixedPoint ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.SignedFixedPoint"/>
        public override void VisitSignedFixedPoint(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("FXP");
            XmlWriter.WriteAttributeString("Right", type.VisitedType.GetRight().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("Left", type.VisitedType.GetLeft().ToString(CultureInfo.InvariantCulture));

            base.VisitSignedFixedPoint(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the SignedComplexFixedPoint ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.SignedComplexFixedPoint"/>
        public override void VisitSignedComplexFixedPoint(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("CFXP");
            XmlWriter.WriteAttributeString("Right", type.VisitedType.GetRight().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("Left", type.VisitedType.GetLeft().ToString(CultureInfo.InvariantCulture));

            base.VisitSignedComplexFixedPoint(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the BigFixedPoint ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.BigFixedPoint"/>
        public override void VisitBigFixedPoint(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("BigFXP");
            XmlWriter.WriteAttributeString("Right", type.VisitedType.GetRight().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("Left", type.VisitedType.GetLeft().ToString(CultureInfo.InvariantCulture));

            base.VisitBigFixedPoint(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the BigComplexFixedPoint ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.BigComplexFixedPoint"/>
        public override void VisitBigComplexFixedPoint(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("BigCFXP");
            XmlWriter.WriteAttributeString("Right", type.VisitedType.GetRight().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("Left", type.VisitedType.GetLeft().ToString(CultureInfo.InvariantCulture));

            base.VisitBigComplexFixedPoint(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the UnsignedFixedPoint ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.UnsignedFixedPoint"/>
        public override void VisitUnsignedFixedPoint(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("UFXP");
            XmlWriter.WriteAttributeString("Right", type.VisitedType.GetRight().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("Left", type.VisitedType.GetLeft().ToString(CultureInfo.InvariantCulture));

            base.VisitUnsignedFixedPoint(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the UnsignedComplexFixedPoint ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.UnsignedComplexFixedPoint"/>
        public override void VisitUnsignedComplexFixedPoint(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("UCFXP");
            XmlWriter.WriteAttributeString("Right", type.VisitedType.GetRight().ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteAttributeString("Left", type.VisitedType.GetLeft().ToString(CultureInfo.InvariantCulture));

            base.VisitUnsignedComplexFixedPoint(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the SizedInt ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.SizedInt"/>
        public override void VisitSizedInt(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("SizedInt");
            XmlWriter.WriteAttributeString("Left", type.VisitedType.GetLeft().ToString(CultureInfo.InvariantCulture));

            base.VisitSizedInt(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the BigInt ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.BigInt"/>
        public override void VisitBigInt(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("BigInt");
            XmlWriter.WriteAttributeString("Left", type.VisitedType.GetLeft().ToString(CultureInfo.InvariantCulture));

            base.VisitBigInt(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the SizedUInt ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.SizedUInt"/>
        public override void VisitSizedUInt(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("SizedUInt");
            XmlWriter.WriteAttributeString("Left", type.VisitedType.GetLeft().ToString(CultureInfo.InvariantCulture));

            base.VisitSizedUInt(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the Generic ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Generic"/>
        public override void VisitGeneric(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("Generic");

            // Only a generic parameter has a name to write; other generics are written without the
            // attribute.
            if (type.VisitedType.IsGenericParameter())
            {
                XmlWriter.WriteAttributeString("GenericName", type.VisitedType.GetGenericName().ToString(CultureInfo.InvariantCulture));
            }

            base.VisitGeneric(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the Composite ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Composite"/>
        public override void VisitComposite(VisitedValriTor type)
        {
            // Visit generic types differently from non-generic types because the generic parameters are stored
            //  inside the composite as opposed to being stored as separate declarations.
            if (type.VisitedType.GetGenericParameters().Any() && !type.VisitedType.TypeTableEntry.IsOpenGenericType)
            {
                // A closed generic composite is written as its definition plus its arguments
                // instead of its members, yet it still takes part in id tracking so a repeated
                // closed type becomes a reference.
                if (IsRecursiveType(type.VisitedType))
                {
                    return;
                }

                // PreWalk and PostWalk are called by hand here because this branch skips the base
                // visit that would normally call them.
                PreWalk(type);
                VisitGenericTypeDefinitionProperty(new VisitedValriTor(type.VisitedType.GetGenericTypeDefinition()));
                VisitGenericParametersProperty(type.VisitedType.GetGenericParameters(), ValriTor.GetIsOpenGenericType(type.VisitedType.TypeTableEntry));
                PostWalk(type);
            }
            else
            {
                // Open generic definitions and non-generic composites use the normal member walk.
                base.VisitComposite(type);
            }
        }

        /// <summary>
        /// Visit the Typedef ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Typedef"/>
        public override void VisitTypedef(VisitedValriTor type)
        {
            XmlWriter.WriteStartElement("Typedef");
            XmlWriter.WriteAttributeString("TypedefName", type.VisitedType.GetTypedefName().ToString(CultureInfo.InvariantCulture));

            if (type.VisitedType.GetEncapsulatedFlag())
            {
                XmlWriter.WriteStartAttribute("Encapsulated");
                XmlWriter.WriteEndAttribute();
            }

            base.VisitTypedef(type);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the Attributed ValriTor.
        /// </summary>
        /// <param name="type">The VisitedValriTor that referred to the ValriTor.</param>
        /// <seealso cref="NationalInstruments.Core.Attributed"/>
        public override void VisitAttributed(VisitedValriTor type)
        {
            // An Attributed element is written only when at least one value is persisted;
            // otherwise the attribute layer is dropped and the wrapped type is written in its
            // place.
            if (type.VisitedType.GetAttributeValues().Any(attributeValue => attributeValue.Persisted))
            {
                // A non-persisted attributed type (with no references) has no meaning. Do not write.
                XmlWriter.WriteStartElement("Attributed");
                base.VisitAttributed(type);
                XmlWriter.WriteEndElement();
            }
            else
            {
                // The wrapped type is dispatched directly so it is written without an Attributed
                // wrapper while keeping the TypeWithAttributes context.
                DispatchToType(new VisitedValriTor(type.VisitedType.GetAttributedType(), type.TypeWithAttributes));
            }
        }

        /// <summary>
        /// Writes the persisted attribute values as the AttributeValue elements the parser reads.
        /// </summary>
        public override void VisitAttributeValuesProperty(IEnumerable<AttributeValue> attributeValues)
        {
            XmlWriter.WriteStartElement("AttributeValues");
            foreach (var attributeValue in attributeValues.Where(value => value.Persisted))
            {
                XmlWriter.WriteStartElement("AttributeValue");
                XmlWriter.WriteAttributeString("Name", attributeValue.Name);
                if (attributeValue.Value != null)
                {
                    XmlWriter.WriteAttributeString("Value", attributeValue.Value is QualifiedName name ? name.ToEncodedString() : Convert.ToString(attributeValue.Value, CultureInfo.InvariantCulture));
                }
                XmlWriter.WriteEndElement();
            }
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Visit the AttributedType element.
        /// </summary>
        /// <param name="type">The child node.</param>
        public override void VisitAttributedTypeProperty(VisitedValriTor type)
        {
            // Unset property types are skipped entirely so no empty element appears; the same
            // holds for the other single-type properties below.
            if (!type.VisitedType.IsUnset())
            {
                XmlWriter.WriteLazyStartElement("AttributedType");
                base.VisitAttributedTypeProperty(type);
                XmlWriter.WriteLazyEndElement();
            }
        }

        /// <summary>
        /// Visit the BaseType element.
        /// </summary>
        /// <param name="type">The child node.</param>
        public override void VisitBaseTypeProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                // The ElementOrAttribute form lets the lazy writer choose how to write this
                // property based on what the child writes, e.g. a single plain type name.
                XmlWriter.WriteLazyStartElementOrAttribute("BaseType");
                base.VisitBaseTypeProperty(type);
                XmlWriter.WriteLazyEndElement();
            }
        }

        /// <summary>
        /// Visit the Constraints element.
        /// </summary>
        /// <param name="type">The child node.</param>
        public override void VisitConstraintsProperty(IReadOnlyCollection<ValriTor> type)
        {
            // Collection properties use the lazy element, so an empty collection writes no element
            // at all.
            XmlWriter.WriteLazyStartElement("Constraints");
            base.VisitConstraintsProperty(type);
            XmlWriter.WriteLazyEndElement();
        }

        /// <summary>
        /// Visit the DataType element.
        /// </summary>
        /// <param name="type">The child node.</param>
        public override void VisitDataTypeProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                XmlWriter.WriteLazyStartElementOrAttribute("DataType");
                base.VisitDataTypeProperty(type);
                XmlWriter.WriteLazyEndElement();
            }
        }

        /// <summary>
        /// Visit the DeclaringType element.
        /// </summary>
        /// <param name="type">The child node.</param>
        public override void VisitDeclaringTypeProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                XmlWriter.WriteLazyStartElementOrAttribute("DeclaringType");
                base.VisitDeclaringTypeProperty(type);
                XmlWriter.WriteLazyEndElement();
            }
        }

        /// <summary>
        /// Visit the DereferenceType element.
        /// </summary>
        /// <param name="type">The child node.</param>
        public override void VisitDereferenceTypeProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                XmlWriter.WriteLazyStartElementOrAttribute("DereferenceType");
                base.VisitDereferenceTypeProperty(type);
                XmlWriter.WriteLazyEndElement();
            }
        }

        /// <summary>
        /// Writes the Generic Parameters open tag.
        /// </summary>
        /// <param name="type">The Generic Parameters.</param>
        /// <param name="isOpenType">Determines if the element being written is a parameter list for an open type.</param>
        protected void WriteGenericParametersStartElement(IReadOnlyCollection<ValriTor> type, bool isOpenType)
        {
            if (isOpenType)
            {
                // A single generic argument may be written through the element-or-attribute form,
                // while several always need a containing element since one attribute cannot hold
                // them.
                if (EnumerableHelper.HasExactly(type, 1))
                {
                    XmlWriter.WriteLazyStartElementOrAttribute("GenericParameters");
                }
                else
                {
                    XmlWriter.WriteLazyStartElement("GenericParameters");
                }
            }
            else
            {
                // Closed argument lists use a separate name so a reader can tell bound arguments
                // from the open parameter declarations.
                if (EnumerableHelper.HasExactly(type, 1))
                {
                    XmlWriter.WriteLazyStartElementOrAttribute("ClosedGenericParameters");
                }
                else
                {
                    XmlWriter.WriteLazyStartElement("ClosedGenericParameters");
                }
            }
        }

        /// <summary>
        /// Writes the Generic Parameters close tag.
        /// </summary>
        protected void WriteGenericParametersEndElement()
        {
            XmlWriter.WriteLazyEndElement();
        }

        /// <summary>
        /// Visit the GenericParameters element.
        /// </summary>
        /// <param name="type">The child node.</param>
        /// <param name="isOpenType">Determines if the element being written is a parameter list for an open type.</param>
        public override void VisitGenericParametersProperty(IReadOnlyCollection<ValriTor> type, bool isOpenType)
        {
            WriteGenericParametersStartElement(type, isOpenType);
            base.VisitGenericParametersProperty(type, isOpenType);
            WriteGenericParametersEndElement();
        }

        /// <summary>
        /// Visit the GenericTypeDefinition element.
        /// </summary>
        /// <param name="type">The child node.</param>
        public override void VisitGenericTypeDefinitionProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                XmlWriter.WriteLazyStartElementOrAttribute("GenericTypeDefinition");
                base.VisitGenericTypeDefinitionProperty(type);
                XmlWriter.WriteLazyEndElement();
            }
        }

        /// <summary>
        /// Visit the Interfaces element.
        /// </summary>
        /// <param name="type">The child node.</param>
        public override void VisitInterfacesProperty(IReadOnlyCollection<ValriTor> type)
        {
            XmlWriter.WriteLazyStartElement("Interfaces");
            base.VisitInterfacesProperty(type);
            XmlWriter.WriteLazyEndElement();
        }

        /// <summary>
        /// Visit the Members element.
        /// </summary>
        /// <param name="type">The child node.</param>
        public override void VisitMembersProperty(IReadOnlyCollection<ValriTor> type)
        {
            XmlWriter.WriteLazyStartElement("Members");
            base.VisitMembersProperty(type);
            XmlWriter.WriteLazyEndElement();
        }

        /// <summary>
        /// Visit the Parameters element.
        /// </summary>
        /// <param name="type">The child node.</param>
        public override void VisitParametersProperty(IReadOnlyCollection<ValriTor> type)
        {
            XmlWriter.WriteLazyStartElement("Parameters");
            base.VisitParametersProperty(type);
            XmlWriter.WriteLazyEndElement();
        }

        /// <summary>
        /// Visit the ReturnType element.
        /// </summary>
        /// <param name="type">The child node.</param>
        public override void VisitReturnTypeProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                XmlWriter.WriteLazyStartElementOrAttribute("ReturnType");
                base.VisitReturnTypeProperty(type);
                XmlWriter.WriteLazyEndElement();
            }
        }

        /// <summary>
        /// Visit the UnderlyingType element.
        /// </summary>
        /// <param name="type">The child node.</param>
        public override void VisitUnderlyingTypeProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                // Unlike the other single-type properties this one always writes a real element,
                // never the lazy or attribute form.
                XmlWriter.WriteStartElement("UnderlyingType");
                base.VisitUnderlyingTypeProperty(type);
                XmlWriter.WriteEndElement();
            }
        }
    }
}
