/*
 * Extends LiteralFactory with VI-specific literals. The constructor registers five predicate and
 * creator pairs: each predicate tests the requested context, and each creator builds a new Literal
 * with a behavior facade attached. The pairs cover color boxes, ActiveX refnums, class specifiers
 * for control references, VI references and ActiveX enum values. The ActiveX enum pair depends on
 * the context also answering IQueryService for a Terminal. Its predicate checks for one, and its
 * creator queries it again and hands the work to ActiveXEnumInformationHelper.
 */
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VI.SourceModel.Controls;
using NationalInstruments.LabVIEW.VI.SourceModel.UDEModeling;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.SourceModel;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// VI LiteralFactory. VILiteralFactory is responsible to create Literal for different type.
    /// </summary>
    [ExportLiteralFactory(0.4)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VILiteralFactory : LiteralFactory
    {
        /// <summary>
        /// VILiteralFactory constructor
        /// </summary>
        public VILiteralFactory()
        {
            // Pairs are registered in this order. The data type alone decides the first four,
            // while the last also needs a terminal from the context.
            AddPredicate(context => context.Type.IsColor(), CreateLVColorBoxLiteral);
            AddPredicate(
                context => ActiveXNITypeHelper.IsActiveXRefnum(context.Type),
                CreateActiveXRefnumLiteral);
            // Matches any type whose runtime type can be assigned to ControlReferenceProxy, so
            // derived proxy types also get a class specifier literal.
            AddPredicate(context => context.Type.IsRuntimeTypeAssignableTo(typeof(ControlReferenceProxy)), CreateClassSpecifierLiteral);
            AddPredicate(context => PFTypes.IsVIRefnum(context.Type), CreateVIReferenceLiteral);
            AddPredicate(ShouldCreateLiteralForActiveXEnum, CreateActiveXEnumTypeSpecificLiteral);
        }

        /// <summary>
        /// Create an AutomationRefnum literal.
        /// </summary>
        /// <param name="context"> Class that gives information about a context to create a literal of.</param>
        /// <returns>A Literal SourceModel element.</returns>
        private Literal CreateActiveXRefnumLiteral(ICreateLiteralContext context)
        {
            Literal literal = Literal.Create(ElementCreateInfo.ForNew);
            // The literal keeps the requested refnum type, whereas the color box and VI reference
            // creators leave DataType unset.
            literal.DataType = context.Type;
            AutomationRefnumBehavior behavior = AutomationRefnumBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(behavior);
            return literal;
        }

        private static Literal CreateLVColorBoxLiteral(ICreateLiteralContext context)
        {
            ColorBoxBehavior colorBoxBehavior = ColorBoxBehavior.Create(ElementCreateInfo.ForNew);
            Literal literal = Literal.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(colorBoxBehavior);
            // Every color box literal gets a fixed initial size of 40 by 24.
            literal.Width = 40.0f;
            literal.Height = 24.0f;
            return literal;
        }

        private static Literal CreateClassSpecifierLiteral(ICreateLiteralContext context)
        {
            Literal literal = Literal.Create(ElementCreateInfo.ForNew);
            ClassSpecifierBehavior classSpecifierBehavior = ClassSpecifierBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(classSpecifierBehavior);
            literal.DataType = context.Type;
            return literal;
        }

        /// <summary>
        /// CreateVIReferenceLiteral
        /// </summary>
        /// <param name="context"> Class that gives information about a context to create a literal of.</param>
        /// <returns>A Literal SourceModel element.</returns>
        private static Literal CreateVIReferenceLiteral(ICreateLiteralContext context)
        {
            VIReferenceBehavior behavior = VIReferenceBehavior.Create(ElementCreateInfo.ForNew);
            // A VIReferenceLiteral is created here instead of a plain Literal, and DataType is not
            // set from the context.
            VIReferenceLiteral literal = VIReferenceLiteral.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(behavior);
            return literal;
        }

        private bool ShouldCreateLiteralForActiveXEnum(ICreateLiteralContext context)
        {
            // The first Terminal the context yields is used, and FirstOrDefault gives null when
            // there is none.
            var terminal = ((IQueryService)context).QueryService<NationalInstruments.SourceModel.Terminal>().FirstOrDefault();
            // Both a terminal and a numeric type are required before the helper is asked whether
            // the terminal carries an ActiveX enum.
            if (terminal == null || !context.Type.IsNumeric())
                return false;

            return ActiveXEnumInformationHelper.IsActiveXEnumTypeTerminal(terminal);
        }

        private static Literal CreateActiveXEnumTypeSpecificLiteral(ICreateLiteralContext context)
        {
            // The creator receives only the context, so it queries the terminal again. A missing
            // terminal throws InvalidOperationException.
            var terminal = ((IQueryService)context).QueryService<NationalInstruments.SourceModel.Terminal>().FirstOrDefault();
            if (terminal == null)
            {
                throw new InvalidOperationException("Must provide valid terminal reference to create literal.");
            }

            return ActiveXEnumInformationHelper.CreateLiteralForActiveXEnumTypeTerminal(terminal);
        }
    }
}
