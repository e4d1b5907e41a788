/*
 * Supplies ribbon content when LVImage views are selected. It keeps the selected items whose views
 * are LVImage controls. It builds one LVImageConfigureRibbonGroup the first time and rebinds that
 * same group on later calls. It also names the image editing context the content belongs to.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ShellControls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Linq;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(LVImage))]
    public class LVImageConfigureRibbonContent : IProvideRibbonContent
    {
        #region IProvideRibbonContent Members

        LVImageConfigureRibbonGroup _group;

        public System.Collections.Generic.IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            var lvimageControls = elements.Select(item => item.View).OfType<LVImage>();
            // Count() runs the lazy query once here, and the group enumerates it again. With no
            // LVImage views in the selection, no group is built or updated.
            if (lvimageControls.Count() != 0)
            {
                if (_group == null)
                    _group = new LVImageConfigureRibbonGroup(lvimageControls);
                else
                    _group.InitializeFromElements(lvimageControls);

                return new Control[] { _group };
            }
            // Returns null rather than an empty array when the selection holds no images.
            return null;
        }

        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // The string is ImagePrefix plus the shared postfix, which matches the prefix
            // ImageSelectionContext reports.
            return new string[] { ImageSelectionContext.ImagePrefix + ControlRibbonContext.ControlSelectionContextPostfix };
        }

        #endregion
    }
}
