using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Renders a function's connector pane as its context help image: 405's context help connector pane control with the
    /// names of the connected terminals' parameters on their sides. Written new (declared in no part): the member builder
    /// behavior stores the image in a built member's metadata. The terminals are read on the calling thread; the control is
    /// made and rendered on a thread of its own, as rendering needs a UI (single-threaded apartment) thread.
    /// </summary>
    internal static class ConnectorPaneImageCreator
    {
        /// <summary>Renders the connector pane's connected terminals into an image.</summary>
        public static Task<PlatformImage> RenderControlForConnectorPaneAsync(ConnectorPane connectorPane)
        {
            var terminals = connectorPane.ConnectedTerminals.Select(terminal => Tuple.Create(terminal.Side, terminal.Parameter.Name)).ToList();
            var rendered = new TaskCompletionSource<PlatformImage>();
            var renderThread = new Thread(() =>
            {
                try
                {
                    var control = new ContextHelpConnectorPaneControl();
                    foreach (var terminal in terminals)
                    {
                        GetSide(control.ViewModel, terminal.Item1).Add(terminal.Item2);
                    }
                    rendered.SetResult(BitmapRender.CreateBitmapRenderFromElement(control).Bitmap);
                }
                catch (Exception e)
                {
                    rendered.SetException(e);
                }
            });
            renderThread.SetApartmentState(ApartmentState.STA);
            renderThread.Start();
            return rendered.Task;
        }

        private static ObservableCollection<string> GetSide(ContextHelpConnectorPaneViewModel viewModel, TerminalSide side)
        {
            switch (side)
            {
                case TerminalSide.Left:
                case TerminalSide.LeftTop:
                    return viewModel.LeftTerminals;
                case TerminalSide.Top:
                    return viewModel.TopTerminals;
                case TerminalSide.Bottom:
                    return viewModel.BottomTerminals;
                default:
                    return viewModel.RightTerminals;
            }
        }
    }
}
