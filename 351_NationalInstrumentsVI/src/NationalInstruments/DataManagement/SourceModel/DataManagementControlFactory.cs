/*
 * Creates panel controls from saved control settings. When the context's control metadata carries
 * a non-empty settings string, the control is allowed for the type. It is then created by pasting
 * those settings into a scratch VI. Otherwise, whether the control is allowed falls back to the
 * base rule, and creation returns an empty sequence.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.DataManagement.SourceModel
{
    [ExportControlFactory("Panel", .1)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class DataManagementControlFactory : ControlFactory
    {
        /// <inheritdoc />
        public override bool IsControlAllowedForType(ICreateControlContext context)
        {
            // The null-conditional treats missing metadata like empty settings.
            if (!string.IsNullOrEmpty(context.QueryService<IControlMetadata>().FirstOrDefault()?.ControlSettings))
            {
                return true;
            }
            return base.IsControlAllowedForType(context);
        }

        /// <inheritdoc />
        public override Task<IEnumerable<UIModel>> CreateControlAsync(ICreateControlContext context)
        {
            var controlModel = Enumerable.Empty<UIModel>();
            string savedControlSettings = context.QueryService<IControlMetadata>().FirstOrDefault()?.ControlSettings;
            if (!string.IsNullOrEmpty(savedControlSettings))
            {
                // Only the pasted control is returned, wrapped as a one-element sequence.
                controlModel = ScratchVIHelper.CreateScratchVI(Host).PasteControl(savedControlSettings).Control.ToEnumerable();
            }

            return Task.FromResult(controlModel);
        }
    }
}
