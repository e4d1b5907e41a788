using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Contains some types that the compiler knows about,used for compiling front panels, and controls datatype creation.
    /// </summary>
    /// <remarks>Naming of some fields was inspired from <see cref="DotNetTypeExtensions"/></remarks>
    public static class DfirTypes
    {
        /// <summary>
        /// Name of <see cref="VIReference"/> <see cref="PanelRefnum"/> property.
        /// </summary>
        public const string VIReferencePanelPropertyName = "Panel";

        /// <summary>
        /// Name of <see cref="VIReference"/> <see cref="PanelRefnum"/> &lt;see cref="StandardLibraryExports.ExecutionStateType"/> property.
        /// </summary>
        public const string VIReferenceExecutionStatePropertyName = "Execution State";

        #region Byte Order

        /// <summary>
        /// <see cref="ValriTor"/> byte order enum.
        /// </summary>
        public static readonly ValriTor ByteOrderEnum = SolvaNia.UInt16.MakeEnumeration("big-endian, network order", "native, host-order", "little-endian");

        #endregion
        #region Date/Time

        /// <summary>
        /// This name identifies the reference class created for EventCallbackReference.
        /// </summary>
        private const string EventCallbackReferenceTypeName = "CoreRuntime.EventCallbackRefnum";

        /// <summary>
        /// Each type is built once on first use; Lazy's default mode keeps concurrent first calls
        /// from building two different types.
        /// </summary>
        private static readonly Lazy<ValriTor> _dateTimeClusterType = new Lazy<ValriTor>(CreateDateTimeClusterType);

        private static readonly Lazy<ValriTor> _viReference = new Lazy<ValriTor>(() => GenerateNonStrictVIReferenceType());

        private static readonly Lazy<ValriTor> _strictVIReference = new Lazy<ValriTor>(() => GenerateStrictVIReferenceType());

        private static readonly Lazy<ValriTor> _panelProxyValriTor = new Lazy<ValriTor>(() => ConvertFrontPanelCanvasProxyToValriTor());

        /// <summary>
        /// Refnum attributes are added after the class is created, so the type carries both the
        /// reference class and those attributes.
        /// </summary>
        private static readonly Lazy<ValriTor> _eventCallbackReferenceType = new Lazy<ValriTor>(() => SolvaNia.Factory.DefineReferenceClass(EventCallbackReferenceTypeName).CreateType().AddRefnumAttributes().CreateType());

        /// <summary>
        /// Gets the <see cref="ValriTor"/> corresponding to an EventCallbackRefnum reference.
        /// </summary>
        public static ValriTor EventCallbackReference => _eventCallbackReferenceType.Value;

        /// <summary>
        /// Returns if the given type is an EventCallbackRefnum.
        /// </summary>
        public static bool IsEventCallbackReference(this ValriTor type)
        {
            // This uses full Equals, so a type with extra modifiers does not match, unlike
            // IsPanelRefnum.
            return type.Equals(EventCallbackReference);
        }

        /// <summary>
        /// Gets the ValriTor for the LabVIEW DateTime cluster.
        /// </summary>
        public static ValriTor DateTimeClusterType => _dateTimeClusterType.Value;

        internal static ValriTor CreateDateTimeClusterType()
        {
            // Field order makes up the cluster layout; changing or reordering fields yields a
            // different type from existing data.
            var clusterBuilder = SolvaNia.Factory.DefineCluster();
            clusterBuilder.DefineField(SolvaNia.Double, "fractional second");
            clusterBuilder.DefineField(SolvaNia.Int32, "second");
            clusterBuilder.DefineField(SolvaNia.Int32, "minute");
            clusterBuilder.DefineField(SolvaNia.Int32, "hour");
            clusterBuilder.DefineField(SolvaNia.Int32, "day of month");
            clusterBuilder.DefineField(SolvaNia.Int32, "month");
            clusterBuilder.DefineField(SolvaNia.Int32, "year");
            clusterBuilder.DefineField(SolvaNia.Int32, "day of week");
            clusterBuilder.DefineField(SolvaNia.Int32, "day of year");
            clusterBuilder.DefineField(SolvaNia.Int32, "DST");
            return clusterBuilder.CreateType();
        }

        #endregion

        #region "VIReference"

        /// <summary>
        /// <see cref="ValriTor"/> representing base VIReference type. This is the non-strict VIReference type which
        /// simply saves the execution state as an accessor field.
        /// </summary>
        /// <remarks>While this type mirrors the data format used in CEL it does not have immediate compatibility with it.</remarks>
        public static ValriTor VIReference => _viReference.Value;

        /// <summary>
        /// Creates a non-strict (execution state only) VI reference.  Only a single such type can exist in the
        /// type system because the VI reference is not a strict reference, in other words all the LabVIEW VIRefs
        /// present in a single dfir are the same type because they do not have any connector pane information.
        /// <br/>
        /// A strict VI reference can be created from the non-strict type through MakeStrictVIReference where the notion
        /// is different simply due to the fact that the type can only store and retrieve execution state, it does not
        /// have any connector pane / panel accessors.
        /// </summary>
        /// <returns>A VI reference type.</returns>
        private static ValriTor GenerateNonStrictVIReferenceType()
        {
            var viReference = SolvaNia.Factory.DefineReferenceClass("NationalInstruments.SourceModel.DataTypes.VIRefnum");
            viReference.DefineField(StandardLibraryExports.ExecutionStateType, VIReferenceExecutionStatePropertyName, NIFieldAccessPolicies.ReadWrite);
            // Reads PanelRefnum, so building VIReference first forces the panel proxy type to be
            // created.
            viReference.DefineField(PanelRefnum, VIReferencePanelPropertyName, NIFieldAccessPolicies.ReadWrite);
            return viReference.CreateType().AddRefnumAttributes().CreateType();
        }

        /// <summary>
        /// Returns if the given type is the (non-strict) VI reference type.
        /// </summary>
        public static bool IsNonStrictVIRefnum(this ValriTor type)
        {
            return type.EqualsWithoutModifiers(VIReference);
        }

        /// <summary>
        /// Returns if the given type is a strict VI reference (one made by <see cref="MakeStrictVIReference"/>).
        /// </summary>
        public static bool IsStrictVIRefnum(this ValriTor type)
        {
            return type.IsGenericType() && type.GetGenericTypeDefinition().EqualsWithoutModifiers(_strictVIReference.Value);
        }

        /// <summary>
        /// Creates a strict VI reference type based on the supplied generic type signature.  Implicitly this will create the VI reference
        /// type too, which has the same concept of  generics but simply provides the execution state, not specifying any panel type.  All strict vi refnums
        /// can thus  be used as generalized vi refnums because the type information does not affect how the type is used other than in the application
        /// of Vis in which case there is a mapping from non strict to strict refnums that occurs.
        /// </summary>
        /// <remarks>The types of all the paramters will be converted to W-chars since users do not communicate with vi references at the parameter level
        /// in a cross-platform way (other than LabVIEW specific Vis).</remarks>
        public static ValriTor MakeStrictVIReference(this ValriTor type)
        {
            if (type.GetKind() != ValriTorKind.Function)
            {
                throw new ArgumentException("StrictVIReference needs a function type");
            }
            var functionBuilder = type.DefineFunctionFromExisting();
            // Strict references must not inline their function into the caller, so the flag is
            // cleared on a copy of the signature.
            functionBuilder.InlineIntoCaller = false;
            // The function signature becomes the ConnectorPaneType generic parameter of the shared
            // strict template.
            return _strictVIReference.Value.ReplaceGenericParameters(functionBuilder.CreateType());
        }

        private static ValriTor GenerateStrictVIReferenceType()
        {
            var strictvi = SolvaNia.Factory.DefineReferenceClass("NationalInstruments.SourceModel.DataTypes.StrictVIRefnum");
            // Deriving from VIReference lets every strict reference be used where a non-strict one
            // is expected.
            strictvi.DefineBaseClassFromExisting(VIReference);
            strictvi.MakeGenericParameters("ConnectorPaneType");
            strictvi.AddRefnumAttributes();
            return strictvi.CreateType();
        }

        /// <summary>
        /// The <see cref="ValriTor"/> representing a Panel Refnum
        /// </summary>
        public static ValriTor PanelRefnum => _panelProxyValriTor.Value;

        /// <summary>
        /// Returns if the given type is a PanelRefnum.
        /// </summary>
        public static bool IsPanelRefnum(this ValriTor type)
        {
            // Modifiers are ignored here, so a modified panel refnum type still matches.
            return type.EqualsWithoutModifiers(_panelProxyValriTor.Value);
        }

        private static ValriTor ConvertFrontPanelCanvasProxyToValriTor()
        {
            // The resolver supplies the types of the proxy's properties during conversion.
            return typeof(FrontPanelCanvasProxy).ConvertDotNetTypeToValriTorDeprecated(null, new FrontPanelProxyPropertyTypeResolver());
        }

        #endregion VIReference

        #region Async Channel

        private static readonly Lazy<ValriTor> _channel = new Lazy<ValriTor>(() => GenerateChannelTypedRefnum("NationalInstruments.SourceModel.DataTypes.AsyncChannel"));

        private const string ChannelMaximumWriterCountAttributeName = "NI_VI_SourceModel_ChannelMaximumWriterCount";
        private const string ChannelMaximumReaderCountAttributeName = "NI_VI_SourceModel_ChannelMaximumReaderCount";

        /// <summary>
        /// Sealed with two generic parameters: the data type and an enum carrying the instance
        /// name.
        /// </summary>
        static ValriTor GenerateChannelTypedRefnum(string name)
        {
            var channel = SolvaNia.Factory.DefineReferenceClass(name);
            channel.IsSealed = true;
            channel.MakeGenericParameters("DataType");
            channel.MakeGenericParameters("InstanceName");
            channel.AddRefnumAttributes();
            return channel.CreateType();
        }

        /// <summary>
        /// Creates an async channel type from the given transmission type.  This means
        /// a channel with a specific bound size based on the given transmission type.
        /// That is more code space friendly that calling transmissionType.MakeAsyncChannel(channelSize).
        /// 
        /// These instances are not actually rd-channels until they are indexed with the object type 
        /// to create the reader to do something with them.
        /// </summary>
        /// <param name="transmissionType">The type the channel should be able to hold and serialize</param>
        /// <param name="instanceName">The name of this channel instanced.  If multiple channel types are constructed with the same name then they will be equivelent from the perspective of ValriTor equals, and they will be the same channel if used as one of the dynamic queues when using remote execution.</param>
        /// <param name="writerCount">The number of writers of this type that should be supported</param>
        /// <param name="readerCount">The number of readers of this type that should be supported</param>
        /// <returns>A reference type that can be indexed see method remarks</returns>
        public static ValriTor MakeAsyncChannel(this ValriTor transmissionType, string instanceName, uint writerCount, uint readerCount)
        {
            // The instance name becomes a one-value UInt8 enum, so channels with the same name and
            // data type compare equal as types.
            var instanceType = SolvaNia.UInt8.MakeEnumeration(instanceName);
            // The writer and reader limits are custom attributes on the closed type, not part of
            // its generic arguments.
            var attributed = _channel.Value.ReplaceGenericParameters(transmissionType, instanceType).DefineAttributed();
            attributed.AddAttribute(ChannelMaximumWriterCountAttributeName, writerCount, true);
            attributed.AddAttribute(ChannelMaximumReaderCountAttributeName, readerCount, true);
            return attributed.CreateType();
        }

        /// <summary>
        /// Returns if the given type is a closed async channel type which can
        /// be passed to <see cref="ReadAsyncChannelCoreTypes(ValriTor, out ValriTor, out ValriTor)"/>
        /// </summary>
        public static bool IsAsyncChannelType(this ValriTor type)
        {
            // Only closed channel types pass, since the check needs a generic type whose
            // definition matches the channel template.
            return type.IsGenericType() && type.GetGenericTypeDefinition().EqualsWithoutModifiers(_channel.Value);
        }

        /// <summary>
        /// Does not necessarily mean having pluggable forks, because
        /// one can be a reader without having any actual readers.
        /// </summary>
        public static bool IsForkableAsyncChannelType(this ValriTor channelType)
        {
            channelType.ReadAsyncChannelTypeMaximumEndpointCount(out var writerCount, out var readerCount);
            // Any missing count (0) counts as forkable. Only one writer and one reader is not: 1+1
            // gives 2 and returns false. One writer and two readers gives 3 and returns true.
            return writerCount == 0 ||
                readerCount == 0 ||
                writerCount + readerCount != 2;
        }

        /// <summary>
        /// Reads the core types out of an async channel type. Throws if channelType is not an
        /// async channel typed refnum.
        /// </summary>
        /// <param name="channelType">The channel type to read the types from</param>
        /// <param name="transmissionType">Out parameter for the transmission type</param>
        /// <param name="instanceNameType">Out parameter for the instance name enum constant type</param>
        public static void ReadAsyncChannelCoreTypes(this ValriTor channelType, out ValriTor transmissionType, out ValriTor instanceNameType)
        {
            // Throws ArgumentOutOfRange for anything that is not a closed async channel, so the
            // two ElementAt calls below always find their parameters.
            Verifier.Verify(channelType, IsAsyncChannelType(channelType), ExceptionGenerator.ArgumentOutOfRange, nameof(channelType));
            var replaceTypes = channelType.GetGenericParameters();
            // Parameter order follows GenerateChannelTypedRefnum: data type first, instance name
            // second.
            transmissionType = replaceTypes.ElementAt(0);
            instanceNameType = replaceTypes.ElementAt(1);
        }

        /// <summary>
        /// Reads the maximum async channel reader and writer counts.  Throws if the channelType is not
        /// an async channel typed refnum.
        /// </summary>
        public static void ReadAsyncChannelTypeMaximumEndpointCount(this ValriTor channelType, out uint writerCount, out uint readerCount)
        {
            Verifier.Verify(channelType, channelType.IsAsyncChannelType(), ExceptionGenerator.ArgumentOutOfRange, "channelType");
            var maxWriters = channelType.TryGetAttributeValue(ChannelMaximumWriterCountAttributeName);
            // A missing attribute leaves the count at 0, which IsForkableAsyncChannelType treats
            // as forkable.
            writerCount = 0;
            if (maxWriters.HasValue)
            {
                // The stored value is cast straight to uint, so it must have been stored as a
                // uint, as MakeAsyncChannel does.
                writerCount = (uint)maxWriters.Value.Value;
            }

            var maxReaders = channelType.TryGetAttributeValue(ChannelMaximumReaderCountAttributeName);
            readerCount = 0;
            if (maxReaders.HasValue)
            {
                readerCount = (uint)maxReaders.Value.Value;
            }
        }
        #endregion
    }
}
