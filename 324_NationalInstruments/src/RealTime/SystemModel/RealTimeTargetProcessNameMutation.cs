/*
 * Base for one-way XML mutations that rename real-time target processes in project files. A
 * subclass supplies the old-to-new name pairs and passes its version and date to the constructor.
 * MutateForward ignores any root that is not a project file. Otherwise it applies every pair in
 * order through MutateProcessNameChangeUtilities and reports whether any of them changed
 * something. Backward mutation always throws.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.RealTime.SystemModel
{
    public abstract class RealTimeTargetProcessNameMutation :  IXmlMutation
    {
        private readonly Version _version;
        private readonly DateTime _date;

        /// <summary>
        /// This flag is passed to each rename call; the two-argument constructor sets it to false.
        /// </summary>
        private readonly bool _mutateDocumentModel;

        protected RealTimeTargetProcessNameMutation(Version version, DateTime dateAdded) : this(version, dateAdded, false)
        { }

        protected RealTimeTargetProcessNameMutation(Version version, DateTime dateAdded, bool mutateDocumentModel)
        {
            _version = version;
            _date = dateAdded;
            _mutateDocumentModel = mutateDocumentModel;
        }

        public MutationAttributes Attributes
        { get { return MutationAttributes.TopLevel; } }
        
        public Version Version
        { get { return _version; } }

        public DateTime DateAdded
        { get { return _date; } }

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // We need to provide a value for the out parameter.
            addedNamespaces = null;

            // Non-project roots are left untouched and reported as unchanged.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }
            return MutateTarget(rootElement, OldToNewProcessNameMappings);
        }

        protected abstract IEnumerable<Tuple<string, string>> OldToNewProcessNameMappings
        {
            get;
        }

        private bool MutateTarget(XElement rootElement, IEnumerable<Tuple<string, string>> oldToNewProcessNameMappings)
        {
            var ret = false;
            // This uses |= rather than || so that every mapping runs, even after an earlier one
            // has already reported a change.
            foreach (var pastAndPresent in oldToNewProcessNameMappings)
            { 
                ret |= MutateProcessNameChangeUtilities.MutateProcessName(rootElement, pastAndPresent.Item1, pastAndPresent.Item2, _mutateDocumentModel); 
            }
            return ret;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotSupportedException();
        }
    }
}
