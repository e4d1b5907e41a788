/*
 * Builds block-diagram literals for ActiveX refnum types, ActiveX enum terminals and .NET refnum
 * types. The constructor registers three predicate and creator pairs. Both refnum paths build a
 * plain Literal, give it the requested type and attach a facade that sets its behaviour. The enum
 * path instead hands the terminal found in the context to ActiveXEnumModelFactory to build the
 * literal.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// This class creates literals of ClassicActiveX and .NET refnum types
    /// </summary>
    [ExportLiteralFactory(0.41)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class NativeVILiteralFactory : LiteralFactory
    {
        /// <summary>
        /// Registers a predicate / literal creator pair responsible for making ActiveX refnum
        /// literals.
        /// </summary>
        public NativeVILiteralFactory()
        {
            // The ActiveX refnum check looks only at the type and needs no terminal.
            AddPredicate(
                context => ActiveXNITypeHelper.IsActiveXReference(context.Type),
                CreateActiveXRefnumLiteral);

            // A numeric type alone does not qualify here; the enum case is chosen by the terminal
            // the type belongs to.
            AddPredicate(
                ShouldCreateLiteralForActiveXEnum,
                CreateActiveXEnumTypeSpecificLiteral);

            AddPredicate(
                context => DotNetValriTorHelper.IsDotNetRefnum(context.Type),
                CreateDotNetRefnumLiteral);
        }

        private Literal CreateActiveXRefnumLiteral(ICreateLiteralContext context)
        {
            var autoProxyObjectLiteral = Literal.Create(ElementCreateInfo.ForNew);
            // The literal takes the exact refnum type from the context rather than a generic
            // ActiveX type.
            autoProxyObjectLiteral.DataType = context.Type;
            var autoProxyObjectLiteralBehavior = AutomationReferenceBehavior.Create(ElementCreateInfo.ForNew);
            // The AutomationReferenceBehavior facade is what sets this literal apart from the .NET
            // refnum literal below.
            autoProxyObjectLiteral.AddLiteralFacade(autoProxyObjectLiteralBehavior);
            return autoProxyObjectLiteral;
        }

        private bool ShouldCreateLiteralForActiveXEnum(ICreateLiteralContext context)
        {
            // This is the same test the control factory uses: the first Terminal service, a
            // numeric type, and a terminal recognised as an ActiveX enum.
            var terminal = context.QueryService<Terminal>().FirstOrDefault();
            if (terminal == null || !context.Type.IsNumeric())
            {
                return false;
            }

            return ActiveXEnumModelFactory.IsActiveXEnumTypeTerminal(terminal);
        }

        private static Literal CreateActiveXEnumTypeSpecificLiteral(ICreateLiteralContext context)
        {
            // The terminal is queried again here because the creator receives only the context.
            // The missing-terminal case therefore throws instead of passing null on to the model
            // factory.
            var terminal = context.QueryService<Terminal>().FirstOrDefault();
            if (terminal == null)
            {
                throw new System.InvalidOperationException("Must provide valid terminal reference to create literal.");
            }

            return ActiveXEnumModelFactory.CreateLiteralForTerminal(terminal);
        }

        private Literal CreateDotNetRefnumLiteral(ICreateLiteralContext context)
        {
            // Follows the same steps as the ActiveX refnum literal, but attaches an
            // OpaqueRefnumLiteralBehavior facade instead.
            var dotNetRefnumLiteral = Literal.Create(ElementCreateInfo.ForNew);
            dotNetRefnumLiteral.DataType = context.Type;
            var refnumLiteralBehavior = OpaqueRefnumLiteralBehavior.Create(ElementCreateInfo.ForNew);
            dotNetRefnumLiteral.AddLiteralFacade(refnumLiteralBehavior);
            return dotNetRefnumLiteral;
        }
    }
}
