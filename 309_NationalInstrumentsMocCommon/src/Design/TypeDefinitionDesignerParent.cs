using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A no-op IDesignerParent for controls and indicators in MoC HMIs
    /// that disables drag/drop and copy/paste behaviors and any other
    /// default behavior for containers we don't want for type-definition
    /// user interface items
    /// </summary>
    /// <remarks>
    /// This class also prevents the "Parent" header from being shown in the
    /// configuration pane. This behavior may be desired, but is undesired
    /// in these cases since it eliminates the header links to the type
    /// definition.
    ///
    /// This class uses a low (0.1) weight to be near the bottom of a priority queue,
    /// because:
    /// - We don't want to be overridden by the stock or other HMI, which all
    ///   expect designer parents to be what they're used to.
    /// - We want to override the View Model's implementation of IDesignerParent,
    ///   which provides row/column support we don't want.
    /// </remarks>
    public class TypeDefinitionDesignerParent : IDesignerParent
    {
        /// <summary>
        /// Creates a TypeDefinitionDesignerParent for the viewModel if appropriate.
        /// </summary>
        /// <param name="viewModel">The view model whose ancestry is checked for a type definition connection.</param>
        /// <returns>A instance of this class, or null if the class shouldn't be applied.</returns>
        public static TypeDefinitionDesignerParent CreateIfNeeded(IViewModel viewModel)
        {
            // The whole ancestry is walked, so any item nested anywhere under an element connected
            // to a type definition gets this parent.
            for (var vm = viewModel; vm != null; vm = vm.ParentViewModel)
            {
                if (vm.Model is Element element &&
                    TypeDefinitionHelpers.IsConnectedToTypeDefinition(element))
                {
                    return new TypeDefinitionDesignerParent();
                }
            }

            // Returning null leaves the other designer parents in effect for items not tied to a
            // type definition.
            return null;
        }

        // Instances are created through CreateIfNeeded
        private TypeDefinitionDesignerParent()
        { }

        /// <inheritdoc />
        public double GetWeight<T>()
        {
            // The same low weight is used for every service type, keeping this parent below stock
            // and HMI parents but above the view model's own implementation.
            return 0.1;
        }

        /// <inheritdoc />
        public bool GetHandled<T>()
        {
            // Always reporting handled stops the request from falling through to another designer
            // parent after this one.
            return true;
        }

        /// <inheritdoc />
        public ReparentingStyle ReparentingStyle => ReparentingStyle.OneChild;

        /// <inheritdoc />
        public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Refusing every add and remove is what turns off drag, drop and paste into these
            // controls; the add, remove and placement methods below are then never needed and do
            // nothing.
            return false;
        }

        /// <inheritdoc />
        public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            return false;
        }

        /// <inheritdoc />
        public void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc />
        public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc />
        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc />
        public void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc />
        public SMPoint PastePositionOffset => default(SMPoint);
    }
}
