/*
 * Resolves, for a UI model, the grouped-control helper objects exported through MEF, matching each
 * export's ModelType metadata against type full names, starting from the model's own type. Each
 * lookup builds a fresh instance of the matched export's runtime type and initializes it with the
 * model. When no has-grouped-controls export matches, PanelHasGroupedControls is the default,
 * while a missing grouped-control export yields null.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// An <see cref="IGroupedControlInfoService"/> for Panel Editor.
    /// </summary>
    public class PanelGroupedControlInfoService : IGroupedControlInfoService
    {
        [ImportMany(RequiredCreationPolicy = CreationPolicy.Shared)]
        public IEnumerable<Lazy<IGroupedControl, IGroupedControlMetadataView>> GroupedControlImports { get; set; }

        [ImportMany(RequiredCreationPolicy = CreationPolicy.Shared)]
        public IEnumerable<Lazy<IHasGroupedControls, IHasGroupedControlsMetadataView>> HasGroupedControlsImports { get; set; }

        public virtual IHasGroupedControls GetHasGroupedControlsInfo(UIModel model)
        {
            if (model is IViewElement element)
            {
                // Reading Value on the matched Lazy creates the shared export, and Activator then
                // uses that export's type to make a separate instance, so each export type needs a
                // public parameterless constructor.
                var closestTypeMatch = TypeHelpers.FindClosestTypeMatch(model.GetType(), t => HasGroupedControlsImports.FirstOrDefault(grouped => grouped.Metadata.ModelType == t.FullName));

                IHasGroupedControls hasGrouped;
                if (closestTypeMatch == null)
                {
                    hasGrouped = new PanelHasGroupedControls();
                }
                else
                {
                    hasGrouped = Activator.CreateInstance(closestTypeMatch.Value.GetType()) as IHasGroupedControls;
                }

                hasGrouped.Initialize(element);
                return hasGrouped;
            }

            return null;
        }

        public virtual IGroupedControl GetGroupedControlInfo(UIModel model)
        {
            var closestTypeMatch = TypeHelpers.FindClosestTypeMatch(model.GetType(), t => GroupedControlImports.FirstOrDefault(grouped => grouped.Metadata.ModelType == t.FullName));

            var groupInfo = closestTypeMatch != null ? Activator.CreateInstance(closestTypeMatch.Value.GetType()) as IGroupedControl : null;

            // A model that is not a view element is passed to Initialize as null.
            groupInfo?.Initialize(model as IViewElement);

            return groupInfo;
        }
    }
}
