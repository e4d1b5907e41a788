using System.Linq;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// This class is used by the MenuBar to populate the Quick Switch Target list
    /// with the file names of all the other resource dialogs that have open documents
    /// </summary>
    public sealed class TargetInformation : ChoiceCommandParameterChoice
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel">The target selector view model.</param>
        /// <param name="envoy">The envoy of the document.</param>
        public TargetInformation(TargetSelectorViewModel viewModel, Envoy envoy)
            : base(null, null, string.Empty)
        {
            ViewModel = viewModel;
            DocumentEnvoy = envoy;
            if (DocumentEnvoy != null)
            {
                // The display name doubles as the choice value, so Label and the switch request
                // both use this string.
                Value = envoy.GetEnvoyTargetInfoName();  
                // Without a target the choice still shows a name but carries no image.
                if (DocumentEnvoy.Target != null)
                {
                    var projectItems = DocumentEnvoy.Target.Envoy.QueryService<IProjectItemInfo>();
                    // Only the first project item providing the info service supplies the icon; an
                    // empty result leaves ImageSource null.
                    var targetProjectItem = projectItems.FirstOrDefault();
                    ImageSource = (targetProjectItem != null) ? targetProjectItem.Icon.Image : null;
                }
            }
        }

        /// <summary>
        /// A choice of a target itself (a target source lists the targets, not documents in them), labelled with the
        /// target's display name.
        /// </summary>
        /// <param name="viewModel">The target selector view model.</param>
        /// <param name="targetEnvoy">The envoy of the target.</param>
        /// <param name="isTarget">Must be true: the envoy is the target.</param>
        internal TargetInformation(TargetSelectorViewModel viewModel, Envoy targetEnvoy, bool isTarget)
            : base(null, null, string.Empty)
        {
            ViewModel = viewModel;
            DocumentEnvoy = targetEnvoy;
            _isTarget = isTarget;
            Value = targetEnvoy.QueryService<IProvideNameScopingInfo>().FirstOrDefault()?.TargetScopeDisplayName ?? targetEnvoy.Name.Last ?? string.Empty;
        }

        /// <summary>
        /// A choice that stands for no target (a placeholder such as "select a target"): its label only.
        /// </summary>
        /// <param name="label">The label of the choice.</param>
        public TargetInformation(string label)
            : base(null, null, string.Empty)
        {
            Value = label;
        }

        /// <summary>
        /// For use with the quick switch target menu.
        /// </summary>
        public override string Label
        {  
            get
            {
                return (string)Value;
            }

            // Writes are discarded so the label always mirrors Value, which is the key passed to
            // SwitchTargetAsync.
            set
            {
                // ignored, we can't change the label
            }
        }

        /// <summary>
        /// Command execute.
        /// </summary>
        /// <param name="parameter">Parameter passed to command execute.</param>
        public void Execute(ICommandParameter parameter)
        {
            // Fire-and-forget: the menu command returns at once while the switch runs, and its
            // outcome is not observed here.
            AsyncHelpers.IgnoreAwait(ViewModel.SwitchTargetAsync(Label, UseSameTab));
        }

        /// <summary>
        /// The view model member
        /// </summary>
        private TargetSelectorViewModel ViewModel { get; set; }

        /// <summary>
        /// The envoy for this.
        /// </summary>
        public Envoy DocumentEnvoy { get; private set; }

        /// <summary>
        /// Gets or sets whether the switch opens the target's document in the same tab (true at first; 351's VI document sets
        /// false while something runs, so the running document keeps its tab).
        /// </summary>
        public bool UseSameTab { get; set; } = true;

        /// <summary>
        /// Gets the envoy of the target the document's envoy stands in (the target this choice selects), or null.
        /// </summary>
        public Envoy TargetEnvoy => _isTarget ? DocumentEnvoy : DocumentEnvoy?.Target?.Envoy;

        private readonly bool _isTarget;
    }
}
