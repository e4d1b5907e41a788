/*
 * A ribbon that applies the theme style of the base ribbon type and makes IsMinimized settable.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Divelements.SandRibbon;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// Ribbon control.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification="TODO")]
    public class Ribbon : Divelements.SandRibbon.Ribbon
    {

        public Ribbon() : base()
        {
            // The style is looked up by the base ribbon type, so the base theme applies to this
            // subclass.
            Style = ThemeHelpers.GetThemeStyle(typeof(Divelements.SandRibbon.Ribbon));
        }

        public bool IsMinimized
        {
            get { return base.IsMinimized; }
            set
            {
                // The state is toggled only when it differs, so setting the current value does
                // nothing.
                if (IsMinimized != value)
                {
                    // base.IsMinimized is read-only.  To change it, we need to call ToggleMinimize.
                    base.ToggleMinimize();
                }
            }
        }


    }
}
