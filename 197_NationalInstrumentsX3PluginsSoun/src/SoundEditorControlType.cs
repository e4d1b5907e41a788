/*
 * Registers the sound editor with the plugin host through MEF as a window plugin under the ID
 * SoundEditor. The imported editor is stored in PluginHost.Environment and read back from there,
 * so UserVisibleName works only after MEF has set X3Editor.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using NationalInstruments.X3.PluginInterfaces;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    [Export(typeof(IInstancedPluginType))]
    [PluginType(PluginType.Window)]
    [UniqueID("SoundEditor")]
    public class SoundEditorControlType : InstancedPluginType<SoundEditor>
    {

        #region IX3Editor (MEF Import)
        [Import]
        public IX3Editor X3Editor
        {
            get { return PluginHost.Environment; }
            set { PluginHost.Environment = value; }
        }
        #endregion

        #region UserVisibleName Overrides

        public override string UserVisibleName
        {
            // The header text is looked up by key in the SoundEditor localization table rather
            // than hard-coded.
            get { return X3Editor.GetLocalizedString("SoundEditor", "SoundEditorHeader"); }
        }
        #endregion
    }
}
