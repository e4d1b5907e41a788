/*
 * Defines the persistence schema for one XML namespace and, through Mutations, the ordered list of
 * XML mutations that upgrade documents saved under earlier versions of that namespace. The class
 * attributes register it as a shared composition part and as a parsable schema for the namespace
 * constant and version constant. Every XName built in Mutations uses the same namespace constant
 * that NamespaceName returns, so the namespace string lives in one place. Mutations is an
 * iterator, so each enumeration builds new mutation objects, and the mutations that take Host read
 * the base class's Host at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx
{
    /// <summary>
    /// Shared creation policy makes the composition container hand out one instance of this schema,
    /// and the second attribute binds the namespace name and CurrentVersion to the type.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public class DAQmxNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// A unique name for this type of schema
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/FlexLogger/DAQmx";

        /// <summary>
        /// Current Version of this schema
        /// </summary>
        private const string CurrentVersion = "9.0.0f0";

        /// <summary>
        /// Ctor
        /// </summary>
        public DAQmxNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion are parsed from the same constant, so editing
            // CurrentVersion moves both values together.
            this.Version = CurrentVersion.Parse();
            this.OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// The title of this schema.
        /// </summary>
        public override string FeatureSetName
        {
            // The title comes from the localized resource class rather than from a literal, so it
            // follows the resource lookup.
            get { return LocalizedStrings.FeatureSetName; }
        }

        /// <summary>
        /// The actual parsable xml namespace that this schema covers.
        /// </summary>
        public override string NamespaceName
        {
            // Returns the same constant passed to the class attribute and used in every XName
            // below, which keeps the registered name and the mutated element names in step.
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// The mutations to get from the previous version of this schema to this version.
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations
        {
            get
            {
                // Inherited mutations are yielded first, so consumers receive them ahead of every
                // schema-specific mutation, and the remaining entries follow in exactly the
                // written order.
                foreach (var mutation in base.Mutations)
                {
                    yield return mutation;
                }
                yield return new Mutations.SampleTimingMutation();
                yield return new Mutations.MillivoltToVoltBridgeRangeMutation();
                yield return new Mutations.AddElectricalRangeUnitMutation();
                yield return new Mutations.PhysicalUnitMutation();
                yield return new Mutations.ChannelAdapterMutation();
                // The one-argument XName.Get makes UseHardwareRange a name with no namespace,
                // while ThermocoupleSensor is qualified by the schema namespace, matching
                // unprefixed attributes on namespaced elements.
                yield return new RemoveAttributeMutation(XName.Get("ThermocoupleSensor", ParsableNamespaceName), XName.Get("UseHardwareRange"),
                    "5.3.0d4", new DateTime(2017, 11, 28));
                yield return new Mutations.MarketingNameToDeviceLabelMutation();
                // Same pattern as above: the unqualified RequiresOwnTask attribute is removed from
                // ModuleModel elements in the schema namespace.
                yield return new RemoveAttributeMutation(XName.Get("ModuleModel", ParsableNamespaceName),
                    XName.Get("RequiresOwnTask"), "5.3.0f0", new DateTime(2018, 1, 4));
                // The fragment sets its default xmlns to the schema namespace so the parsed
                // SampleTiming element lands in that namespace rather than in no namespace, and
                // its attribute values carry bracketed type prefixes such as [double]100.
                yield return new Mutations.AddElementMutation(
                    XName.Get("DAQmxProcessingElement", ParsableNamespaceName),
                    "<SampleTiming Level=\"[SampleRateLevel]Counter\" Units=\"[Unit]Hertz\" Value=\"[double]100\" xmlns=\"" +
                    ParsableNamespaceName + "\" />", null, "6.0.0d0", new DateTime(2018, 1, 30));
                yield return new Mutations.ElectricalUnitMutation();
                yield return new Mutations.ChassisModelMutation();
                // Add Sample Timing element to digital tasks
                yield return new Mutations.AddElementMutation(XName.Get("DAQmxProcessingElement", ParsableNamespaceName),
                    "<SampleTiming Level=\"[SampleRateLevel]Digital\" Units=\"[Unit]Hertz\" Value=\"[double]10\" xmlns=\"" +
                    ParsableNamespaceName + "\" />", null, "6.1.0d0", new DateTime(2018, 4, 25));
                // Unlike the SampleTiming fragments, this OnDemandTiming fragment carries only a
                // Level attribute, with no Units or Value.
                yield return new Mutations.AddElementMutation(XName.Get("DAQmxProcessingElement", ParsableNamespaceName),
                    "<OnDemandTiming Level=\"[SampleRateLevel]OnDemand\" xmlns=\"" +
                    ParsableNamespaceName + "\" />", null, "6.1.0f0", new DateTime(2018, 6, 13));
                yield return new Mutations.RemoveUseHardwareRangeMutation(Host);
                yield return new Mutations.AddFilterMutation(Host);
                yield return new Mutations.BidirectionalModuleModelMutation();
                yield return new Mutations.ResamplerOutputMutation();
                yield return new Mutations.ChassisStyleProviderMutation(Host);
                yield return new Mutations.RemoveResamplerFromDigitalAndCounterMutation();
                yield return new Mutations.PerChannelBidirectionalModuleModelMutation();
                yield return new Mutations.OneOptionHardwareRangeMutation(Host);
                yield return new Mutations.HardwareDisplayStrategyMutation();
                yield return new Mutations.InputOutputChannelAdapterMutation();
                yield return new Mutations.PositionEncoderInputModelToSpecificTypeMutation();
                yield return new Mutations.SensorPowerExcitationModelMutation();
                yield return new Mutations.CounterDigitalFilterTypeMutation();
                yield return new Mutations.ScalePropertyModelMutation();
                yield return new Mutations.FieldDaqToDeviceTypeMutation();
                yield return new Mutations.ValuePerPulseMutation();
                yield return new Mutations.AddLowpassFilterMutation(Host);
                yield return new Mutations.AddChassisTimingModelMutation();
                yield return new Mutations.AccessoryIdentifierChannelAdapterMutation();
                yield return new Mutations.TimingOwnerMutation();
                yield return new Mutations.UnscaledOutputTagMutation();
                // Unlike the RemoveAttributeMutation entries, this rename receives its version
                // already parsed and is flagged with MutationAttributes.AffectsTunable.
                yield return new ElementRenameMutation(XName.Get("CustomAdcTimingModeBasedFilterModel", ParsableNamespaceName),
                    XName.Get("CSeriesCustomAdcTimingModeBasedFilterModel", ParsableNamespaceName), "7.1.0f0".Parse(), new DateTime(2019, 10, 11), MutationAttributes.AffectsTunable);
                yield return new Mutations.ConnectorModelMutation();
                yield return new Mutations.ChannelSubsystemModelMutation();
                yield return new Mutations.ChannelSubsystemTimingMutation();
                yield return new Mutations.DigitalChannelSubsystemModelSplitByTypeMutation();
                yield return new Mutations.DigitalChannelSubsystemModelAddPortMutation();
                yield return new Mutations.LegacyCounterTimingModelMutation();
                yield return new Mutations.DigitalFilterModelMutation(Host);
                yield return new Mutations.RemoveCustomUnitsMutation();
                yield return new Mutations.AnalogOutputChannelSupportedDataTypeMutation();
                yield return new Mutations.LegacyCounterSourceMutation();
                yield return new Mutations.OutputWrittenValueMutation();
				yield return new Mutations.DeviceTypeToDeviceFamilyAndBusTypeMutation();
            }
        }
    }
}
