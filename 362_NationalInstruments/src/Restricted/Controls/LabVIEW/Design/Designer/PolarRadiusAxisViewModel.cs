/*
 * Connects a polar radius axis view element to its axis model in the designer. CreateScaleView
 * builds the element, and InitializeView then seeds it with the model's adjuster. Model changes
 * reach the view through SetProperty. The nested monitor watches the view's radius and actual
 * adjuster and writes them back into the model, with the adjuster written inside a transaction.
 * Grid line and labeled division components are attached to the element as they are added and
 * cleared from it when removed, and CreateCommandContent builds the configuration pane for the
 * axis.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using ConfigurationPaneCommands = NationalInstruments.Design.ConfigurationPaneCommands;


namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    public class PolarRadiusAxisViewModel : AxisViewModel, IGraphViewModelComponent
    {
        #region AxisViewMonitor

        /// <summary>
        /// Copies view-side changes back into the axis model; passing RadiusProperty to the base
        /// monitor makes it track the view's radius too.
        /// </summary>
        private class PolarRadiusAxisViewMonitor : ScaleViewMonitor<PolarRadiusAxis, PolarRadiusAxisModel>
        {
            /// <summary>
            /// Watches the attached ScaleLegendCommandHost.ActualAdjusterProperty on the view
            /// scale; its Changed event drives ActualAdjusterListenerOnChanged.
            /// </summary>
            private readonly DependencyPropertyListener _actualAdjusterListener;

            #region Dependency Properties

            /// <summary>
            /// The registered name "Radius" is the same string SetProperty switches on, and the
            /// double type matches the unboxing cast there.
            /// </summary>
            public static readonly DependencyProperty RadiusProperty   = DependencyProperty.Register("Radius",   typeof(double), typeof(PolarRadiusAxisViewMonitor), new PropertyMetadata(OnPropertyChanged));
            #endregion Dependency Properties
            public PolarRadiusAxisViewMonitor(ScaleBaseViewModel owner, PolarRadiusAxis scale)
                : base(owner, scale, RadiusProperty)
            {
                _actualAdjusterListener = new DependencyPropertyListener(scale, ScaleLegendCommandHost.ActualAdjusterProperty);
                _actualAdjusterListener.Changed += ActualAdjusterListenerOnChanged;
            }

            /// <summary>
            /// Only "Radius" is handled here; every other name falls through to the base monitor.
            /// </summary>
            protected override void SetProperty(PolarRadiusAxisModel model, string propertyName, object value)
            {
                switch(propertyName)
                {
                    case "Radius":
                        model.Radius = (double)value;
                        break;
                    default:
                        base.SetProperty(model, propertyName, value);
                        break;
                }
            }

            /// <summary>
            /// Does nothing if the owner's model is not a PolarRadiusAxisModel or has no
            /// transaction manager, and skips the write when the new adjuster already equals the
            /// model's, so the model's own SetProperty push into the view doesn't come back as a
            /// second transaction.
            /// </summary>
            private void ActualAdjusterListenerOnChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
            {
                PolarRadiusAxisModel model = Owner.Model as PolarRadiusAxisModel;
                if (model?.TransactionManager == null)
                    return;
                RangeAdjuster modelAdjuster = (RangeAdjuster)e.NewValue;
                if (!Equals(modelAdjuster, model.Adjuster))
                {
                    // Cases: allowed gives a top-level User transaction; not allowed with no
                    // interactive owner gives a top-level NonUser one; not allowed while an
                    // interactive transaction is open gives a nested User transaction.
                    bool shouldBeginTransaction = (model.TransactionManager.ShouldBeginTransaction() is BeginTransactionState.Allowed or BeginTransactionState.AllowedAndDestinationDirty);
                    bool hasInteractiveTransaction = model.TransactionManager.InteractiveTransactionOwner != null;
                    bool canTransact = shouldBeginTransaction || !hasInteractiveTransaction;
                    var purpose = (shouldBeginTransaction ||
                                   hasInteractiveTransaction)
                                  ? TransactionPurpose.User
                                  : TransactionPurpose.NonUser;
                    if (canTransact)
                    {
                        model.TransactionManager.TransactTopLevel("editing axis adjuster", purpose, () => model.Adjuster = modelAdjuster);
                    }
                    else
                    {
                        // Reached only while an interactive transaction is open and a top-level
                        // one isn't allowed, so the change goes into a transaction committed at
                        // once.
                        using (var transaction = model.TransactionManager.BeginTransaction("editing axis adjuster", purpose))
                        {
                            model.Adjuster = modelAdjuster;
                            transaction.Commit();
                        }
                    }
                }
            }
        }
        #endregion AxisViewMonitor
        /// <summary>
        /// Base content comes first, then the header and four groups: visual style (content font),
        /// layout (grid and axis visibility), format (polar display type and digits) and scale
        /// (auto-scale and a double-typed radius box); each using block closes its group, so
        /// nesting decides where a command lands.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneHeaderContent())
            {
                AddConfigurationPanelHeaderContent(context);
            }
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                    {
                        FontEditorHelpers.AddFontEditor(context, ContentFontSettingCommand.UIComponentModelContentFontFamilyCommand, ContentFontSettingCommand.UIComponentModelContentFontSizeCommand, ContentFontSettingCommand.UIComponentModelContentFontStyleCommand);
                    }
                }
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(GraphScaleCommands.SetGridVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                    context.Add(GraphScaleCommands.SetAxisVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                }
                using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                {
                    GraphScaleCommands.AddPolarAxisDisplayTypeContent(context);
                    GraphScaleCommands.AddAxisDigitsContent(context);                   
                }
                using (context.AddGroup(ConfigurationPaneCommands.ScaleGroupCommand))
                {
                    context.Add(GraphScaleCommands.SetAxisAutoScaleCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                    context.Add(GraphScaleCommands.PolarAxisRadiusCommand, new NumericTextBoxFactory(PFTypes.Double));
                }

            }
        }
        #region Constructors

        public PolarRadiusAxisViewModel(AxisModel model) :  base(model)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Set by CreateScaleMonitor and kept with the nested monitor type.
        /// </summary>
        private PolarRadiusAxisViewMonitor AxisMonitor { get; set; }

        public PolarRadiusAxis PolarRadiusAxisElement => (PolarRadiusAxis)ProxiedElement;        

        protected override object CreateScaleMonitor(Scale scale)
        {
            // The as cast passes null to the monitor if the scale is not a PolarRadiusAxis.
            AxisMonitor = new PolarRadiusAxisViewMonitor(this, scale as PolarRadiusAxis);
            return AxisMonitor;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Label font changes have no effect on this axis view; only the content font is applied,
        /// through SetContentFontToView.
        /// </summary>
        public override void SetLabelFontToView()
        {
            // Empty Method.
        }

        private AxisModel AxisModel => (AxisModel)Model;

        /// <summary>
        /// Null when the major divisions' label presenter is not a ValueFormatter.
        /// </summary>
        private ValueFormatter ValuePresenterWithFont => PolarRadiusAxisElement.MajorDivisions.LabelPresenter as ValueFormatter;

        /// <summary>
        /// The formatter belongs to MajorDivisions, so this must run again whenever the divisions
        /// are replaced, as AddComponent does.
        /// </summary>
        public override void SetContentFontToView()
        {
            SetFontToValueFormatter(ValuePresenterWithFont, AxisModel.ContentFont);
        }        

        protected override Scale CreateScaleView()
        {           
            // Starts with a hidden label, new major and minor divisions, minor grid lines stroked
            // in the model's color, and no adjuster; InitializeView replaces the None with the
            // model's adjuster.
            var viewElement = new PolarRadiusAxis
            {
                Label = LocalizedStrings.PolarRadialAxisLabel_DisplayName,
                LabelVisibility = Visibility.Collapsed,
                MajorDivisions = new RangeLabeledDivisions(),
                MinorDivisions = new RangeDivisions(),
                MinorGridLines = new GridLines
                {
                    Stroke = new SolidColorBrush(AxisModel.MinorGridLinesColor)
                },
                Adjuster = RangeAdjuster.None
            };
            return viewElement;
        }

        protected override void InitializeView(object view)
        {
            // Seeds the attached actual adjuster from the model before base initialization runs.
            ScaleLegendCommandHost.SetActualAdjuster((Scale)view, ((PolarRadiusAxisModel)Model).Adjuster);
            base.InitializeView(view);
        }

        /// <summary>
        /// Pushes model changes into the view; an Adjuster change lands on the attached property
        /// the monitor listens to, but its Equals check stops it from being written back.
        /// </summary>
        protected override void SetProperty(DynamicProperties.PropertySymbol identifier, object value)
        {
            String symbolName = identifier.Name;
            switch (symbolName)
            {
                case "Radius":
                    PolarRadiusAxisElement.Radius = (double)value;
                    return;
                case "Adjuster":
                    ScaleLegendCommandHost.SetActualAdjuster((DependencyObject)ProxiedElement, (RangeAdjuster)value);
                    return;
            }
            base.SetProperty(identifier, value);
        }       

        public override void AddComponent(IUIViewModel componentViewModel)
        {
            // The component's view is created first so its element exists before being assigned to
            // this axis.
            componentViewModel.EnsureViewCreated();
            var modelComponent = componentViewModel as GridLinesViewModel;
            if (modelComponent != null)
            {
                PolarRadiusAxisElement.MajorGridLines = modelComponent.GridLinesElement;
            }
            else if (componentViewModel is RangeLabeledDivisionsViewModel)
            {
                PolarRadiusAxisElement.MajorDivisions = (RangeLabeledDivisions)((RangeLabeledDivisionsViewModel)componentViewModel).ProxiedElement;
                // New divisions bring a new label presenter, so the content font is reapplied to
                // it.
                SetContentFontToView();
            }
            base.AddComponent(componentViewModel);
        }

        /// <summary>
        /// After the base handles the removal, the matching view property is cleared so the element
        /// stops showing the removed component; other component kinds change nothing here.
        /// </summary>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            if (oldComponent is GridLinesModel)
            {
                PolarRadiusAxisElement.ClearValue(PolarRadiusAxis.MajorGridLinesProperty);
            }            
            else if (oldComponent is RangeLabeledDivisionsModel)
            {
                PolarRadiusAxisElement.ClearValue(RangeScale.MajorDivisionsProperty);
            }
        }

        protected override void SetMinorGridLinesColor(Color gridLinesColor)
        {
            // Assigns a new brush each time instead of changing the existing brush's color.
            PolarRadiusAxisElement.MinorGridLines.Stroke = new SolidColorBrush(gridLinesColor);
        }

        #endregion Methods

        #region IGraphViewModelComponent Members

        GraphBaseViewModel IGraphViewModelComponent.GraphOwner { get; set; }

        /// <summary>
        /// The cast throws if the base ScaleMonitor does not implement IViewMonitor.
        /// </summary>
        IViewMonitor IGraphViewModelComponent.ViewMonitor => (IViewMonitor)ScaleMonitor;

        #endregion
        /// <summary>
        /// Gives the icon to be displayed on the CD Diagram.
        /// </summary>
        protected override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Yields exactly one icon entry.
                yield return new ViewModelIconData(this)
                {
                    ImageUri = new ResourceUri(typeof(PolarRadiusAxisViewModel), "Resources/FrontPanel/NeutralPolarRadiusAxis")
                };
            }
        }
    }
}
