/*
 * Puts several static preference stores behind one set of instance properties for the preferences
 * page: the auto layouter, minimal nudge, force directed and Callisto settings. The object keeps
 * no settings of its own. Each getter reads a store and each setter writes a store at once, so
 * nothing is buffered here and throwing the view model away does not undo a write. Besides the
 * fixed list of layouter names, it offers reset methods that each restore one store's defaults.
 */
using System.Collections.Generic;
using NationalInstruments.AutoLayout.Algorithms.MinimalNudgeLayout;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    class AutoLayoutOptionsViewModel
    {
        /// <summary>
        /// Fixed choices for the layouter combo box, in the order hierarchical, force directed,
        /// minimal nudge. The page compares the selected string with these same readable-name
        /// constants, so each entry must match them exactly.
        /// </summary>
        private readonly List<string> _autoLayouters 
            = new List<string>
                  {
                      AutoLayouterUserPreferencesHelper.HierarchicalReadableName,
                      AutoLayouterUserPreferencesHelper.ForceDirectedReadableName,
                      AutoLayouterUserPreferencesHelper.MinimalNudgeReadableName
                  };

        /// <summary>
        /// Returns the same list instance on every call, so a caller that changes the list changes
        /// what later callers see.
        /// </summary>
        internal List<string> AutoLayouterNames
        {
            get { return _autoLayouters; }
        }

        /// <summary>
        /// A minimal-nudge flag kept in MinimalNudgeLayoutUserPreferences. Like every property
        /// here, the setter writes straight to the static store.
        /// </summary>
        internal bool AutoAlignOnlyConnectedNode
        {
            get { return MinimalNudgeLayoutUserPreferences.AutoAlignOnlyConnectedNode; }
            set
            {
                MinimalNudgeLayoutUserPreferences.AutoAlignOnlyConnectedNode = value;
            }
        }

        internal bool AutoAlignOnlyStraightenWire
        {
            get { return MinimalNudgeLayoutUserPreferences.AutoAlignOnlyStraightenWire; }
            set
            {
                MinimalNudgeLayoutUserPreferences.AutoAlignOnlyStraightenWire = value;
            }
        }

        /// <summary>
        /// This flag and AutoMoveConnectedNodes are kept in AutoLayouterUserPreferencesHelper, not
        /// in the minimal-nudge store.
        /// </summary>
        internal bool AutoPlaceNodesToAvoidOverlapsEnabled
        {
            get { return AutoLayouterUserPreferencesHelper.AutoPlaceNodesToAvoidOverlapsEnabled; }
            set
            {
                AutoLayouterUserPreferencesHelper.AutoPlaceNodesToAvoidOverlapsEnabled = value;
            }
        }

        internal bool AutoMoveConnectedNodes
        {
            get { return AutoLayouterUserPreferencesHelper.AutoMoveConnectedNodesEnabled; }
            set
            {
                AutoLayouterUserPreferencesHelper.AutoMoveConnectedNodesEnabled = value;
            }
        }

        /// <summary>
        /// The getter casts the stored value to float to suit the page's float text boxes. The
        /// setter passes the float back to the store.
        /// </summary>
        internal float AutoAlignConstantsMaximumX
        {
            get { return (float)MinimalNudgeLayoutUserPreferences.AutoAlignConstantsMaximumX; }
            set
            {
                MinimalNudgeLayoutUserPreferences.AutoAlignConstantsMaximumX = value;
            }
        }

        internal float AutoAlignConstantsMaximumY
        {
            get { return (float)MinimalNudgeLayoutUserPreferences.AutoAlignConstantsMaximumY; }
            set
            {
                MinimalNudgeLayoutUserPreferences.AutoAlignConstantsMaximumY = value;
            }
        }

        /// <summary>
        /// The property name differs from its backing setting, which is AutoAlignNodesEnabled.
        /// </summary>
        internal bool AutoAlignConstantsEnabled
        {
            get { return AutoLayouterUserPreferencesHelper.AutoAlignNodesEnabled; }
            set
            {
                AutoLayouterUserPreferencesHelper.AutoAlignNodesEnabled = value;
            }
        }

        /// <summary>
        /// The block padding, wire padding and fix-to-side values are ints and booleans in
        /// CallistoUserPreferences. ResetCallistoOptions resets them together.
        /// </summary>
        internal int AutoLayoutBlockPaddingX
        {
            get { return CallistoUserPreferences.BlockPaddingX; }
            set
            {
                CallistoUserPreferences.BlockPaddingX = value;
            }
        }

        internal int AutoLayoutBlockPaddingY
        {
            get { return CallistoUserPreferences.BlockPaddingY; }
            set
            {
                CallistoUserPreferences.BlockPaddingY = value;
            }
        }

        internal int AutoLayoutWirePaddingX
        {
            get { return CallistoUserPreferences.WirePaddingX; }
            set
            {
                CallistoUserPreferences.WirePaddingX = value;
            }
        }

        internal int AutoLayoutWirePaddingY
        {
            get { return CallistoUserPreferences.WirePaddingY; }
            set
            {
                CallistoUserPreferences.WirePaddingY = value;
            }
        }

        internal bool AutoLayoutFixControlsToLeft
        {
            get { return CallistoUserPreferences.FixControlsToLeft; }
            set
            {
                CallistoUserPreferences.FixControlsToLeft = value;
            }
        }

        internal bool AutoLayoutFixIndicatorsToRight
        {
            get { return CallistoUserPreferences.FixIndicatorsToRight; }
            set
            {
                CallistoUserPreferences.FixIndicatorsToRight = value;
            }
        }

        /// <summary>
        /// The force-directed settings read and write ForceDirectedLayoutUserPreferences. The
        /// iterations count is an int and the other three are floats.
        /// </summary>
        internal int AutoLayoutIterationsCountFD
        {
            get { return ForceDirectedLayoutUserPreferences.IterationsCountFD; }
            set
            {
                ForceDirectedLayoutUserPreferences.IterationsCountFD = value;
            }
        }

        public float AutoLayoutFreeRadiusFD
        {
            get { return ForceDirectedLayoutUserPreferences.FreeRadius; }
            set { ForceDirectedLayoutUserPreferences.FreeRadius = value; }
        }

        public float AutoLayoutMagnitudeOfDisplacementFD
        {
            get { return ForceDirectedLayoutUserPreferences.MagnitudeOfDisplacement; }
            set { ForceDirectedLayoutUserPreferences.MagnitudeOfDisplacement = value; }
        }

        public float AutoLayoutMaximumDisplacementFD
        {
            get { return ForceDirectedLayoutUserPreferences.MaximumDisplacement; }
            set { ForceDirectedLayoutUserPreferences.MaximumDisplacement = value; }
        }
        
        /// <summary>
        /// The free radius around a node in the minimal-nudge store, converted to float on read.
        /// </summary>
        public float AutoLayoutFreeRadiusMinimalNudge
        {
            get { return (float)MinimalNudgeLayoutUserPreferences.FreeRadiusAroundNode; }
            set { MinimalNudgeLayoutUserPreferences.FreeRadiusAroundNode = value; }
        }
        
        /// <summary>
        /// The chosen layouter, held as its readable name. The page writes the combo box selection
        /// here on commit.
        /// </summary>
        public string AutoLayouterToUse
        {
            get { return AutoLayouterUserPreferencesHelper.AutoLayouter; }
            set { AutoLayouterUserPreferencesHelper.AutoLayouter = value; }
        }

        /// <summary>
        /// Restores the force-directed defaults in the store itself, so they take effect at once
        /// rather than at commit. Callers must reload their controls to show the new values.
        /// </summary>
        public void ResetFDOptions()
        {
            ForceDirectedLayoutUserPreferences.ResetToDefaults();
        }

        public void ResetCallistoOptions()
        {
            CallistoUserPreferences.ResetToDefaults();
        }

        /// <summary>
        /// Like ResetFDOptions, this writes the store immediately.
        /// </summary>
        public void ResetMinimalNudgeOptions()
        {
            MinimalNudgeLayoutUserPreferences.ResetToDefaults();
        }

    }
}
