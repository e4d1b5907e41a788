/*
 * Extends each event-common-data structure made of exactly Source, Type and Time entries with a
 * fourth Index entry, both in panel clusters and in PlatformFramework Members composites; project
 * files are left untouched. For each changed composite, every enclosing p.TypeReference is
 * re-parsed to get a new type id, matching DataType attributes and default values are updated, and
 * the TypeId is replaced. The resulting fix-ups are queued, and a final pass rewrites old ids
 * document-wide, queuing further fix-ups for enclosing type references until none remain.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// Mutation adding "Index Of Event" to LabVIEW "Event Common Data" typedef that triggers the event.
    /// </summary>
    internal class AddIndexOfEventToEventCommonDataMutation : IXmlMutation
    {
        /// <summary>
        /// Version and date are stored as given, while Attributes is always SupportsPartialLoading.
        /// </summary>
        public AddIndexOfEventToEventCommonDataMutation(Version version, DateTime dateAdded)
        {
            Version = version;
            DateAdded = dateAdded;
            Attributes = MutationAttributes.SupportsPartialLoading;
        }

        // Fields

        private const string ControlsDesign = "http://www.ni.com/Controls.LabVIEW.Design";
        private const string MocCommon = "http://www.ni.com/MocCommon";
        private const string PanelCommon = "http://www.ni.com/PanelCommon";
        private const string PlatformFramework = "http://www.ni.com/PlatformFramework";

        private readonly ValriTorXmlParserBase xmlTypeParser = new ValriTorXmlParserBase(SolvaNia.Factory);

        // Private Types

        private struct TypeFixUp
        {
            /// <summary>
            /// Pairs the id a type reference had before the Index field was added with the id
            /// computed afterwards.
            /// </summary>
            public TypeFixUp(string oldTypeId, string newTypeId)
            {
                OldTypeId = oldTypeId;
                NewTypeId = newTypeId;
            }

            public string OldTypeId { get; }
            public string NewTypeId { get; }
        }

        #region IXmlMutation Members - Properties

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public MutationAttributes Attributes { get; }

        #endregion IXmlMutation Members - Properties

        #region IXmlMutation Members - Methods

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            // Project files are returned unchanged and reported as not mutated.
            if (MutationHelpers.IsProjectFile(rootElement))
                return false;

            bool isMutated = false;
            foreach (XElement cluster in rootElement.Descendants(XName.Get("Cluster", PanelCommon)))
            {
                // Clusters qualify when their three Label captions read Source, Type and Time and
                // their three NumericText views hold Int32, UInt32 and UInt32 values.
                if (IsEventCommonDataWithoutIndex(cluster, "Text", "ValueType",
                    XName.Get("Label", PanelCommon), XName.Get("NumericText", ControlsDesign)))
                {
                    // The maximum id is recomputed per cluster because each call uses two ids;
                    // with a maximum of 40 the first cluster gets 41 and 42, and the next one sees
                    // 42 and gets 43 and 44.
                    AddIndexOfEventToCluster(cluster, MutationHelpers.FindMaxContentId_DoNotCallInNewMutations(rootElement) + 1U);
                    isMutated = true;
                }
            }

            // Fix-ups are collected here so the document-wide id rewrite runs once, after every
            // composite has been extended.
            var typesToFixUp = new Queue<TypeFixUp>();

            foreach (XElement members in rootElement.Descendants(XName.Get("Members", PlatformFramework)))
            {
                if (IsEventCommonDataWithoutIndex(members, "Name", "DataType",
                    XName.Get("Field", PlatformFramework), XName.Get("Field", PlatformFramework)))
                {
                    AddIndexOfEventToMembersOfComposite(members);
                    // Ancestors yields the nearest type reference first, and its TypeId is updated
                    // before the next one out is parsed, so an outer id is computed from the
                    // already changed inner type.
                    foreach (XElement typeReference in members.Ancestors(XName.Get("p.TypeReference", PlatformFramework)))
                    {
                        var fixUp = GetFixUpForTypeReference(typeReference);

                        typesToFixUp.Enqueue(fixUp);
                        // Runs before TypeId is overwritten, while DataType attributes still end
                        // with the old id.
                        FixUpDefaultValues(rootElement, fixUp);

                        typeReference.SetAttributeValue("TypeId", fixUp.NewTypeId);
                    }

                    isMutated = true;
                }
            }

            FixUpRemainingTypeReferences(rootElement, typesToFixUp);

            return isMutated;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Backward mutation is not supported and always throws NotSupportedException.
            throw new NotSupportedException();
        }

        #endregion IXmlMutation Members - Methods

        #region Private Members

        private void AddIndexOfEventToCluster(XElement cluster, uint nextId)
        {
            // The numeric view takes nextId and its caption nextId + 1; the two are linked through
            // the Label and LabelOwner attributes set below.
            var indexNumericId = nextId;
            var indexLabelId = nextId + 1U;

            // add Index view field

            var appliesToLabel = cluster.Elements(XName.Get("NumericText", ControlsDesign)).ElementAt(1);
            var valueLabel = cluster.Elements(XName.Get("NumericText", ControlsDesign)).ElementAt(2);

            // Row spacing is the distance between the Type and Time entries, and the new entry is
            // placed that far below Time; with Type at Top 20 and Time at 40, Index goes to 60.
            var sourceHeight = GetFloat(valueLabel, "Top") - GetFloat(appliesToLabel, "Top");
            // The copy keeps every other attribute of the Time view, so Index is drawn the same
            // way but bound to the Index field.
            var indexLabel = new XElement(valueLabel);
            indexLabel.SetAttributeValue(XName.Get("Id"), indexNumericId);
            indexLabel.SetAttributeValue(XName.Get("Label"), "[UIModel]" + indexLabelId);
            indexLabel.SetAttributeValue(XName.Get("Top"), "[float]" + (GetFloat(valueLabel, "Top") + sourceHeight).ToString(CultureInfo.InvariantCulture));
            indexLabel.SetAttributeValue(XName.Get("Value"), "{ClusterBinding FieldName=Index}");
            cluster.Add(indexLabel);

            // add "Index" label for the new field

            appliesToLabel = cluster.Elements(XName.Get("Label", PanelCommon)).ElementAt(1);
            valueLabel = cluster.Elements(XName.Get("Label", PanelCommon)).ElementAt(2);

            sourceHeight = GetFloat(valueLabel, "Top") - GetFloat(appliesToLabel, "Top");
            var indexCaption = new XElement(valueLabel);
            indexCaption.SetAttributeValue(XName.Get("Id"), indexLabelId);
            indexCaption.SetAttributeValue(XName.Get("LabelOwner"), "[UIModel]" + indexNumericId);
            indexCaption.SetAttributeValue(XName.Get("Text"), "[string]Index");
            indexCaption.SetAttributeValue(XName.Get("Top"), "[float]" + (GetFloat(valueLabel, "Top") + sourceHeight).ToString(CultureInfo.InvariantCulture));
            cluster.Add(indexCaption);

            // increase height of the cluster

            cluster.SetAttributeValue(XName.Get("Height"), "[float]" + (GetFloat(cluster, "Height") + sourceHeight).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Clones the last Field, which the check requires to be the Time entry with a UInt32 type,
        /// and renames it Index, so the new field shares that type.
        /// </summary>
        private void AddIndexOfEventToMembersOfComposite(XElement members)
        {
            XElement lastField = new XElement(members.Elements(XName.Get("Field", PlatformFramework)).Last());
            lastField.SetAttributeValue(XName.Get("Name"), "Index");
            members.Add(lastField);
        }

        /// <summary>
        /// Points every element whose DataType ends with the old id at "@" plus the new id and
        /// appends "0_" to each p.DefaultValue beneath it; matches are copied to an array first so
        /// the tree can be edited in the loop.
        /// </summary>
        private void FixUpDefaultValues(XElement rootElement, TypeFixUp typeFixUp)
        {
            foreach (XElement element in (from e in rootElement.Descendants()
                                          where e.Attributes("DataType").Any(a => a.Value.EndsWith(typeFixUp.OldTypeId))
                                          select e).ToArray())
            {
                element.SetAttributeValue(XName.Get("DataType"), "@" + typeFixUp.NewTypeId);

                foreach (XElement defaultValue in element.Descendants(XName.Get("p.DefaultValue", MocCommon)))
                {
                    defaultValue.SetValue(defaultValue.Value + "0_");
                }
            }
        }

        /// <summary>
        /// Drains the queue, replacing the old id wherever an attribute value or leaf element text
        /// ends with it; each change enqueues fix-ups for its enclosing type references, so id
        /// changes spread outward through nested types.
        /// </summary>
        private void FixUpRemainingTypeReferences(XElement rootElement, Queue<TypeFixUp> typesToFixUp)
        {
            while (typesToFixUp.Count != 0)
            {
                TypeFixUp typeFixUp = typesToFixUp.Dequeue();
                string oldTypeId = typeFixUp.OldTypeId;
                string newTypeId = typeFixUp.NewTypeId;

                foreach (var attribute in
                    (from e in rootElement.Descendants()
                     from a in e.Attributes()
                     where a.Value.EndsWith(oldTypeId)
                     select a).ToArray())
                {
                    // Replace swaps every occurrence of the old id in the value, not only the
                    // trailing one.
                    attribute.SetValue(attribute.Value.Replace(oldTypeId, newTypeId));
                    ScheduleFixUpForEnclosingTypeReference(attribute.Parent, typesToFixUp);
                }

                // Same rewrite for element text; only elements without child elements are
                // matched, so ancestors of a match keep their structure.
                foreach (var element in
                    (from e in rootElement.Descendants()
                     where !e.HasElements && e.Value.EndsWith(oldTypeId)
                     select e).ToArray())
                {
                    element.SetValue(element.Value.Replace(oldTypeId, newTypeId));
                    ScheduleFixUpForEnclosingTypeReference(element.Parent, typesToFixUp);
                }
            }
        }

        /// <summary>
        /// The new id is the cache's id for the parsed first child, formatted with the "N"
        /// specifier; the old id is null when the reference has no TypeId attribute.
        /// </summary>
        private TypeFixUp GetFixUpForTypeReference(XElement typeReference)
        {
            var nittype = xmlTypeParser.ParseXmlType(typeReference.Elements().First());
            var oldTypeId = typeReference.Attribute("TypeId")?.Value;
            var newTypeId = ParsedValriTorCache.GetIdForType(nittype, out ValriTor parsedType).ToString("N", CultureInfo.InvariantCulture);
            return new TypeFixUp(oldTypeId, newTypeId);
        }

        private float GetFloat(XElement element, string attribute)
        {
            // The first seven characters, the length of "[float]", are dropped before parsing with
            // the invariant culture, so "[float]12.5" gives 12.5; a missing attribute or
            // unparsable text gives 0.
            if (!float.TryParse(element.Attribute(XName.Get(attribute))?.Value.Substring("[float]".Length), NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
            {
                return 0;
            }
            return value;
        }

        /// <summary>
        /// Requires exactly three name-bearing elements whose name attribute contains Source, Type
        /// and Time in that order, and exactly three type-bearing elements whose type ends with
        /// Int32, UInt32 and UInt32; a missing attribute counts as empty and fails.
        /// </summary>
        private bool IsEventCommonDataWithoutIndex(XElement element, string name, string type, XName elementsWithName, XName elementsWithType)
        {
            var queriedElements = element.Elements(elementsWithName);
            // Once Index has been added there are four entries, so this check keeps a second run
            // from adding it again.
            if (!queriedElements.HasExactly(3))
                return false;

            string[] xAttributes = queriedElements
                .Select(l =>
                {
                    XAttribute attribute = l.Attribute(name);
                    if (attribute == null)
                        return string.Empty;
                    return attribute.Value;
                }).ToArray();

            if (!xAttributes[0].Contains("Source") || !xAttributes[1].Contains("Type") || !xAttributes[2].Contains("Time"))
                return false;

            queriedElements = element.Elements(elementsWithType);
            if (!queriedElements.HasExactly(3))
                return false;

            string[] types = queriedElements
                .Select(l =>
                {
                    XAttribute attribute = l.Attribute(type);
                    if (attribute == null)
                        return string.Empty;
                    return attribute.Value;
                }).ToArray();

            // "UInt32" also ends with "Int32", so the first entry passes with either type.
            return types[0].EndsWith("Int32") && types[1].EndsWith("UInt32") && types[2].EndsWith("UInt32");
        }

        private void ScheduleFixUpForEnclosingTypeReference(XElement element, Queue<TypeFixUp> scheduledFixUps)
        {
            foreach (XElement typeReference in element.Ancestors(XName.Get("p.TypeReference", PlatformFramework)))
            {
                scheduledFixUps.Enqueue(GetFixUpForTypeReference(typeReference));
            }
        }

        #endregion Private Members
    }
}
