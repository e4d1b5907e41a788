/*
 * Builds a run-time graph of a Wire. First it makes one JointInfo per WireJoint and records each
 * in a map keyed by a string of the joint's coordinates, terminal flag and neighbour count. Then
 * it makes one WireSegmentInfo per WireSegment, whose constructor looks up its two joints through
 * GetJoint and links them as neighbours. Joints must be registered before segments are built.
 * Otherwise GetJoint would create the joints lazily while segments are constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.SourceModel.Modeling;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    public class WireInfo
    {
        /// <summary>
        /// This holds a run-time list of all the segments of the wire. 
        /// </summary>
        internal List<WireSegmentInfo> Segments { get; private set; }

        /// <summary>
        /// This holds a run-time list of all the joints of the wire. 
        /// </summary>
        internal List<JointInfo> Joints { get; private set; }

        internal Diagram Diagram { get; private set; }

        internal string Identifier { get; private set; }

        public Wire OriginalWire { get; private set; }

        private Dictionary<string, JointInfo> _jointMap;

        /// <summary>
        /// Joints with equal X, Y, terminal presence and adjacent-joint count share a key. For
        /// example, a joint at (10, 20) with no terminal and two neighbours gives "10,20,False,2".
        /// </summary>
        private static string GetJointString(WireJoint joint)
        {
            StringBuilder outputString = new StringBuilder();
            outputString.Append(joint.X);
            outputString.Append(",");
            outputString.Append(joint.Y);
            outputString.Append(",");
            outputString.Append(joint.Terminal != null);
            outputString.Append(",");
            outputString.Append(joint.AdjacentJoints.Count);
            return outputString.ToString();
        }

        internal JointInfo GetJoint(WireJoint joint)
        {
            JointInfo jointInfo = null;
            // A key match returns the registered instance, even if it came from a different
            // WireJoint with the same key.
            if (_jointMap.TryGetValue(WireInfo.GetJointString(joint), out jointInfo))
            {
                return jointInfo;
            }

            // For an unregistered key, it adds a new JointInfo to both the map and the Joints
            // list, so later lookups of the same key reuse it.
            jointInfo = new JointInfo(joint, this);
            _jointMap[WireInfo.GetJointString(joint)] = jointInfo;
            this.Joints.Add(jointInfo);
            return jointInfo;
        }

        internal WireInfo(Wire wire)
        {
            this.OriginalWire = wire;
            this.Identifier = wire.Identifier;
            this.Diagram = wire.Diagram;

            this.Segments = new List<WireSegmentInfo>();
            _jointMap = new Dictionary<string, JointInfo>();
            this.Joints = new List<JointInfo>();

            JointInfo jointInfo;
            // If two joints produce the same key, the later one replaces the earlier in the map,
            // but both remain in Joints.
            foreach (WireJoint joint in wire.Joints)
            {
                jointInfo = new JointInfo(joint, this);
                _jointMap[WireInfo.GetJointString(joint)] = jointInfo;
		        this.Joints.Add(jointInfo);
            }

            # region Wire segments construction

            WireSegmentInfo createdSegmentInfo;
            // This runs after the joint loop, so each segment links the JointInfos registered
            // above.
            foreach (WireSegment wireSegment in wire.Segments)
            {
                createdSegmentInfo = new WireSegmentInfo(wireSegment, this);
                this.Segments.Add(createdSegmentInfo);
            }
            #endregion
        }
    }
}
