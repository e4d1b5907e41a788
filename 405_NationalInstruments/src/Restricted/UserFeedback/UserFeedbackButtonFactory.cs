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
    /// <summary>
    /// Specialized button factory for the user feedback toolbar button.
    /// </summary>
    public sealed class UserFeedbackButtonFactory : ButtonBaseFactory<ButtonFactory>
    {
        /// <summary>
        /// Create the visual for the user feedback button.
        /// </summary>
        /// <returns>The visual, which is a <see cref="UserFeedbackButton"/>.</returns>
        protected override PlatformVisual CreateVisual()
        {
            // Uses the factory's Large and mask settings so the button matches other toolbar
            // buttons while being a distinct styled type.
            return CreateButton<UserFeedbackButton>(Large, this.RenderImageAsMask);
        }
    }
}
