/*
 * Binds two editors in a ribbon group to the GroupName and Content properties of the selected
 * radio button models. Initialize has to be called after construction, and each call replaces both
 * data models with new ones built over the current set of models.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public partial class RadioButtonConfigRibbonGroup : RibbonGroup
    {
        private PropertyIdentifierDataModel _groupNameModel;
        private PropertyIdentifierDataModel _contentModel;

        public RadioButtonConfigRibbonGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The helper receives the whole set of models at once, so one editor serves a multi-item
        /// selection.
        /// </summary>
        public void Initialize(IEnumerable<XamlElement> models)
        {
            _groupNameModel = RibbonGroupHelper.AttemptToGetDataModel(_groupName, models, new PropertyIdentifier("GroupName"));
            _contentModel = RibbonGroupHelper.AttemptToGetDataModel(_contentTextBox, models, new PropertyIdentifier("Content"));

        }
    }
}
