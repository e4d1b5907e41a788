/*
 * Defines a ShellToolBarButton subclass whose static constructor makes WPF look up its default
 * style by its own type rather than the base toolbar button's.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Design;
using NationalInstruments.Restricted.UserFeedback;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.UserFeedback
{
    #region UserFeedbackButton Class

    /// <summary>
    /// Shell-themable button control implementation to support the UserFeedbackButtonFactory
    /// </summary>
    public class UserFeedbackButton : ShellToolBarButton
    {
        static UserFeedbackButton()
        {
            // This runs once before the type is first used. The override also applies to
            // subclasses that do not override it again, and the theme must supply a style keyed by
            // UserFeedbackButton.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UserFeedbackButton), new FrameworkPropertyMetadata(typeof(UserFeedbackButton)));
        }
    }
    #endregion UserFeedbackButton Class
}
