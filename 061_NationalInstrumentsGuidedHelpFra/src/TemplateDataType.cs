/*
 * Generic factory base that template exports inherit, creating template data of type T through the
 * composition host.
 */
namespace NationalInstruments.GuidedHelpFramework.Model
{
    using NationalInstruments.Composition;
    using System.ComponentModel.Composition;

    public class TemplateDataType<T> : ITemplateDataType where T : TemplateData, new()
    {
        protected TemplateDataType()
        {
        }

        #region Composition

        /// <summary>
        /// Filled by composition; CreateData needs it set first.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        #endregion

        public TemplateData CreateData()
        {
            return Host.CreateInstance<T>();
        }
    }
}
