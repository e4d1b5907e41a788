/*
 * Supplies the project service for ScreenshotImageItem definitions. The attributes export this
 * factory, bind it to that model definition type by its full name and ask for immediate binding.
 * CreateService has the Host construct a ScreenshotImageItemProjectService.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.HtmlGuidedHelpFramework.Model
{
    /// <summary>
    /// <see cref="ScreenshotImageItemProjectService"/> factory.
    /// </summary>
    [ExportProjectServiceFactory]
    [BindsToModelDefinitionType("NationalInstruments.Restricted.HtmlGuidedHelpFramework.Model.ScreenshotImageItem")]
    [ImmediateBind]
    public class ScreenshotImageItemProjectServiceFactory : ProjectServiceFactory
    {
        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Compiler bug assures Host is not null.")]
        protected override IProjectService CreateService()
        {
            return Host.CreateInstance<ScreenshotImageItemProjectService>();
        }
    }
}
