namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Neo Instructions File Tags
    /// </summary>
    public static class VelleviaPackageInstructionFileConstants
    {
        /// <summary>
        /// VELLEVIA Package Instruction File Name
        /// </summary>
        public const string FileName = "instructions";
        /// <summary>
        /// VELLEVIA Package Instruction Root Tag for XML
        /// </summary>
        public const string RootTag = FileName;
        /// <summary>
        /// VELLEVIA Package Instruction Target Attributes Tag for XML
        /// </summary>
        public const string TargetAttributesTag = "targetAttributes";
        /// <summary>
        /// VELLEVIA Package Instruction Shortcuts Tag for XML
        /// </summary>
        public const string ShortcutsTag = "shortcuts";
        /// <summary>
        /// VELLEVIA Package Instruction CustomExecutes Tag for XML
        /// </summary>
        public const string CustomExecutesTag = "customExecutes";
        /// <summary>
        /// VELLEVIA Package Instruction CustomExecute Tag for XML
        /// </summary>
        public const string CustomExecuteTag = "customExecute";
        /// <summary>
        /// VELLEVIA Package Instruction Root Attribute Name for XML
        /// </summary>
        public const string RootAttributeName = "root";
        /// <summary>
        /// VELLEVIA Package Instruction Executable Path Attribute Name for XML
        /// </summary>
        public const string ExecutablePathAttributeName = "exeName";
        /// <summary>
        /// VELLEVIA Package Instruction Arguments Attribute Name for XML
        /// </summary>
        public const string ArgumentsAttributeName = "arguments";
        /// <summary>
        /// VELLEVIA Package Instruction Step Attribute Name for XML
        /// </summary>
        public const string StepAttributeName = "step";
        /// <summary>
        /// VELLEVIA Package Instruction Schedule Attribute Name for XML
        /// </summary>
        public const string ScheduleAttributeName = "schedule";
        /// <summary>
        /// VELLEVIA Package Instruction Wait Attribute Name for XML
        /// </summary>
        public const string WaitAttributeName = "wait";
        /// <summary>
        /// VELLEVIA Package Instruction Ignore Errors Attribute Name for XML
        /// </summary>
        public const string IgnoreErrorsAttributeName = "ignoreErrors";
        /// <summary>
        /// VELLEVIA Package Instruction Hide Console Window Attribute Name for XML
        /// </summary>
        public const string HideConsoleWindowAttributeName = "hideConsoleWindow";
    }
}
