using System;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Extension methods for collections of joints.
    /// </summary>
    public static class WireJointCollectionExtensions
    {
        /// <summary>
        /// Creates a new joint at point <paramref name="p"/> and adds it to the list of joints.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public static WireJoint AddNew(this IList<WireJoint> wireJoints, Point p)
        {
            // The joint is added to the list before anything else, and no connection is made, so
            // it starts with no adjacent joints and a purpose of Unknown.
            var newJoint = new WireJoint(p);
            wireJoints.Add(newJoint);
            return newJoint;
        }
        /// <summary>
        /// Creates a new joint at point <paramref name="p"/> and adds it to the list of joints.
        /// Connects the new joint to <paramref name="previousJoint"/>.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public static WireJoint AddNew(this IList<WireJoint> wireJoints, Point p, WireJoint previousJoint)
        {
            var newJoint = new WireJoint(p);
            wireJoints.Add(newJoint);

            // Connect throws unless the new joint already has the same wire parent as
            // previousJoint, so adding it to the list must give it that parent first.
            newJoint.Connect(previousJoint);
            return newJoint;
        }
        /// <summary>
        /// Creates a new joint at point <paramref name="p"/> and adds it to the list of joints.
        /// Splits the path between <paramref name="previousJoint"/> and <paramref name="nextJoint"/> at the new joint.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public static WireJoint AddNewSplit(this IList<WireJoint> wireJoints, Point p, WireJoint previousJoint, WireJoint nextJoint)
        {
            var newJoint = new WireJoint(p);
            wireJoints.Add(newJoint);

            // Split requires previousJoint and nextJoint to be adjacent already; the new joint
            // takes the place of the direct link between them.
            newJoint.Split(previousJoint, nextJoint);
            return newJoint;
        }
    }
}
