/*
 * Builds the literal for a requested data type. The constructor registers five pairs of a test on
 * the type and a creation method with the LiteralFactory base, which uses them when a literal for
 * a matching type is asked for. Each creation method makes a new literal element with
 * ElementCreateInfo.ForNew and attaches a behavior to it as a literal facade. The class is
 * exported as a shared composition part, so one instance serves all requests.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.DataTypes;
using PanelRuntime = NationalInstruments.PanelRuntime;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory for creating LabVIEW specific literals
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportLiteralFactory(0.4)]
    public class VILiteralFactory : LiteralFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VILiteralFactory"/> class.
        /// </summary>
        public VILiteralFactory()
        {
            // Each call pairs a test on the requested data type with the method that builds its
            // literal. The five cases are colour, control reference proxy, VI reference, component
            // refnum and JavaScript reference.
            AddPredicate(context => context.Type.IsColor(), CreateLVColorBoxLiteral);
            // The assignability test means types derived from ControlReferenceProxy also get a
            // class specifier literal.
            AddPredicate(context => context.Type.IsRuntimeTypeAssignableTo(typeof(PanelRuntime.ControlReferenceProxy)), CreateClassSpecifierLiteral);
            AddPredicate(context => context.Type.IsVIReference(), CreateVIReferenceLiteral);
            AddPredicate(context => context.Type.IsComponentRefnum(), CreateComponentReferenceLiteral);
            AddPredicate(context => context.Type.IsJavaScriptReferenceType(), CreateJavaScriptReference);
        }
        /// <summary>
        /// The colour box is a plain Literal wearing a ColorBoxBehavior facade, and the context is
        /// not read.
        /// </summary>
        private static Literal CreateLVColorBoxLiteral(ICreateLiteralContext context)
        {
            // color box literals are a facade over a color literal
            var colorBox = ColorBoxBehavior.Create(ElementCreateInfo.ForNew);
            var literal = Literal.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(colorBox);
            // The fixed 40 by 24 size gives every new colour box literal the same starting
            // footprint.
            literal.Width = 40;
            literal.Height = 24;
            return literal;
        }

        /// <summary>
        /// The data type is copied from the context, so the literal carries the exact reference
        /// type that was requested, subclasses included.
        /// </summary>
        private static Literal CreateClassSpecifierLiteral(ICreateLiteralContext context)
        {
            var invokeNode = Literal.Create(ElementCreateInfo.ForNew);
            var classSpecifierBehavior = ClassSpecifierBehavior.Create(ElementCreateInfo.ForNew);
            invokeNode.AddLiteralFacade(classSpecifierBehavior);
            invokeNode.DataType = context.Type;
            return invokeNode;
        }

        /// <summary>
        /// A VI reference uses the VIReferenceLiteral subclass rather than a plain Literal, and the
        /// context is not read.
        /// </summary>
        private static Literal CreateVIReferenceLiteral(ICreateLiteralContext context)
        {
            var facade = VIReferenceBehavior.Create(ElementCreateInfo.ForNew);
            var literal = VIReferenceLiteral.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(facade);
            return literal;
        }

        /// <summary>
        /// This follows the same shape as the VI reference case: a ComponentReferenceLiteral with a
        /// ComponentReferenceBehavior facade, and no data type taken from the context.
        /// </summary>
        private static Literal CreateComponentReferenceLiteral(ICreateLiteralContext context)
        {
            var facade = ComponentReferenceBehavior.Create(ElementCreateInfo.ForNew);
            var literal = ComponentReferenceLiteral.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(facade);
            return literal;
        }

        /// <summary>
        /// This has the same shape as the class specifier case. The data type is copied from the
        /// context after the JavaScript reference facade is attached.
        /// </summary>
        private static Literal CreateJavaScriptReference(ICreateLiteralContext context)
        {
            var invokeNode = Literal.Create(ElementCreateInfo.ForNew);
            var jsRefBehavior = JavaScriptReferenceBehavior.Create(ElementCreateInfo.ForNew);
            invokeNode.AddLiteralFacade(jsRefBehavior);
            invokeNode.DataType = context.Type;
            return invokeNode;
        }
    }
}
