using System.Linq;
using System.Windows.Controls;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <summary>
    /// Dialog card view model
    /// </summary>
    public class DialogCardViewModel : BaseCardViewModel
    {
        private readonly IUserFacingPropertyMapper _propertyMapper;
        private readonly IPropertyMapperService _service;
        private readonly ListBox _owner;
        private readonly ISystemModelContent _content;

        /// <summary>
        /// Sets up the dialog card view model
        /// </summary>
        /// <param name="element">The element used to get the user-facing card properties from.</param>
        /// <param name="owner">The list box containing the dialog card.</param>
        public DialogCardViewModel(Element element, ListBox owner)
            : base(element)
        {
            // Null when the element is not system model content. The service lookup below
            // tolerates that, but later members read this field directly.
            _content = element as ISystemModelContent;

            // Takes the first registered mapper service, if any. When none exists, the mapper and
            // the card service stay null, and PropertyMapper and CardService return null.
            var service = _content?.QueryService<IPropertyMapperService>().FirstOrDefault();

            // if the editor isn't from DSF, then we don't try to get the IPropertyMapperService,
            // but we do still need the content to facade
            if (service != null)
            {
                _service = service;
                _propertyMapper = service.UserFacingPropertyMapper;
            }

            // Resolves the designer from the content's curator host when content is available.
            if (_content != null)
            {
                EditControl = DesignerEditControl.GetActiveDesigner(_content.Curator.Host);
            }
            _owner = owner;
            // Any selection change in the owning list can change IsCardSelected, so the card
            // re-renders whenever the list selection moves.
            owner.SelectionChanged += Owner_SelectionChanged;

            Width = SharedResourceCollectionConstants.DefaultCardWidth;
            Height = SharedResourceCollectionConstants.DefaultCardHeight;
        }

        private void Owner_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Only the render data is refreshed. Selection is computed on demand from the owner
            // list, so there is no stored flag to update.
            NotifyPropertyChanged(nameof(RenderData));
        }

        /// <inheritdoc />
        public override IFacade FindFacadeManager()
        {
            return SystemModelContent.FindSystemModelFacade();
        }

        /// <summary>
        /// Gets whether or not this card is selected.
        /// </summary>
        public override bool IsCardSelected => _owner.SelectedItem == this;

        /// <summary>
        /// Gets the system model content for this card.
        /// </summary>
        public override ISystemModelContent SystemModelContent => _content;

        /// <summary>
        /// Gets the property mapped for this card.
        /// </summary>
        public override IUserFacingPropertyMapper PropertyMapper => _propertyMapper;

        /// <summary>
        /// Gets the service for this card
        /// </summary>
        public override IPropertyMapperService CardService => _service;

        /// <summary>
        /// Gets whether or not the content of this card is visible.
        /// </summary>
        public override bool IsContentVisible => true;

        /// <inheritdoc cref="BaseCardViewModel" />
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // Registered after the base services so these system diagram implementations are set
            // last for the card.
            SetService<IContextHelpInfoService>(new SystemDiagramContextHelpInfoService(this));
            SetService<IContextHelpDynamicContentService>(new SystemDiagramContextHelpDynamicContentService(this));
        }

        /// <inheritdoc />
        public override bool CanCopy => false;
    }
}
