using System.Json;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// api
    /// </summary>
    public interface IHtmlViewModel : IHtmlComponentViewModel
    {
        /// <summary>
        /// Add Element
        /// </summary>
        void AddElementToHtml();

        /// <summary>
        /// model for this view model.
        /// </summary>
        IGenerateJson HtmlModel { get; }

        /// <summary>
        /// Control Bounds
        /// </summary>
        SMRect Bounds { get; set; }

        /// <summary>
        /// Update ReadOnly
        /// </summary>
        void UpdateReadOnly();

        /// <summary>
        /// Can set to control
        /// </summary>
        bool CanSetToControl { get; }
    }
}
