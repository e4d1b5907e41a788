/*
 * Supplies ring-selector controls for terminals that hold ActiveX enumerated values. The
 * constructor registers a single mapping made of a predicate, a creator and a configurer. The
 * predicate accepts only a numeric type whose context offers a terminal that
 * ActiveXEnumModelFactory recognises. The creator returns an empty ring model, and the configurer
 * fills it from that same terminal.
 */
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// ControlFactory that creates UI models for classic ActiveX Enum type terminals.
    /// </summary>
    [ExportControlFactory("Panel", 0.41)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class NativeVIControlFactory : ControlFactory
    {
        /// <summary>
        /// Ensures the native VI control factory is added with lesser priority (meaning higher precedence)
        /// for creation of Classic ActiveX Enumerated Type UI.
        /// </summary>
        public NativeVIControlFactory()
        {
            // The creator takes no context, so all terminal-specific setup has to happen in the
            // configurer.
            AddPredicateMapping(ShouldCreateRingControlForActiveXEnum, "ActiveX Enum Type", CreateRingControlForActiveXEnumType, ConfigureRingControlForActiveXEnumType);
        }

        private bool ShouldCreateRingControlForActiveXEnum(ICreateControlContext context)
        {
            // Only the first Terminal service is used; when the context offers none,
            // FirstOrDefault yields null and the method returns false.
            var terminal = context.QueryService<Terminal>().FirstOrDefault();
            // Both conditions must hold, so a non-numeric type never gets a ring, even on an
            // ActiveX enum terminal.
            if (terminal == null || !context.Type.IsNumeric())
            {
                return false;
            }

            return ActiveXEnumModelFactory.IsActiveXEnumTypeTerminal(terminal);
        }

        private void ConfigureRingControlForActiveXEnumType(ICreateControlContext context, UIModel controlmodel)
        {
            // The `as` cast gives null for any other control model, which throws below instead of
            // configuring the wrong kind of control.
            var ringSelector = controlmodel as RingSelectorModel;
            var terminal = context.QueryService<Terminal>().FirstOrDefault();

            if (ringSelector == null || terminal == null)
            {
                throw new System.InvalidOperationException("Must provide valid terminal reference and valid ring control model to create control.");
            }

            ActiveXEnumModelFactory.ConfigureRingControlForTerminal(
                terminal,
                ringSelector);
        }

        /// <summary>
        /// Returns a blank ring; its entries come only from ConfigureRingControlForActiveXEnumType.
        /// </summary>
        private UIModel CreateRingControlForActiveXEnumType()
        {
            return RingSelectorModel.Create(ElementCreateInfo.ForNew);
        }
    }
}
