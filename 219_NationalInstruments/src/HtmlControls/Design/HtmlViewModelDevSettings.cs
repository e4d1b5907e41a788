using NationalInstruments.Core;


namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// <para type="description">Settings for HTML Panels</para>
    /// </summary>
    /// <seealso cref="NationalInstruments.Core.IProvideSettings" />
    [System.ComponentModel.Composition.Export(typeof(IProvideSettings))]
    public sealed class HtmlViewModelDevSettings : IProvideSettings
    {
        /// <summary>
        /// Private constructor; SendTimeStampToJS is static, so its value is shared rather than
        /// held per instance.
        /// </summary>
        private HtmlViewModelDevSettings()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether [send timestamp to JS].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [send timestamp to JS]; otherwise, <c>false</c>.
        /// </value>
        public static bool SendTimeStampToJS
        {
            get; set;
        }
    }
}
