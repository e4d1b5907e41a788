using System;
using System.Linq;

using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using System.Collections.Generic;
using NationalInstruments.Composition;
using System.Threading.Tasks;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for a register for events node, a growable node with reorderable list entries and
    /// context help per terminal.
    /// </summary>
    public sealed class RegisterForEventsNodeViewModel : GrowNodeViewModel
    {
        public RegisterForEventsNodeViewModel(RegisterForEvents element) : base(element) { }

        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(this, "Design/Resources/RegisterForEventsNode"); }
        }

        /// <summary>
        /// Draw order is body background in icon view, then header, then foreground, so later items
        /// paint over earlier ones.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                ViewModelImageData backgroundImageData;
                // In icon view the body background sits below the header: its top margin equals
                // HeaderHeight, so the two images never overlap.
                if (IsIconView)
                {
                    backgroundImageData = new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_GrowNode_Background"),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                        VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                        Stretch = Stretch.Fill,
                        Margin = new Thickness(0, HeaderHeight, 0, 0),
                        Slicing = new Thickness(5)
                    };
                    yield return backgroundImageData;
                }

                // The header image is HeaderHeight tall; its bottom margin of Height minus
                // HeaderHeight pins it to the top. With Height 60 and HeaderHeight 20, the margin
                // is 40.
                backgroundImageData = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_GrowNode"),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Stretch = Stretch.Fill,
                    Width = this.Bounds.Width,
                    Height = (float)this.HeaderHeight,
                    Margin = new Thickness(0, 0, 0, this.Height - this.HeaderHeight),
                    Slicing = new Thickness(5)
                };

                yield return backgroundImageData;

                // The foreground image can be null, and in that case nothing is yielded for it.
                if (this.ForegroundImageData != null)
                {
                    yield return this.ForegroundImageData;
                }
            }
        }
        

        public RegisterForEvents Model { get { return (RegisterForEvents)Element; } }

        /// <summary>
        /// The header height comes from the model's TopMargin, so header drawing and the model stay
        /// in step.
        /// </summary>
        public override double HeaderHeight
        {
            get { return Model.TopMargin; }
        }
        
        public override bool CanReorderListViewChunks
        {
            get { return true; }
        }
        
        /// <summary>
        /// Context help services for RegisterForEventsNodeViewModel
        /// </summary>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // Replaces the help info service the base registered with one that answers per
            // terminal, using an empty help id and the instance name as the display name.
            SetService<NationalInstruments.ContextualHelp.IContextHelpInfoService>(new RegisterForEventsNodeContextHelpInfoService(this, String.Empty, this.Element.Documentation.InstanceName, true));
        }

        /// <summary>
        /// Get Context Help for terminals only.
        /// </summary>
        /// <param name="mousePosition">mouse position</param>
        /// <returns>Tooltip based on mouse position. Empty string if the position does not correspond with
        /// an event register node terminal</returns>
        private string GetContextHelp(UIPosition mousePosition)
        {
            // A node with no template has no terminal list to hit-test, so it gets no help.
            if ((this.Model.Template == ViewElementTemplate.None))
            {
                return String.Empty;
            }

            // Help can be found only when the platform view is a node list view; any other view
            // gives an empty string.
            NodeListViewControl eventRegisterNodeListView = this.View.AsPlatformSpecificView as NodeListViewControl;
            if (eventRegisterNodeListView != null)
            {
                IListViewTerminalViewModel viewModel = eventRegisterNodeListView.HitTestTerminal(mousePosition);

                // Only event source and event parameter terminals carry help; a miss or any other
                // terminal type falls through to an empty string.
                var eventSourceLabel = viewModel as EventSourceTerminalViewModel;
                if (eventSourceLabel != null)
                {
                    return eventSourceLabel.EventTerminal.GetContextHelp();
                }
                var eventParameterLabel = viewModel as EventParameterTerminalViewModel;
                if (eventParameterLabel != null)
                {
                    return eventParameterLabel.EventParameterTerminal.GetContextHelp();
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Provides a dynamic tooltip for a single node carrying multiple event
        /// details (for the register for events node)
        /// </summary>
        private sealed class RegisterForEventsNodeContextHelpInfoService : NodeContextHelpInfoService
        {
            /// <summary>
            /// current view model
            /// </summary>
            private readonly RegisterForEventsNodeViewModel _viewModel;

            /// <summary>
            /// Create a RegisterForEventsNodeContextHelpInfoService
            /// </summary>
            /// <param name="viewModel">current view model</param>
            /// <param name="helpId">help id</param>
            /// <param name="displayName">The help HelpEntryAttribute.DisplayName value, or if that is empty, the name of
            /// the operation/element/node.</param>
            /// <param name="providesContextHelp">True when the help system provides help for this element, false when the element only provides
            /// documentation/ was created by the user. Note: Users can still override this</param>
            public RegisterForEventsNodeContextHelpInfoService(RegisterForEventsNodeViewModel viewModel, string helpId, string displayName, bool providesContextHelp) :
                base(viewModel, helpId, displayName, providesContextHelp)
            {
                // Kept so that each request can hit-test against the live view at the mouse
                // position.
                _viewModel = viewModel;
            }

            /// <summary>
            /// Get the user documentation (Associated with a tooltip). This method is overridden from the base NodeContextHelpInfoService
            /// </summary>
            /// <param name="type">help type (will be type is ContextHelp if a tooltip is required.)</param>
            /// <param name="mousePosition">mouse Position</param>
            /// <returns>string for bubble</returns>
            public override Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
            {
                // The help text is computed in full before the help type is checked, even when the
                // result will be thrown away.
                var helpText = _viewModel.GetContextHelp(mousePosition);
                var taskCompletionSource = new TaskCompletionSource<string>();
                // The task is already completed when returned, so callers never wait. Only
                // ContextHelp requests get the terminal text.
                taskCompletionSource.SetResult(type == HelpTypes.ContextHelp ? helpText : string.Empty);
                return taskCompletionSource.Task;
            }
        }
    }
}
