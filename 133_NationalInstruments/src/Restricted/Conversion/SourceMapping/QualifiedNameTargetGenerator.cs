/*
 * Builds FileQualifiedNameTarget mapping targets for a qualified name fixed at construction,
 * optionally carrying a node mutation. The mutation is attached only when it is non-null and has
 * at least one terminal mapping, so an empty mutation gives the same target as the one-argument
 * constructor.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    /// <summary>
    /// Provides Target Generator for FileQualifedNameTargets
    /// </summary>
    internal class QualifiedNameTargetGenerator : MappingTargetGenerator
    {
        private readonly QualifiedName _targetQualifiedName;
        /// <summary>
        /// Stays null when the one-argument constructor is used, which the null check in
        /// CreateMappingTarget relies on.
        /// </summary>
        private readonly NodeMutation _nodeMutation = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name of the target</param>
        public QualifiedNameTargetGenerator(QualifiedName name)
        {
            _targetQualifiedName = name;
        }

        /// <summary>
        /// Chains to the one-argument constructor so the name is set before the mutation is stored.
        /// </summary>
        public QualifiedNameTargetGenerator(QualifiedName name, NodeMutation nodeMutation) : this (name)
        {
            _nodeMutation = nodeMutation;
        }

        /// <summary>
        /// Creates a FileQualifiedNameTarget for the target name
        /// </summary>
        /// <returns>the new MappingTarget</returns>
        public override MappingTarget CreateMappingTarget()
        {
            var target = FileQualifiedNameTarget.Create(ElementCreateInfo.ForNew);
            target.QualifiedName = _targetQualifiedName;
            if (_nodeMutation != null && _nodeMutation.TerminalMappings.Any())
            {
                target.Mutation = _nodeMutation;
            }

            return target;
        }
    }
}
