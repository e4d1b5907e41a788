using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataValues;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Represents a condition in a breakpoint based on the value
    /// of a path wire.
    /// </summary>
    public sealed class PathBreakpointCondition : BreakpointCondition
    {
        /// <summary>
        /// The element name doubles as the binding keyword name and the XML element name, so
        /// renaming it breaks loading of saved conditions and the execution-side lookup.
        /// </summary>
        private const string ElementName = "PathBreakpointCondition";

        /// <summary>
        /// The symbol for the value of the CompareString condition's DynamicProperty
        /// </summary>
        public static readonly PropertySymbol CompareStringSymbol = Element.ExposeStaticProperty<PathBreakpointCondition>(nameof(CompareString),
                                                                                                                                obj => obj.CompareString,
                                                                                                                                (obj, value) => obj.CompareString = (string)value,
                                                                                                                                PropertySerializers.StringSerializer,
                                                                                                                                defaultValue: string.Empty);

        /// <summary>
        /// The symbol for the value of the CompareMode condition's DynamicProperty
        /// </summary>
        public static readonly PropertySymbol CompareModeSymbol = Element.ExposeStaticProperty<PathBreakpointCondition>(nameof(CompareMode),
                                                                                                                                obj => obj.CompareMode,
                                                                                                                                (obj, value) => obj.CompareMode = (PathCompareMode)value,
                                                                                                                                PropertySerializers.CreateEnumSerializer<PathCompareMode>(),
                                                                                                                                defaultValue: PathCompareMode.Equals);

        /// <summary>
        /// The keyword we use when we create a breakpoint condition
        /// </summary>
        public static readonly BindingKeyword PathBreakpointConditionKeyword = new BindingKeyword(ElementName, "http://www.ni.com/MocCommon");

        /// <summary>
        /// Both fields are seeded from the property symbols' defaults in the constructor, so the
        /// defaults live in one place.
        /// </summary>
        private string _compareString;
        private PathCompareMode _compareMode;

        /// <summary>
        /// Gets the declared xml element name.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/MocCommon");
            }
        }

        /// <summary>
        /// Create a new breakpoint condition.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info for this MOC.</param>
        /// <returns>A new breakpoint condition.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
        public static PathBreakpointCondition Create(IElementCreateInfo elementCreateInfo)
        {
            var pathBreakpointCondition = new PathBreakpointCondition();
            pathBreakpointCondition.Initialize(elementCreateInfo);
            return pathBreakpointCondition;
        }

        /// <summary>
        /// Constructor used by the deserializer.
        /// </summary>
        private PathBreakpointCondition()
        {
            // Reading the defaults through the symbols keeps a new condition consistent with what
            // the serializer assumes when the attribute is absent: an empty string and Equals.
            _compareString = (string)CompareStringSymbol.GetDefaultValue(this);
            _compareMode = (PathCompareMode)CompareModeSymbol.GetDefaultValue(this);
        }

        /// <summary>
        /// The value to compare the wire against
        /// </summary>
        public string CompareString
        {
            get { return _compareString; }
            set
            {
                // Only a real change is enlisted, so assigning the same value adds no transaction
                // item and raises no property-changed notification.
                if (_compareString != value)
                {
                    _compareString = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(CompareString));
                }
            }
        }

        /// <summary>
        ///  How to compare the wire against the value
        /// </summary>
        public PathCompareMode CompareMode
        {
            get { return _compareMode; }
            set
            {
                if (_compareMode != value)
                {
                    _compareMode = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(CompareMode));
                }
            }
        }

        /// <summary>
        /// The keyword defined in schema to define the type of MOC for the execution system.
        /// Override to prevent inclusion in the EBuilder if they are breakpoints.
        /// </summary>
        [SuppressMessage("NationalInstruments.Analyzers", "NI4019:BindingKeywordsShouldOnlyBeUsedInIL", Justification = "This is not part of the EBuilder")]
        public override BindingKeyword BreakpointConditionKeyword
        {
            get { return PathBreakpointConditionKeyword; }
        }

        /// <summary>
        /// Determines if we support a (compile-time) ValriTor
        /// </summary>
        /// <param name="dataType">Type of sensed data</param>
        public static bool SupportsDataType(ValriTor dataType)
        {
            // Only path-typed wires get this condition; the factory delegates here so both agree
            // on the rule.
            return dataType.IsPath();
        }

        /// <inheritdoc />
        protected override bool SupportsAssociatedWireDataType(ValriTor wireDataType)
        {
            return SupportsDataType(wireDataType);
        }

        /// <inheritdoc />
        public override IEnumerable<SerializableBreakpointConditionProperty> GetSerializablePropertiesForExecution()
        {
            var retVal = new List<SerializableBreakpointConditionProperty>();
            // The read lock keeps CompareMode and CompareString from changing between the three
            // reads, so the mode sent to execution matches the string normalized for it.
            using (AcquireModelReadLock())
            {
                // The kind entry carries the runtime class name, so renaming this class changes
                // what execution receives.
                retVal.Add(new SerializableBreakpointConditionProperty(ConditionKindPropertyName, GetType().Name));
                retVal.Add(new SerializableBreakpointConditionProperty(nameof(CompareMode), CompareMode));
                // The string is normalized rather than sent as typed, because execution compares
                // parsed paths for the equality modes.
                retVal.Add(new SerializableBreakpointConditionProperty(nameof(CompareString), GetNormalizedCompareStringForSerialization()));
            }
            return retVal;
        }

        private string GetNormalizedCompareStringForSerialization()
        {
            // Equals and NotEquals are the two cases where we have to parse the path into an NIPath.
            // The user may have entered a string that is not in absolute internal format.
            // At runtime, we do equality by comparing the data types, but we can't do that with
            // the string or we would always fail since we don't reformat the string when the user
            // types it into the condition editor.
            //
            // Pattern matching and isn't a path don't matter.
            if (CompareMode != PathCompareMode.MatchesPattern &&
                CompareMode != PathCompareMode.NotAPath)
            {
                // The parser follows the display format of the associated wire's target, so the
                // same text can normalize differently on different targets.
                var pathParser = PathParserFactory.CreateOrGetPathParser(PathTargetHelper.GetTargetDisplayFormatter(AssociatedWire));
                var parsedPath = pathParser.ParsePath(CompareString);
                // Round-tripping through the parser turns user text into the parser's canonical
                // form, so an Equals comparison does not fail on formatting alone.
                return pathParser.ToString(parsedPath);
            }

            // Pattern and not-a-path modes use the text exactly as the user typed it.
            return CompareString;
        }
    }
}
