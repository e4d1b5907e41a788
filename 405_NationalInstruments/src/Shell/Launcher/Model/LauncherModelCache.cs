using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Shell.Launcher.Model
{
    // Written new (declared in no part; 206's cache holds the export of ILauncherModelCache by this assembly): the
    // launcher's cache of the item models it shows, which the recent-projects manager adds its new entries to.

    /// <summary>The launcher's item models.</summary>
    public interface ILauncherModelCache
    {
        /// <summary>Adds an item model; an item model already held is not added again.</summary>
        void AddItemModel(ILauncherLeafModel model);
    }

    /// <summary>The launcher's item models, shared by the application.</summary>
    [Export(typeof(ILauncherModelCache))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LauncherModelCache : ILauncherModelCache
    {
        private readonly List<ILauncherLeafModel> _itemModels = new List<ILauncherLeafModel>();

        /// <inheritdoc />
        public void AddItemModel(ILauncherLeafModel model)
        {
            if (model != null && !_itemModels.Contains(model))
            {
                _itemModels.Add(model);
            }
        }
    }
}
