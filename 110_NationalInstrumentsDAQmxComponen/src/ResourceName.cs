/*
 * Holds forty string constants in two parallel groups, Description and DisplayName, each value
 * identical to its constant's name. Both groups list the same twenty suffixes in the same order,
 * so an entry's partner is found by swapping the prefix, for example WizardDescriptionGraphName
 * and WizardDisplayNameGraphName. Ten suffixes end in Name, eight end in Handler, and
 * AsynchronousRead and AsynchronousWrite end in neither. As const members, the values are compiled
 * into each place that uses them.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    internal static class ResourceName
    {
        /// <summary>
        /// Description group: the twenty suffixes are in alphabetical order, so inserting a new
        /// entry at its alphabetical place in both groups keeps them aligned line for line.
        /// </summary>
        public const string WizardDescriptionAsynchronousRead                 = "WizardDescriptionAsynchronousRead";
        public const string WizardDescriptionAsynchronousWrite               = "WizardDescriptionAsynchronousWrite";
        public const string WizardDescriptionDataGridViewName                 = "WizardDescriptionDataGridViewName";
        public const string WizardDescriptionErrorHandler                     = "WizardDescriptionErrorHandler";
        public const string WizardDescriptionFormClosedHandler                = "WizardDescriptionFormClosedHandler";
        public const string WizardDescriptionGenerateErrorHandler             = "WizardDescriptionGenerateErrorHandler";
        public const string WizardDescriptionGraphName                        = "WizardDescriptionGraphName";
        public const string WizardDescriptionLedArrayName                     = "WizardDescriptionLedArrayName";
        /// <summary>
        /// NumericEdit and Switch each come as a single and an Array entry, with the Array entry
        /// sorted first; Led has only the Array entry.
        /// </summary>
        public const string WizardDescriptionNumericEditArrayName             = "WizardDescriptionNumericEditArrayName";
        public const string WizardDescriptionNumericEditName                  = "WizardDescriptionNumericEditName";
        /// <summary>
        /// Read and Write each form a triple of ButtonName, ClickHandler and CompletedHandler keys.
        /// </summary>
        public const string WizardDescriptionReadButtonName                   = "WizardDescriptionReadButtonName";
        public const string WizardDescriptionReadClickHandler                 = "WizardDescriptionReadClickHandler";
        public const string WizardDescriptionReadCompletedHandler             = "WizardDescriptionReadCompletedHandler";
        public const string WizardDescriptionStateChangedHandler              = "WizardDescriptionStateChangedHandler";
        public const string WizardDescriptionSwitchArrayName                  = "WizardDescriptionSwitchArrayName";
        public const string WizardDescriptionSwitchName                       = "WizardDescriptionSwitchName";
        /// <summary>
        /// UpdateUIMethodName is the only suffix containing MethodName.
        /// </summary>
        public const string WizardDescriptionUpdateUIMethodName               = "WizardDescriptionUpdateUIMethodName";
        public const string WizardDescriptionWriteButtonName                  = "WizardDescriptionWriteButtonName";
        public const string WizardDescriptionWriteClickHandler                = "WizardDescriptionWriteClickHandler";
        public const string WizardDescriptionWriteCompletedHandler            = "WizardDescriptionWriteCompletedHandler";

        /// <summary>
        /// DisplayName group: the same suffixes in the same order as the Description group, so the
        /// Nth entry here pairs with the Nth entry there.
        /// </summary>
        public const string WizardDisplayNameAsynchronousRead                 = "WizardDisplayNameAsynchronousRead";
        public const string WizardDisplayNameAsynchronousWrite                = "WizardDisplayNameAsynchronousWrite";
        public const string WizardDisplayNameDataGridViewName                 = "WizardDisplayNameDataGridViewName";
        public const string WizardDisplayNameErrorHandler                     = "WizardDisplayNameErrorHandler";
        public const string WizardDisplayNameFormClosedHandler                = "WizardDisplayNameFormClosedHandler";
        public const string WizardDisplayNameGenerateErrorHandler             = "WizardDisplayNameGenerateErrorHandler";
        public const string WizardDisplayNameGraphName                        = "WizardDisplayNameGraphName";
        public const string WizardDisplayNameLedArrayName                     = "WizardDisplayNameLedArrayName";
        public const string WizardDisplayNameNumericEditArrayName             = "WizardDisplayNameNumericEditArrayName";
        public const string WizardDisplayNameNumericEditName                  = "WizardDisplayNameNumericEditName";
        public const string WizardDisplayNameReadButtonName                   = "WizardDisplayNameReadButtonName";
        public const string WizardDisplayNameReadClickHandler                 = "WizardDisplayNameReadClickHandler";
        public const string WizardDisplayNameReadCompletedHandler             = "WizardDisplayNameReadCompletedHandler";
        public const string WizardDisplayNameStateChangedHandler              = "WizardDisplayNameStateChangedHandler";
        public const string WizardDisplayNameSwitchArrayName                  = "WizardDisplayNameSwitchArrayName";
        public const string WizardDisplayNameSwitchName                       = "WizardDisplayNameSwitchName";
        public const string WizardDisplayNameUpdateUIMethodName               = "WizardDisplayNameUpdateUIMethodName";
        public const string WizardDisplayNameWriteButtonName                  = "WizardDisplayNameWriteButtonName";
        public const string WizardDisplayNameWriteClickHandler                = "WizardDisplayNameWriteClickHandler";
        public const string WizardDisplayNameWriteCompletedHandler            = "WizardDisplayNameWriteCompletedHandler";
    }
}
