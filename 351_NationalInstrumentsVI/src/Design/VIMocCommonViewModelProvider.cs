/*
 * Registers the view models used on a VI diagram for property nodes, method calls, comments and
 * property item terminals, where the terminal view model is picked per element by a delegate
 * instead of a fixed lambda.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This <see cref="NationalInstruments.VI.Design"/> handles code models that adhere to the <see cref="NationalInstruments.MocCommon.SourceModel"/>
    /// code model.
    /// </summary>
    [ExportProvideViewModels(typeof(VIDiagramControl), "NationalInstruments.MocCommon.SourceModel")]
    [PartMetadata("RootContainer", "")]
    public class VIMocCommonViewModelProvider : ViewModelProvider
    {
        protected override void AddSupportedModels()
        {
            AddSupportedModel<MocCommon.SourceModel.PropertyNode>(e => new PropertyNodeViewModel(e));
            AddSupportedModel<MocCommon.SourceModel.MocCommonMethodCall>(e => new VIMethodCallViewModel(e));
            AddSupportedModel<MocCommon.SourceModel.Comment>(e => new MocCommon.Design.CommentViewModel(e));
            // The choice depends on the terminal's owning node, read at the moment the view model
            // is created: terminals of an event property node get their own view model, and all
            // others get the general one.
            AddSupportedModel<MocCommon.SourceModel.PropertyItemTerminal>(delegate(MocCommon.SourceModel.PropertyItemTerminal e)
            {
                if(e.Node is VI.SourceModel.EventPropertyNode)
                {
                    return new EventPropertyNodeTerminalViewModel(e);
                }
                return new PropertyItemTerminalViewModel(e);
            });
        }
    }
}
