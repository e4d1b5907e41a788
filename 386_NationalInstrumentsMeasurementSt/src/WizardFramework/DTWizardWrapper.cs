/*
 * Test subclass of DTWizard: its Execute override records the context and custom parameter arrays
 * it receives and returns a stored result, success by default, while its RollBack override runs
 * the base rollback and then sets a flag recording that rollback ran.
 */
using EnvDTE;

namespace NationalInstruments.MeasurementStudio.WizardFramework
{
    /// <summary>
    /// Wraps DTWizard, to fake out some of its UI requirements, for testing.
    /// </summary>
    internal class DTWizardWrapper : DTWizard 
    {
        #region Instance Variables

        private object[] _contextParameters;
        private object[] _customParameters;
        private bool _rolledBack;
        private wizardResult _wizardResult = wizardResult.wizardResultSuccess;

        public DTWizardWrapper()
        {
        }

        #endregion

        #region DTWizard overrides

        protected override wizardResult Execute(object[] contextParameters, object[] customParameters)
        {
            _contextParameters = contextParameters;
            _customParameters = customParameters;

            return _wizardResult;
        }

        protected override void RollBack()
        {
            // The base rollback swallows each deletion failure, so the flag below is still set
            // when items fail to delete.
            base.RollBack();
            _rolledBack = true;
        }

        #endregion
    }
}
