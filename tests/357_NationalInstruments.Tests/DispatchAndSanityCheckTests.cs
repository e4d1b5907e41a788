/*
 * Checks two compiler rules. Coercing an illegal dynamic-dispatch marking must rewrite both the
 * input rule and the output rule of a parameter. The sanity checker must accept a graph whose
 * source model ids were patched from its root, but throw once one terminal's id names another
 * definition. The second test forces the static sanity-check flag on and restores it in a finally
 * block, so other tests never see the forced value.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    public class DispatchAndSanityCheckTests
    {
        [Fact]
        public void StrippingAnIllegalDispatchMarkingClearsBothRulesOfAnInOutParameter()
        {
            var function = SolvaNia.Factory.DefineFunction("f");
            // Both passing rules start as DynamicDispatch, so the test can see whether the
            // coercion rewrites each side.
            var parameter = function.DefineParameter(SolvaNia.Int32, "L0", NIParameterPassingRule.DynamicDispatch, NIParameterPassingRule.DynamicDispatch);

            // An integer is no class, so the method can't dispatch on it.
            DynamicDispatchMethodTypeUtilities.CheckAndCoerceIllegalDynamicDispatch(function, SolvaNia.Int32);

            // The two sides get different replacements: ByValAndCanConnectConstant for the input
            // and plain ByVal for the output.
            Assert.Equal(NIParameterPassingRule.ByValAndCanConnectConstant, parameter.InputParameterPassingRule);
            Assert.Equal(NIParameterPassingRule.ByVal, parameter.OutputParameterPassingRule);
        }

        [Fact]
        public void TheSanityCheckRefusesAnElementWhoseSourceIdNamesAnotherDefinition()
        {
            var rootName = ExtendedQualifiedName.CreateDefinitionName(new QualifiedName("A"), null);
            var root = DfirRoot.Create(new CompilableDefinitionName(new QualifiedName("A"), null));
            root.SetSourceModelIds(rootName);
            var constant = Constant.Create(root.BlockDiagram, 1, SolvaNia.Int32);
            // Patching runs after the constant exists, so the constant's terminals take the root's
            // id A, and the first check below passes.
            root.PatchAllSourceModelIdsToNearestParent();

            // ShouldRunSanityChecks is static. Saving it here and restoring it in finally keeps
            // the forced true value from leaking into other tests, even when an assert fails.
            bool shouldRun = SanityChecker.ShouldRunSanityChecks;
            SanityChecker.ShouldRunSanityChecks = true;
            try
            {
                // This baseline check must not throw, so the later exception can come only from
                // the re-stamped terminal.
                new SanityChecker(false).CheckSanity(root);

                // Stamping one output terminal with definition B leaves the graph holding ids of
                // two definitions, which CheckSanity reports as a SanityException.
                constant.OutputTerminal.SetSourceModelIds(ExtendedQualifiedName.CreateDefinitionName(new QualifiedName("B"), null));
                Assert.Throws<SanityException>(() => new SanityChecker(false).CheckSanity(root));
            }
            finally
            {
                SanityChecker.ShouldRunSanityChecks = shouldRun;
            }
        }
    }
}
