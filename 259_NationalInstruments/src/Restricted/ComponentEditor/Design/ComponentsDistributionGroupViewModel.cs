/*
 * Describes the components group shown in the distribution document: its id and weight, icon,
 * localized title and add-button label, and the add dialog it opens. The factory reads its
 * constants, so both report the same values.
 */
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    internal class ComponentsDistributionGroupViewModel : DistributionGroupViewModel
    {
        /// <summary>
        /// The factory export and the component member binding both use this id, so a member lands
        /// in this group only while these strings match.
        /// </summary>
        public const string UniqueId = "ComponentsDistributionGroupViewModel";
        public const double WeightConstant = 0.1;

        public override string GroupId
        {
            get { return UniqueId; }
        }

        public override double Weight
        {
            get { return WeightConstant; }
        }

        public override string IconPath
        {
            get { return "Resources/Application_16x16.png"; }
        }

        public override string DisplayName
        {
            get { return LocalizedStrings.DistributionDocument_ComponentMembersTitle; }
        }

        /// <summary>
        /// A new dialog view model is created on each call, so no dialog state carries over between
        /// openings.
        /// </summary>
        public override DistributionAddDialogViewModel CreateAddDialogViewModel()
        {
            return new ComponentsDistributionAddDialogViewModel();
        }

        public override string AddButtonLabel
        {
            get { return LocalizedStrings.DistributionDocument_AddComponentCommand; }
        }
    }
}
