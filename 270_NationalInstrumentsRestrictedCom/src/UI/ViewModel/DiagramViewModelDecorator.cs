using System;
using System.Collections.Generic;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.View;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.VICompare.UI.View;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using DiagramModificationTypeDictionary = System.Collections.Generic.IDictionary<NationalInstruments.SourceModel.Element, NationalInstruments.Restricted.Comparison.VICompare.UI.ViewModel.ModificationType>;

namespace NationalInstruments.Restricted.Comparison.VICompare.UI.ViewModel
{
    /// <summary>
    /// Model for the <c>ModelDecorator</c> representing a diagram.
    /// </summary>
    public class DiagramViewModelDecorator : ViewModelBase
    {
        private ViewElementParentViewModel _diagram;

        /// <summary>
        /// Gets the view model of decorated diagram.
        /// </summary>
        /// <value>The ViewElementParentViewModel</value>
        public ViewElementParentViewModel SourceViewModel
        {
            get
            {
                return _diagram;
            }
        }

        /// <summary>
        /// Gets the changed type of this diagram source.
        /// </summary>
        /// <value>
        /// The modification type.
        /// </value>
        public ModificationType ModificationType { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramViewModelDecorator"/> class.
        /// </summary>
        /// <param name="diagram">The diagram view model in this side.</param>
        /// <param name="changedType">Type of the changed source.</param>
        public DiagramViewModelDecorator(ViewElementParentViewModel diagram,
            ModificationType changedType)
        {
            // The diagram may be null, as MissingDiagramViewModelDecorator passes null for it.
            _diagram = diagram;
            ModificationType = changedType;
        }
    }

    /// <summary>
    /// A model for stub diagram view model.
    /// </summary>
    public class MissingDiagramViewModelDecorator : DiagramViewModelDecorator
    {
        /// <summary>
        /// Gets the view model of decorated diagram in the opposite side.
        /// </summary>
        /// <value>The ViewElementParentViewModel</value>
        public ViewElementParentViewModel OtherSideSourceViewModel { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this decorator stays at left side.
        /// </summary>
        /// <value>
        /// <c>true</c> if stay at left; otherwise, <c>false</c>.
        /// </value>
        public bool IsLeft { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MissingDiagramViewModelDecorator"/> class.
        /// </summary>
        /// <param name="diagramInOtherSide">The diagram view model in another side.</param>
        /// <param name="isLeft">Whether this decorator stays at left side</param>
        public MissingDiagramViewModelDecorator(ViewElementParentViewModel diagramInOtherSide,bool isLeft)
            : base(null, ModificationType.None)
        {
            // The placeholder has no diagram on its side. SourceViewModel is null and
            // ModificationType is None, only the other side's diagram is kept, and IsLeft tells
            // which column the placeholder fills.
            OtherSideSourceViewModel = diagramInOtherSide;
            IsLeft = isLeft;
        }

    }
}
