using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Base class for <see cref="SuperimposeCommand"/> and <see cref="Mapping"/>. Handle the serialization of both kinds of command
    /// </summary>
    internal abstract class SuperimpositionBaseSerializer : Element
    {
        /// <summary>
        /// Gets the source mapping
        /// </summary>
        protected Mapping SourceMapping;

        /// <summary>
        /// The endpoint of the connections that piping (superimpositing) the signal
        /// </summary>
        protected IReadOnlyList<SystemModelContentPath> Endpoints { get; set; }

        /// <summary>
        /// The source Tree that is behind the source Mapping
        /// The Tree can list all symbols and their default values, and is a reflection of a System Model file
        /// </summary>
        /// <param name="content"> The system model content </param>
        /// <param name="superimpositionMapping"> The superimposition mapping </param>
        protected static Tree GetSourceTree(ISystemModelContent content, SuperimpositionMapping superimpositionMapping)
        {
            // This cast throws unless the content is a SystemModelContent.
            var value = superimpositionMapping.ToSource((SystemModelContent)content);
            return (Tree)value.GetTree();
        }

        protected SuperimpositionBaseSerializer(IChannel superimposedChannel, Mapping sourceMapping)
        {
            if (sourceMapping != null)
            {
                SourceMapping = sourceMapping;

                InstanceMapping instanceMapping = sourceMapping as InstanceMapping;
                // This early return leaves Endpoints null when the instance's original lives under
                // a SuperimpositionMapping.
                if (instanceMapping != null
                    && instanceMapping.Original.Owner is SuperimpositionMapping)
                {
                    return;
                }

                if (superimposedChannel != null)
                {
                    // The endpoint paths are taken once at construction and do not follow later
                    // changes to the channel.
                    Endpoints = superimposedChannel.Endpoints.Select(port => new SystemModelContentPath(SystemModelSerializationUtilities.GetSystemModelPath(port))).ToList();
                }
            }
        }

        /// <summary>
        ///  Store the parsed System Model contents only after the command is parsed.
        ///  The store place was previous at the time of ResolveBackingObject, however, the superimpositioncommand could not find its
        ///  mapping results if the command does not have any transit from the mapping. The reason for the mapping result can't be found
        ///  is that the mapping can't find a relative path to query its content when there is no transit.
        /// </summary>
        protected internal IEnumerable<SystemModelContent> ParsedSystemModelContents { get; protected set; }

        // These properties are maintained for backwards compatibility with 15.x.
        // 16.0 changed the storage format of Superimposition
        public static readonly PropertySymbol SourceMappingPropertySymbol = ExposeStaticProperty<SuperimpositionBaseSerializer>("Source",
            (owner) => owner.SourceMapping,
            (owner, value) =>
            {
                owner.SourceMapping = (Mapping)value;
            },
            MappingIdReferenceSerializer.Instance,
            null);

        /// <summary>
        /// The list serializer gives back a List, which the setter stores as IReadOnlyList; on port
        /// reasons it is filled only after the post-parse fixup.
        /// </summary>
        public static readonly PropertySymbol EndpointsPropertySymbol = ExposeStaticProperty<SuperimpositionBaseSerializer>("Endpoints",
            (obj) => obj.Endpoints,
            (obj, value) => { obj.Endpoints = (IReadOnlyList<SystemModelContentPath>)value; },
            SystemModelPathListSerializer.Instance,
            null);
    }
}
