using System.Collections.Generic;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Structure to identify a shaped wire joint
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class ManhattanShaper
    {
        /// <summary>
        /// Constructor with an empty offset collection
        /// </summary>
        /// <param name="joint">The shaped joint</param>
        public ManhattanShaper(WireJoint joint)
        {
            Joint = joint;
            Offsets = new List<ManhattanShaperOffset>();
        }

        /// <summary>
        /// Constructor with an initial offset collection
        /// </summary>
        /// <param name="joint">The shaped joint</param>
        /// <param name="initialOffsets">Initial heavy and light offsets</param>
        public ManhattanShaper(WireJoint joint, IEnumerable<ManhattanShaperOffset> initialOffsets)
        {
            Joint = joint;            
            // The given offsets are copied into a new list, so later changes to the caller's
            // sequence do not reach this shaper.
            Offsets = new List<ManhattanShaperOffset>(initialOffsets);
        }

        /// <summary>
        /// Constructor with a shape mode defined by a unified (resultant) offset
        /// </summary>
        /// <param name="joint">The shaped joint</param>
        /// <param name="unifiedOffset">Resultant offset</param>
        public ManhattanShaper(WireJoint joint, ManhattanShaperOffset unifiedOffset)
        {
            Joint = joint;
            // This constructor leaves Offsets null. Code that reads Offsets must allow for shapers
            // built this way.
            UnifiedOffset = unifiedOffset;
        }

        /// <summary>
        /// Resulted joint 
        /// </summary>
        public WireJoint Joint { get; private set; }

        /// <summary>
        /// Offset from a source element
        /// </summary>
        public List<ManhattanShaperOffset> Offsets { get; private set; }
        
        /// <summary>
        /// Total offset
        /// </summary>
        public ManhattanShaperOffset UnifiedOffset { get; set; }

        /// <summary>
        /// Resulted joint coordinates shifted by an offset 
        /// </summary>
        public Point NewJointPoint 
        {
            get 
            {
                // NewJointPoint adds the unified offset to the joint position. For example, a
                // joint at (10, 20) with offset (5, -3) gives (15, 17). It throws if UnifiedOffset
                // was never set.
                return new Point(Joint.X + UnifiedOffset.Point.X, Joint.Y + UnifiedOffset.Point.Y);
            }
        }
    }
}
