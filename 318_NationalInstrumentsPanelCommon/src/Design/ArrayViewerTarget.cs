using System;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataValues;
using PrimitivesArrayViewer = NationalInstruments.Controls.Primitives.ArrayViewer;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new: ArrayViewerContextMenuCommands edits the array of 013's Controls.ArrayViewer (the panel's array, through
    // ArrayViewerContextMenuManager) and of 264's Primitives.ArrayViewer (309's array constant, ArrayLiteralControl, through
    // its ArrayLiteralContextMenuManager). The two viewers share no base, so the commands reach the members they read and
    // write through this.
    /// <summary>
    /// The array viewer a context menu command of <see cref="ArrayViewerContextMenuCommands"/> acts on.
    /// </summary>
    public sealed class ArrayViewerTarget
    {
        private readonly Controls.ArrayViewer _viewer;
        private readonly PrimitivesArrayViewer _primitiveViewer;

        internal ArrayViewerTarget(Controls.ArrayViewer viewer)
        {
            _viewer = viewer;
        }

        internal ArrayViewerTarget(PrimitivesArrayViewer viewer)
        {
            _primitiveViewer = viewer;
        }

        /// <summary>Gets or sets the array the viewer shows.</summary>
        public object Value
        {
            get { return _viewer != null ? _viewer.Value : _primitiveViewer.Value; }
            set
            {
                if (_viewer != null)
                {
                    _viewer.Value = value;
                }
                else
                {
                    _primitiveViewer.Value = value;
                }
            }
        }

        /// <summary>Gets the array's rank.</summary>
        public int ArrayRank => _viewer != null ? _viewer.ArrayRank : _primitiveViewer.ArrayRank;

        /// <summary>Gets the type of the array's elements.</summary>
        public Type ElementType => _viewer != null ? _viewer.ElementType : _primitiveViewer.ElementType;

        /// <summary>Gets the viewer's orientation.</summary>
        public Orientation Orientation => _viewer != null ? _viewer.Orientation : _primitiveViewer.Orientation;

        /// <summary>Gets whether the array's size may change: its fixed size is the empty index.</summary>
        public bool IsVariableSize => _viewer != null ? _viewer.FixedSize == ArrayElementIndex.Empty : _primitiveViewer.FixedSize == Controls.ArrayElementIndex.Empty;

        /// <summary>Gets the provider of a new element's value.</summary>
        public IValueProvider ElementDefaultValueProvider => _viewer != null ? _viewer.ElementDefaultValueProvider : _primitiveViewer.ElementDefaultValueProvider;

        /// <summary>Gets the focused cell, if any.</summary>
        public TableIndex? FocusedLogicalCellIndex => _viewer != null ? _viewer.FocusedLogicalCellIndex : _primitiveViewer.FocusedLogicalCellIndex;

        /// <summary>Gets the value of a new element.</summary>
        /// <returns>The value, or null when the viewer has no provider of it.</returns>
        public object GetDefaultElementValue()
        {
            return _viewer != null ? _viewer.GetDefaultElementValue() : _primitiveViewer.ElementDefaultValueProvider?.GetValueInstance();
        }
    }
}
