namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Names of binding keywords (in no namespace) that envoys and the services bound to them share; a name converts
    /// to its <see cref="NationalInstruments.Core.BindingKeyword"/>, and serves as a [BindsToKeyword] argument.
    /// </summary>
    public static class BindingKeywords
    {
        /// <summary>The keyword of a native target that runs in the editor's process.</summary>
        public const string InProcessNativeDesktopTarget = "InProcessNativeDesktopTarget";

        /// <summary>The keyword of any target.</summary>
        public const string AnyTarget = "AnyTarget";

        /// <summary>The keyword of a build specification.</summary>
        public const string BuildSpecification = "BuildSpecification";

        /// <summary>The keyword of an item that references a build specification.</summary>
        public const string BuildSpecificationReference = "BuildSpecificationReference";
    }
}
