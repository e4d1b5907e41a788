using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.DataTypes;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// VI Control factory.
    /// Based on a control model's type and directionality, maps the model's type to an instance of the model on the panel.
    /// This enables the visual creation of core controls, and in turn the symbolic addition
    /// of such controls on the front panel. That is, when building the front panel
    /// </summary>
    [ExportControlFactory("Panel", 0.4)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VIControlFactory : ControlFactory
    {
        /// <summary>
        /// VIControlFactory constructor.
        /// </summary>
        public VIControlFactory()
        {
            // Any color type gets a color box whose directionality follows the terminal.
            AddPredicateMapping(context => context.Type.IsColor(), VIControlFactoryResourceStrings.VITypeDescription_Color, CreateLVColorBoxControl, ConfigureLVColorBoxControl);
            // ActiveX enum terminals get a ring control configured from the terminal's enum
            // information.
            AddPredicateMapping(ShouldCreateRingControlForActiveXEnum, VIControlFactoryResourceStrings.VIActiveXEnumType, CreateRingControlForActiveXEnumType, ConfigureRingControlForActiveXEnumType);
        }

        /// <summary>
        /// Configure the LVColorBoxControl with the `Directionality`.
        /// </summary>
        /// <param name="context"> Class that describes the context of the original request to create a control.</param>
        /// <param name="controlmodel">The color box control to configure.</param>
        private void ConfigureLVColorBoxControl(ICreateControlContext context, UIModel controlmodel)
        {
            var model = controlmodel as LVColorBoxModel;
            // A model of some other type is left unchanged.
            if (model == null)
                return;

            // Set the Model to the same directionality as the terminal
            model.Directionality = context.Directionality;
        }

        /// <summary>
        /// CreateLVColorBoxControl
        /// </summary>
        /// <returns>LVColorBoxModel control</returns>
        private UIModel CreateLVColorBoxControl()
        {
            return LVColorBoxModel.Create(ElementCreateInfo.ForNew);
        }

        private bool ShouldCreateRingControlForActiveXEnum(ICreateControlContext context)
        {
            // The terminal comes from the context's query service; a context without one never
            // gets a ring control.
            var terminal = ((IQueryService)context).QueryService<NationalInstruments.SourceModel.Terminal>().FirstOrDefault();
            // Requiring a numeric type keeps non-numeric terminals from ever reaching the ActiveX
            // enum check.
            if (terminal == null || !context.Type.IsNumeric())
                return false;

            return ActiveXEnumInformationHelper.IsActiveXEnumTypeTerminal(terminal);
        }

        private void ConfigureRingControlForActiveXEnumType(ICreateControlContext context, UIModel controlmodel)
        {
            var ringControlModel = controlmodel as RingSelectorModel;
            var terminal = ((IQueryService)context).QueryService<NationalInstruments.SourceModel.Terminal>().FirstOrDefault();
            // The predicate has already made sure a terminal exists, so a missing terminal or a
            // non-ring model here means the factory was called outside its mapping and it throws.
            if (ringControlModel == null || terminal == null)
            {
                throw new InvalidOperationException("Must provide valid terminal reference and valid ring control model to create control.");
            }

            ActiveXEnumInformationHelper.ConfigureRingControl(terminal, ringControlModel);
        }

        private UIModel CreateRingControlForActiveXEnumType()
        {
            return RingSelectorModel.Create(ElementCreateInfo.ForNew);
        }
    }
}
