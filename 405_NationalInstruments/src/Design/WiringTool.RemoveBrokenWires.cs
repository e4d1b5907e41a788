using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the tool bar command of 381's and 238's diagram controls.
    public partial class WiringTool
    {
        /// <summary>Takes the broken segments out of the broken wires the active designer shows, in one transaction
        /// (each wire's view model says whether it is broken and which segments go).</summary>
        public static readonly ICommandEx RemoveBrokenWiresCommand = new ShellRelayCommand(
            (parameter, host, site) =>
            {
                var designer = site?.EditControl?.Designer?.ViewModel;
                var wires = designer?.Definition?.GetSelfAndDescendantsBreadthFirst().OfType<Wire>()
                    .Select(wire => designer.TryGetViewModelForModel(wire)).OfType<WireViewModel>().Where(wire => wire.IsBroken).ToList();
                if (wires != null && wires.Any())
                {
                    designer.TransactionManager.Transact("Remove broken wires", TransactionPurpose.User, () => wires.ForEach(wire => wire.RemoveBrokenSegments()));
                }
            })
        {
            UniqueId = "NI.WiringTool:RemoveBrokenWires",
            LabelTitle = "Remove Broken Wires"
        };
    }
}
