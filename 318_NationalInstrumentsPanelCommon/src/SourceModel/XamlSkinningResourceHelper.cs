/*
 * Extends XAML resource gathering so that control types that support skins also get the resource
 * dictionary supplied by the default skin provider found among the host's exports.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.SkinProviders;
using NationalInstruments.SourceModel;
using System;
using System.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public class XamlSkinningResourceHelper : XamlResourceHelper
    {
        private readonly ISkinProvider _defaultSkinProvider;

        public XamlSkinningResourceHelper(ICompositionHost host)
        {
            // The first export whose skin name matches the default is used. If none matches, the
            // provider stays null and no skin resources are ever added.
            var defaultSkinInfo = host.GetExports<ISkinProvider, ISkinProviderInfo>()
                .FirstOrDefault(l => l.Metadata.SkinName == SkinHelpers.DefaultSkinName);

            _defaultSkinProvider = defaultSkinInfo?.Value;
        }

        public override void AddControlSpecificResources(Type controlType, bool supportsSkins)
        {
            base.AddControlSpecificResources(controlType, supportsSkins);

            if (supportsSkins && _defaultSkinProvider != null)
            {
                string skinPath = _defaultSkinProvider.SkinPathFromType(controlType, false);
                // A null or empty path adds no dictionary.
                if (!string.IsNullOrEmpty(skinPath))
                {
                    AddResourceDictionary(skinPath);
                }
            }
        }
    }
}
