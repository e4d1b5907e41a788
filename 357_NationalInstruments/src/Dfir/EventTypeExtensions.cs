using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Utility class to make some EventInfo operations easier.
    /// </summary>
    public static class EventTypeExtensions
    {
        /// <summary>
        /// Gets an <see cref="ValriTor"/> that a LabVIEW event of the same signature would 
        /// use for it's event data.
        /// </summary>
        /// <param name="eventType">LabVIEW event type.</param>
        /// <returns>
        /// Type of all event parameters bundled together in n event data cluster.  If there is only one 
        /// parameter, the type of that parameter is returned instead of a cluster.  If there are no 
        /// parameters, the empty cluster is returned.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">Thrown when <paramref name="eventType"/> is not an event method.</exception>
        public static ValriTor GetEventParameterCluster(this ValriTor eventType)
        {
            // Without the passing rule, every parameter is included whatever its direction.
            return eventType.GetEventParameterCluster(false);
        }
        
        /// <summary>
        /// Gets an <see cref="ValriTor"/> that a LabVIEW event of the same signature would 
        /// use for it's event data.
        /// </summary>
        /// <param name="eventType">LabVIEW event type.</param>
        /// <param name="considerInputParameterPassingRule">Set to true to consider input parameter passing rules. Non-input (parameters with other passing rules) will always be ignored.</param>
        /// <returns>Type of all event parameters bundled together in n event data cluster.  If there is only one 
        /// parameter, the type of that parameter is returned instead of a cluster.  If there are no 
        /// parameters, the empty cluster is returned.</returns>
        /// <exception cref="System.InvalidOperationException">Thrown when <paramref name="eventType" /> is not an event method.</exception>
        public static ValriTor GetEventParameterCluster(this ValriTor eventType, bool considerInputParameterPassingRule)
        {
            if (!eventType.IsEvent())
            {
                throw new System.InvalidOperationException("Type is not an event:" + eventType.AsFormattedStringSingleLine);
            }
            
            int paramCount = 0;
            var dataType = ValriTor.Unset;
            NIClusterBuilder eventDataBuilder = SolvaNia.Factory.DefineCluster();

            foreach (var eventParam in eventType.GetParameters())
            {
                // With the flag set, parameters with no input passing rule are skipped and do not
                // count toward the total.
                if (!considerInputParameterPassingRule || eventParam.GetInputParameterPassingRule() != NIParameterPassingRule.None)
                {
                    // dataType ends up holding the last included parameter, which is the only one
                    // when the count is 1.
                    dataType = eventParam.GetDataType();
                    eventDataBuilder.DefineField(dataType, eventParam.GetName());
                    paramCount++;
                }
            }
            switch (paramCount)
            {
                case 0: // No dynamic data - Empty Cluster
                    return PFTypes.EmptyCluster;
                // One cluster parameter is returned as is instead of wrapped in a one-field
                // cluster; a single non-cluster parameter still gets wrapped.
                case 1 when dataType.IsCluster(): // Dynamic event is a cluster - use the same type as the dynamic ref
                    return dataType;
                default: // Build the resulting cluster based on input event
                    return eventDataBuilder.CreateType();
            }
        }
    }
}
