using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides static members to allow creation of the fields of VisualModel key events.
    /// </summary>
    internal static class PlatformModifierKeyEventHelpers
    {
        /// <summary>
        /// Name of the field that describes any keyboard modifiers which were pressed with a key.
        /// </summary>
        public const string PlatformModifiersFieldName = "Platform Modifiers";

        /// <summary>
        /// Data type of the keyboard modifier.
        /// </summary>
        public static Lazy<ValriTor> PlatformModifiersFieldType = new Lazy<ValriTor>(() =>
        {
            // The order Shift, Ctrl, Alt, Cmd, Opt fixes the cluster layout that consumers read
            // from.
            var clusterBuilder = PFTypes.Factory.DefineCluster();
            clusterBuilder.DefineField(PFTypes.Boolean, "Shift");
            clusterBuilder.DefineField(PFTypes.Boolean, "Ctrl");
            clusterBuilder.DefineField(PFTypes.Boolean, "Alt");
            clusterBuilder.DefineField(PFTypes.Boolean, "Cmd");
            clusterBuilder.DefineField(PFTypes.Boolean, "Opt");
            return clusterBuilder.CreateType();
        });
    }
}
