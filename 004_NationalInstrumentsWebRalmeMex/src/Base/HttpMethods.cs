/*
 * Holds the HTTP verb names as string constants, passed for example as the method argument when a
 * request is built; the class cannot be instantiated.
 */
namespace NationalInstruments.Web.RalmeMex.Base
{
    public sealed class HttpMethods
    {
        /// <summary>
        /// The suppressions keep the upper-case names, so each constant's name spells the verb
        /// exactly as its value does.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "GET", Justification = "TODO")]
        public const string GET = "GET";

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PUT", Justification = "TODO")]
        public const string PUT = "PUT";

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "POST", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        public const string POST = "POST";

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DELETE", Justification = "TODO")]
        public const string DELETE = "DELETE";

        /// <summary>
        /// A private constructor, and no other constructor, prevents instances, since the type only
        /// carries constants.
        /// </summary>
        private HttpMethods()
        {
        }
    }
}
