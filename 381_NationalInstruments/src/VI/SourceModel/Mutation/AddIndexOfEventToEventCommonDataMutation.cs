/*
 * Upgrades a saved document so that a three-field cluster type whose fields contain Source, Type
 * and Time (typed Int32 or UInt32, then UInt32, UInt32) gains a fourth field named Index.
 * MutateForward first scans panel Cluster elements and adds a cloned numeric control and label
 * below the existing ones. It then scans composite Members lists, appends a cloned field, and
 * computes a new type id for each enclosing type reference. Elements typed by an old id are
 * repointed, and a queue of old-to-new id pairs is drained to replace remaining usages. Each
 * replacement can queue fix-ups for further enclosing type references, and project files are left
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// Add index of eventadapter to EventCommonData typedef and clusters
    /// </summary>
    internal class AddIndexOfEventToEventCommonDataMutation : IXmlMutation
    {
        private const string ControlsDesign = "http://www.ni.com/Controls.LabVIEW.Design";
        private const string MocCommon = "http://www.ni.com/MocCommon";
        private const string PanelCommon = "http://www.ni.com/PanelCommon";
        private const string PlatformFramework = "http://www.ni.com/PlatformFramework";

        /// <summary>
        /// Rebuilds the type object from a type reference's XML so that a fresh id can be derived
        /// for the changed type.
        /// </summary>
        private readonly ValriTorXmlParserBase xmlTypeParser = new ValriTorXmlParserBase(PFTypes.Factory);

        public AddIndexOfEventToEventCommonDataMutation(Version version, DateTime dateAdded)
        {
            Version = version;
            DateAdded = dateAdded;
            // Only forward migration is offered; MutateBackward throws.
            Attributes = MutationAttributes.SupportsForwardOnly;
        }

        public Version Version { get; }

        public DateTime DateAdded { get; }

        public MutationAttributes Attributes { get; }

        public bool MutateForward(
            ref XElement rootElement,
            out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            // Project files are returned unchanged and reported as not mutated.
            if (MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var mutated = false;

            foreach (var cluster in rootElement.Descendants(XName.Get("Cluster", PanelCommon)))
            {
                // For panel clusters, names come from the Text attribute of Label elements and
                // types from the ValueType attribute of NumericText elements. The id base is
                // re-read for every match, after earlier clusters have already gained elements.
                if (IsEventCommonDataWithoutIndex(
                    cluster,
                    "Text",
                    "ValueType",
                    XName.Get("Label", PanelCommon),
                    XName.Get("NumericText", ControlsDesign)))
                {
                    // Cluster could be a BD Control or stand alone I/O 
                    // Add "Index"
                    AddIndexOfEventToCluster(
                        cluster,
                        MutationHelpers.FindMaxContentId(rootElement) + 1);

                    mutated = true;
                }
            }

            // Since the type will change and thus its typeid must change,
            // we fix up all references to the old type in the file.
            var typesToFixUp = new Queue<TypeFixUp>();

            // For composite types, both the names and the types come from Field elements, using
            // their Name and DataType attributes.
            foreach (var members in rootElement.Descendants(XName.Get("Members", PlatformFramework)))
            {
                if (IsEventCommonDataWithoutIndex(
                    members,
                    "Name",
                    "DataType",
                    XName.Get("Field", PlatformFramework),
                    XName.Get("Field", PlatformFramework)))
                {
                    // Add "Index"
                    AddIndexOfEventToMembersOfComposite(members);

                    // Find and fix up all references to the changed type. (only useful for typedefs)
                    foreach (var typeReference in members.Ancestors(XName.Get("p.TypeReference", PlatformFramework)))
                    {
                        // Computed after the Index field has been appended, so the new id
                        // describes the four-field type.
                        var fixUp = GetFixUpForTypeReference(typeReference);

                        typesToFixUp.Enqueue(fixUp);

                        // Elements whose DataType ends with the old id are repointed now, and
                        // their default values are extended for the added field.
                        FixUpDefaultValues(rootElement, fixUp);

                        // The reference takes the new id; the queued pair later catches other
                        // usages of the old id elsewhere in the file.
                        typeReference.SetAttributeValue("TypeId", fixUp.NewTypeId);
                    }

                    mutated = true;
                }
            }

            // Draining starts only after every cluster and Members list has been processed.
            FixUpRemainingTypeReferences(rootElement, typesToFixUp);

            return mutated;
        }

        public bool MutateBackward(
            ref XElement rootElement,
            out IDictionary<string, Version> addedNamespaces)
        {
            // We don't support going backwards.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Adds an index of event control and label to a cluster
        /// </summary>
        private void AddIndexOfEventToCluster(XElement cluster, uint nextId)
        {
            var indexTextUid = nextId;
            // Two consecutive ids: nextId for the control and nextId + 1 for its label, which
            // point at each other through Label and LabelOwner.
            var indexLabelUid = nextId + 1;

            // Add index label and control
            var textLabel = cluster.Elements(XName.Get("NumericText", ControlsDesign)).ElementAt(1);
            // The second and third numeric controls (Type and Time) are used; their vertical
            // spacing becomes the step for the new control.
            var textControl = cluster.Elements(XName.Get("NumericText", ControlsDesign)).ElementAt(2);

            // For example, Type at Top 20 and Time at Top 40 give a shift of 20, so the clone is
            // placed at Top 60.
            var shift = GetFloat(textControl, "Top") - GetFloat(textLabel, "Top");

            // Control
            var newIndexText = new XElement(textControl);
            // The clone keeps every attribute of the Time control except the id, label link,
            // position and binding, which now targets a cluster field named Index.
            newIndexText.SetAttributeValue(XName.Get("Id"), indexTextUid);
            newIndexText.SetAttributeValue(XName.Get("Label"), "[UIModel]" + indexLabelUid);
            newIndexText.SetAttributeValue(XName.Get("Top"), "[float]" + (GetFloat(textControl, "Top") + shift).ToString(CultureInfo.InvariantCulture));
            newIndexText.SetAttributeValue(XName.Get("Value"), "{ClusterBinding FieldName=Index}");
            cluster.Add(newIndexText);

            // Label
            textLabel = cluster.Elements(XName.Get("Label", PanelCommon)).ElementAt(1);
            // Labels are located and spaced the same way as the controls.
            textControl = cluster.Elements(XName.Get("Label", PanelCommon)).ElementAt(2);

            shift = GetFloat(textControl, "Top") - GetFloat(textLabel, "Top");

            var newIndexLabel = new XElement(textControl);
            newIndexLabel.SetAttributeValue(XName.Get("Id"), indexLabelUid);
            newIndexLabel.SetAttributeValue(XName.Get("LabelOwner"), "[UIModel]" + indexTextUid);
            newIndexLabel.SetAttributeValue(XName.Get("Text"), "[string]Index");
            newIndexLabel.SetAttributeValue(XName.Get("Top"), "[float]" + (GetFloat(textControl, "Top") + shift).ToString(CultureInfo.InvariantCulture));
            // At this point shift holds the label spacing, and that value is what the cluster
            // height grows by.
            cluster.Add(newIndexLabel);

            // Increase the size of the cluster to accommodate the new stuff.
            cluster.SetAttributeValue(
                XName.Get("Height"),
                "[float]" + (GetFloat(cluster, "Height") + shift).ToString(CultureInfo.InvariantCulture));
        }

        private void AddIndexOfEventToMembersOfComposite(XElement members)
        {
            // Clones the last field (Time, UInt32), so Index keeps its DataType and only the Name
            // changes.
            var fieldNode = new XElement(members.Elements(XName.Get("Field", PlatformFramework)).Last());

            fieldNode.SetAttributeValue(XName.Get("Name"), "Index");

            members.Add(fieldNode);
        }

        private void FixUpDefaultValues(XElement rootElement, TypeFixUp typeFixUp)
        {
            // Suffix matching is used because DataType values carry a prefix, as the "@" written
            // below shows.
            var descendantsViRef = rootElement.Descendants()
                                       .Where(
                                           e =>
                                               e.Attributes("DataType").Any(
                                                   a => a.Value.EndsWith(typeFixUp.OldTypeId)))
                                       .ToArray();

            foreach (var element in descendantsViRef)
            {
                element.SetAttributeValue(
                    XName.Get("DataType"),
                    "@" + typeFixUp.NewTypeId);

                // Appends the text 0_ to every nested p.DefaultValue, giving the stored value an
                // entry for the added field.
                foreach (var defaultValue in element.Descendants(XName.Get("p.DefaultValue", MocCommon)))
                {
                    defaultValue.SetValue(
                        defaultValue.Value + "0_");
                }
            }
        }

        private void FixUpRemainingTypeReferences(XElement rootElement, Queue<TypeFixUp> typesToFixUp)
        {
            // Runs until no pairs remain, so id changes spread outward through type references
            // that enclose changed content.
            while (typesToFixUp.Count != 0)
            {
                var typeFixUp = typesToFixUp.Dequeue();
                var oldTypeId = typeFixUp.OldTypeId;
                var newTypeId = typeFixUp.NewTypeId;

                // Fix up all remaining usages of the changed type
                var descendantsWithTypeAttribute =
                    rootElement.Descendants().SelectMany(e => e.Attributes()).Where(a => a.Value.EndsWith(oldTypeId))
                        .ToArray();

                // An element's Value includes all descendant text, so only elements without
                // child elements are matched.
                var descendantsWithTypeValueAttribute =
                    rootElement.Descendants().Where(e => !e.HasElements && e.Value.EndsWith(oldTypeId)).ToArray();


                // Replace swaps every occurrence of the old id in the value, not only the trailing
                // one that matched.
                foreach (var attribute in descendantsWithTypeAttribute)
                {
                    attribute.SetValue(attribute.Value.Replace(oldTypeId, newTypeId));
                    // Any type reference containing the edited node now describes different
                    // content, so it needs its own new id.
                    ScheduleFixUpForEnclosingTypeReference(attribute.Parent, typesToFixUp);
                }

                foreach (var element in descendantsWithTypeValueAttribute)
                {
                    element.SetValue(element.Value.Replace(oldTypeId, newTypeId));
                    ScheduleFixUpForEnclosingTypeReference(element.Parent, typesToFixUp);
                }
            }
        }

        /// <summary>
        /// An id change recorded as old id and new id, queued until every usage has been rewritten.
        /// </summary>
        private struct TypeFixUp
        {
            public TypeFixUp(string oldTypeId, string newTypeId)
            {
                OldTypeId = oldTypeId;
                NewTypeId = newTypeId;
            }

            public string OldTypeId { get; }

            public string NewTypeId { get; }
        }

        private TypeFixUp GetFixUpForTypeReference(XElement typeReference)
        {
            // The first child element of the type reference is parsed as the type definition.
            var valriTor = xmlTypeParser.ParseXmlType(typeReference.Elements().First());
            // Null when the reference has no TypeId attribute.
            var oldTypeId = typeReference.Attribute("TypeId")?.Value;
            var newTypeId = ParsedValriTorCache.GetIdForType(valriTor, out _).ToString("N", CultureInfo.InvariantCulture);
            return new TypeFixUp(oldTypeId, newTypeId);
        }

        private float GetFloat(XElement element, string attribute)
        {
            // Drops the "[float]" prefix before parsing invariantly; a missing attribute or
            // unparsable text yields 0.
            return float.TryParse(
                element.Attribute(XName.Get(attribute))?.Value.Substring("[float]".Length),
                NumberStyles.Float,
                CultureInfo.InvariantCulture,
                out var value)
                ? value
                : 0;
        }

        private bool IsEventCommonDataWithoutIndex(
            XElement element,
            string name,
            string type,
            XName elementsWithName,
            XName elementsWithType)
        {
            var elements = element.Elements(elementsWithName);

            // Any other count, such as a list that already has a fourth Index entry, is rejected,
            // so matched data is not extended twice.
            if (!elements.HasExactly(3))
            {
                return false;
            }

            var labels = elements.Select(l => l.Attribute(name)?.Value ?? string.Empty).ToArray();
            // Checks are positional and by substring: the first name must contain Source, the
            // second Type and the third Time.
            if (!labels[0].Contains("Source") ||
                !labels[1].Contains("Type") ||
                !labels[2].Contains("Time"))
            {
                return false;
            }

            elements = element.Elements(elementsWithType);

            if (!elements.HasExactly(3))
            {
                return false;
            }

            var types = elements.Select(l => l.Attribute(type)?.Value ?? string.Empty).ToArray();

            // EndsWith("Int32") also accepts "UInt32", so the first field may be either type.
            return types[0].EndsWith("Int32") &&
                   types[1].EndsWith("UInt32") &&
                   types[2].EndsWith("UInt32");
        }

        private void ScheduleFixUpForEnclosingTypeReference(
            XElement element,
            Queue<TypeFixUp> scheduledFixUps)
        {
            // Every enclosing type reference, at any depth, gets its own fix-up queued.
            foreach (var typeReference in element.Ancestors(XName.Get("p.TypeReference", PlatformFramework)))
            {
                scheduledFixUps.Enqueue(GetFixUpForTypeReference(typeReference));
            }
        }
    }
}
