using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Validates whether two elements can have an owner/child relationship.
    /// </summary>
    [Export(typeof(ControlHierarchyValidator))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ControlHierarchyValidator
    {
        /// <summary>
        /// Retrieve the <see cref="ControlHierarchyValidator"/> instance from the <paramref name="host"/>
        /// </summary>
        public static ControlHierarchyValidator GetValidator(ICompositionHost host)
        {
            // A null host fails at once instead of failing later in the export lookup.
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));

            // A single shared instance is exported per host, so the imported validators are also
            // shared.
            return host.GetSharedExportedValue<ControlHierarchyValidator>();
        }

        /// <summary>
        /// The private constructor means instances come only from composition.
        /// </summary>
        private ControlHierarchyValidator()
        {
        }

        /// <summary>
        /// Imports a collection of <see cref="IControlHierarchyValidator"/> and its <see cref="IControlHierarchyValidatorInfo"/>
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IControlHierarchyValidator, IControlHierarchyValidatorInfo>> ControlHierarchyValidators { get; set; }

        /// <summary>
        /// Determines whether an element can be a child of the specified owner element.
        /// </summary>
        /// <param name="potentialOwner">The potential new owner element.</param>
        /// <param name="potentialChild">The potential new child element.</param>
        /// <param name="childDataType">The data type of the potential new child.</param>
        /// <returns><see langword="false"/> if <paramref name="potentialChild"/> cannot be a child of <paramref name="potentialOwner"/>; otherwise, <see langword="true"/>.</returns>
        public bool IsValid(Element potentialOwner, UIModel potentialChild, ValriTor childDataType)
        {
            // The search stops at global scope; an owner outside any root panel cannot be
            // validated.
            var panel = potentialOwner.GetFirstSelfAndAncestorOfType<IRootPanelType>(StopAtAncestor.NeverStop);

            if (panel is null)
            {
                throw new System.InvalidOperationException("Only controls that are contained in a panel or unplaced items can be validated for hierarchy correctness");
            }

            // Only validators registered for this panel's palette identifier take part. If there
            // are none, any pairing is valid, and the first validator that rejects it ends the
            // check.
            foreach (var hierarchyValidator in ControlHierarchyValidators.Where(v => v.Metadata.PanelPaletteIdentifier == panel.PaletteIdentifier))
            {
                if (!hierarchyValidator.Value.IsValid(potentialOwner, potentialChild, childDataType))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
