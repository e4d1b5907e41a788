using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// UserDefinedDiagramEvent is a custom diagram event.
    /// </summary>
    public class UserDefinedDiagramEvent : DiagramEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedDiagramEvent"/> class
        /// with a given owner, index, name, and data type.
        /// </summary>
        /// <param name="owner">Owner of the event.</param>
        /// <param name="index">index of the user defined diagram event.</param>
        /// <param name="name">Name of the user defined diagram event.</param>
        /// <param name="dataType">Type of the event.</param>
        public UserDefinedDiagramEvent(LeftDynamicEventRegistration owner, uint index, string name, ValriTor dataType)
            : base(EventSourceType.UserDefinedDynamicEvent, owner, "UE" + index.ToString(), index, name, dataType, PFTypes.EmptyCluster, false, false)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<string> DefaultEventDataNodeProperties
        {
            get
            {
                // An unset or empty data type has no fields, so the base list is used instead.
                if (EventDataType.IsUnset() || EventDataType.IsEmptyCluster())
                {
                    return base.DefaultEventDataNodeProperties;
                }

                var exposedProperties = new List<string>();

                // A cluster with members exposes one property per field name; any other type,
                // including an empty-membered cluster, is exposed as a single property named after
                // the event.
                if (EventDataType.IsCluster() && EventDataType.GetMembers().Any())
                {
                    foreach (ValriTor @field in EventDataType.GetFields())
                    {
                        exposedProperties.Add(@field.GetName());
                    }
                }
                else
                {
                    exposedProperties.Add(EventName);
                }

                // Filtering is lazy, so ShouldExposeProperty runs each time the result is
                // enumerated.
                return exposedProperties.Where(n => ShouldExposeProperty(n));
            }
        }
    }
}
