/*
 * Hosts the debugging tool window's panels. When composition supplies every UIElement exported
 * under ContractName, each one is stacked into _content after a one-pixel black separator. Those
 * that implement IProvideDebuggingMessage are also handed to _generalOperation's logger list, so
 * its file logging can query them. Mouse enter and leave play show and hide storyboards on
 * _rootElement.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
public partial class DebuggingMessageControl : UserControl, IPartImportsSatisfiedNotification
{
    /// <summary>
    /// GCInfo is one part exported under this exact contract string, so both must stay identical.
    /// </summary>
    public const string ContractName = "NationalInstruments.PlatformFramework.Diagnostics.Debugging.ToolWindow";

    public DebuggingMessageControl()
    {
        InitializeComponent();
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
    private void Grid_MouseEnter(object sender, MouseEventArgs e)
    {
        // The resource must exist and be a Storyboard; otherwise the as-cast yields null and Begin
        // throws.
        System.Windows.Media.Animation.Storyboard storyBoard = _rootElement.Resources["_showAnimation"] as System.Windows.Media.Animation.Storyboard;
        storyBoard.Begin(_rootElement);
    }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
    private void Grid_MouseLeave(object sender, MouseEventArgs e)
    {
        System.Windows.Media.Animation.Storyboard storyBoard = _rootElement.Resources["_hideAnimation"] as System.Windows.Media.Animation.Storyboard;
        storyBoard.Begin(_rootElement);
    }

    [ImportMany(ContractName)]
    public IEnumerable<UIElement> DebuggingMessageProviders { get; set; }

    public void OnImportsSatisfied()
    {
        // Emptied first so the logger holds only the providers from this set of imports.
        _generalOperation.DebuggingMessageLogger.Clear();
        foreach (var provider in DebuggingMessageProviders)
        {
            _content.Children.Add(new Grid { Height = 1, Background = Brushes.Black });
            _content.Children.Add(provider);
            IProvideDebuggingMessage iProvideDebuggingMessage = provider as IProvideDebuggingMessage;
            if (iProvideDebuggingMessage != null)
            {
                _generalOperation.DebuggingMessageLogger.Add(iProvideDebuggingMessage);
            }
        }
        
    }
}
}
