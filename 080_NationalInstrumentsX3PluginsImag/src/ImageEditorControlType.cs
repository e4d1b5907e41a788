#region Using directives

using System.ComponentModel.Composition;
using NationalInstruments.X3.PluginInterfaces;

#endregion

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// An X3 PluginType that makes the ImageEditor control available.
    /// </summary>
    [PluginType(
        PluginType.Control)]
    [Export(
        typeof(IInstancedPluginType))]
    [UniqueID(
        "ImageEditor")]
    public class ImageEditorControlType : InstancedPluginType<ImageEditorView>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ImageEditorControlType()
        {
        }

        /// <summary>
        /// The x3 host application that this plugin instance is running in.
        /// </summary>
        [Import]
        public IX3Editor X3Editor
        {
            // The imported editor is stored as the plugin host environment, and the getter reads
            // it back from there.
            get { return (IX3Editor) PluginHost.Environment; }
            set { PluginHost.Environment = value; }
        }

        /// <summary>
        /// The user visible name the user will see in the GUI.
        /// </summary>
        public override string UserVisibleName
        {
            // The window title comes from the host's localized strings.
            get { return X3Editor.GetLocalizedString("ImageEditor","ImageEditorHeader"); }
        }
    }
}
