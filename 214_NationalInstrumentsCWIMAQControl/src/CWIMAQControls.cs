namespace NationalInstruments.CWIMAQControls {
    
    
    /// <summary>
    /// The class CWIMAQCustomClassifierClass exposes the CWIMAQCustomClassifier interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("ABA32E4E-1FF8-4090-AEA8-865308FB246A")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport()]
    public class CWIMAQCustomClassifierClass : _CWIMAQCustomClassifier, CWIMAQCustomClassifier {
        
        /// <summary>
        /// Classifies the image by using the current custom classifier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(514)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FDefaultBind)]
        public virtual extern void Classify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CWIMAQImage SourceImage, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CWIMAQClassifierReport ClassifierReport, [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Regions);
        
        /// <summary>
        /// Trains the classifier with the nearest neighbor engine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(519)]
        public virtual extern void TrainNearestNeighbor([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CWIMAQNearestNeighborEngineOptions Options, [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Report);
        
        /// <summary>
        /// Gets the accuracy report for the current classifier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(528)]
        public virtual extern void GetAccuracy([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CWIMAQClassifierAccuracyReport AccuracyReport);
        
        /// <summary>
        /// Classifies the provided feature vector using the current custom classifier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern void CustomClassify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object FeatureVector, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CWIMAQClassifierReport ClassifierReport);
    }

    /// <summary>
    /// The class CWIMAQCustomClassifierSampleClass exposes the CWIMAQCustomClassifierSample interface.
    /// </summary>
    [System.Runtime.InteropServices.Guid("3BB1FF86-8AF2-41C8-B11C-A7F95D2FD0F0")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport()]
    public class CWIMAQCustomClassifierSampleClass : _CWIMAQCustomClassifierSample, CWIMAQCustomClassifierSample {
        
        /// <summary>
        /// Extracts the thumbnail of this feature vector.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern void GetThumbnail([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CWIMAQImage DestImage);
    }

    /// <summary>
    /// The class CWIMAQCustomClassifierSamplesClass exposes the CWIMAQCustomClassifierSamples interface.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    [System.Runtime.InteropServices.Guid("FFCF9A44-BB1F-4BDD-8A44-7211BB4A9846")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport()]
    public class CWIMAQCustomClassifierSamplesClass : _CWIMAQCustomClassifierSamples, CWIMAQCustomClassifierSamples, System.Collections.IEnumerable {

        /// <summary>
        /// Retrieves a specific member of the CustomClassifierSamples collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CWIMAQCustomClassifierSample Item([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// Gets an enumerator that points to the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMa" +
            "rshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Removes a specific member from the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(257)]
        public virtual extern void Remove([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Element);
        
        /// <summary>
        /// Removes all the members from the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(259)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// Adds a feature vector to the class of samples.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(512)]
        public virtual extern void Add([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object FeatureVector, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SampleClass, [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object SourceImage);
    }

    /// <summary>
    /// This enumeration specifies how to fill the data cells of the DataMatrix.
    /// </summary>
    public enum CWIMAQDataMatrixCellFillModes {
        
        /// <summary>
        /// The fill mode of the DataMatrix data cells is automatically detected.
        /// </summary>
        cwimaqDataMatrixCellFillModeAutoDetect = -2,
        
        /// <summary>
        /// The DataMatrix data cells are filled low.
        /// </summary>
        cwimaqDataMatrixCellFillModeLow = 0,
        
        /// <summary>
        /// The DataMatrix data cells are filled normal.
        /// </summary>
        cwimaqDataMatrixCellFillModeNormal = 1,
    }

    /// <summary>
    /// This enumeration specifies the mode used to reduce the values of the data cell pixels surrounding a projected module center to a single value.
    /// </summary>
    public enum CWIMAQDataMatrixCellFilterModes {
        
        /// <summary>
        /// The filter mode of the DataMatrix data cells is automatically detected.
        /// </summary>
        cwimaqDataMatrixCellFilterModeAutoDetect = -2,
        
        /// <summary>
        /// The average value of all the pixels of the neighborhood is used.
        /// </summary>
        cwimaqDataMatrixCellFilterModeAverage = 0,
        
        /// <summary>
        /// The median value of all the pixels of the neighborhood is used.
        /// </summary>
        cwimaqDataMatrixCellFilterModeMedian = 1,
        
        /// <summary>
        /// The average value of the central pixels of the neighborhood is used.
        /// </summary>
        cwimaqDataMatrixCellFilterModeCentralAverage = 2,
        
        /// <summary>
        /// This is one of the neighborhood reductions that cwimaqDataMatrixCellFilterModeAll
        /// combines.
        /// </summary>
        cwimaqDataMatrixCellFilterModeHighAverage = 3,
        
        /// <summary>
        /// This is also included when the All filter mode is selected.
        /// </summary>
        cwimaqDataMatrixCellFilterModeLowAverage = 4,
        
        /// <summary>
        /// This is also included when the All filter mode is selected.
        /// </summary>
        cwimaqDataMatrixCellFilterModeVeryHighAverage = 5,
        
        /// <summary>
        /// The numbering stops at 6 and resumes with All at 8. The values are not contiguous, so a
        /// loop or range check over 0 to 8 would also accept 7, which names no mode.
        /// </summary>
        cwimaqDataMatrixCellFilterModeVeryLowAverage = 6,
        
        /// <summary>
        /// Combines all previous filters.
        /// </summary>
        cwimaqDataMatrixCellFilterModeAll = 8,
    }

    /// <summary>
    /// This enumeration specifies the size of the neighborhood used to correct the position of a projected module center.
    /// </summary>
    public enum CWIMAQDataMatrixCellSampleSizes {
        
        /// <summary>
        /// The sample size of the DataMatrix data cells is automatically detected.
        /// </summary>
        cwimaqDataMatrixCellSampleSizeAutoDetect = -2,
        
        /// <summary>
        /// The size of the neighborhood to search is 1x1 pixel.
        /// </summary>
        cwimaqDataMatrixCellSampleSize1x1 = 1,
        
        /// <summary>
        /// The size of the neighborhood to search is 2x2 pixels.
        /// </summary>
        cwimaqDataMatrixCellSampleSize2x2 = 2,
        
        /// <summary>
        /// The size of the neighborhood to search is 3x3 pixels.
        /// </summary>
        cwimaqDataMatrixCellSampleSize3x3 = 3,
        
        /// <summary>
        /// The size of the neighborhood to search is 4x4 pixels.
        /// </summary>
        cwimaqDataMatrixCellSampleSize4x4 = 4,
        
        /// <summary>
        /// The size of the neighborhood to search is 5x5 pixels.
        /// </summary>
        cwimaqDataMatrixCellSampleSize5x5 = 5,
        
        /// <summary>
        /// The size of the neighborhood to search is 6x6 pixels.
        /// </summary>
        cwimaqDataMatrixCellSampleSize6x6 = 6,
        
        /// <summary>
        /// The size of the neighborhood to search is 7x7 pixels.
        /// </summary>
        cwimaqDataMatrixCellSampleSize7x7 = 7,
    }

    /// <summary>
    /// This enumeration specifies the DataMatrix cell demodulation mode to be used.
    /// </summary>
    public enum CWIMAQDataMatrixDemodulationModes {
        
        /// <summary>
        /// The demodulation mode is automatically detected.
        /// </summary>
        cwimaqDataMatrixDemodulationModeAutoDetect = -2,
        
        /// <summary>
        /// This mode uses a histogram based threshold.
        /// </summary>
        cwimaqDataMatrixDemodulationModeHistogram = 0,
        
        /// <summary>
        /// This mode uses a local analysis of contrast.
        /// </summary>
        cwimaqDataMatrixDemodulationModeLocalContrast = 1,
        
        /// <summary>
        /// This mode combines histogram and local contrast mode.
        /// </summary>
        cwimaqDataMatrixDemodulationModeCombined = 2,
        
        /// <summary>
        /// This mode tries all demodulation modes.
        /// </summary>
        cwimaqDataMatrixDemodulationModeAll = 3,
    }

    /// <summary>
    /// This enumeration specifies which ECC protection types to search.
    /// </summary>
    public enum CWIMAQDataMatrixECCTypes {
        
        /// <summary>
        /// This ECC type of the DataMatrix is automatically detected.
        /// </summary>
        cwimaqDataMatrixECCTypeAutoDetect = -2,
        
        /// <summary>
        /// Searches for the ECC 0 type DataMatrix symbol.
        /// </summary>
        cwimaqDataMatrixECCType000 = 0,
        
        /// <summary>
        /// Searches for the ECC 50 type DataMatrix symbol.
        /// </summary>
        cwimaqDataMatrixECCType050 = 50,
        
        /// <summary>
        /// Searches for the ECC 80 type DataMatrix symbol.
        /// </summary>
        cwimaqDataMatrixECCType080 = 80,
        
        /// <summary>
        /// Searches for the ECC 100 type DataMatrix symbol.
        /// </summary>
        cwimaqDataMatrixECCType100 = 100,
        
        /// <summary>
        /// Searches for the ECC 140 type DataMatrix symbol.
        /// </summary>
        cwimaqDataMatrixECCType140 = 140,
        
        /// <summary>
        /// Searches for the ECC 000-140 type DataMatrix symbol.
        /// </summary>
        cwimaqDataMatrixECCType000To140 = 190,
        
        /// <summary>
        /// Searches for the ECC 200 type DataMatrix symbol.
        /// </summary>
        cwimaqDataMatrixECCType200 = 200,
    }

    /// <summary>
    /// This enumeration specifies whether to perform grading on each symbol inspection.
    /// </summary>
    public enum CWIMAQDataMatrixGradingModes {
        
        /// <summary>
        /// No standard grade is calculated.
        /// </summary>
        cwimaqDataMatrixGradingModeNone = 0,
        
        /// <summary>
        /// The AIM grading metric is used.
        /// </summary>
        cwimaqDataMatrixGradingModeAIM = 1,
    }

    /// <summary>
    /// This enumeration specifies the symmetry of the symbol.
    /// </summary>
    public enum CWIMAQDataMatrixMirrorModes {
        
        /// <summary>
        /// The mirror mode of the DataMatrix is automatically detected.
        /// </summary>
        cwimaqDataMatrixMirrorModeAutoDetect = -2,
        
        /// <summary>
        /// The symbol has normal symmetry.
        /// </summary>
        cwimaqDataMatrixMirrorModeNormal = 0,
        
        /// <summary>
        /// The symbol has mirrored symmetry.
        /// </summary>
        cwimaqDataMatrixMirrorModeMirrored = 1,
    }

    /// <summary>
    /// This enumeration specifies the contrast of the symbol.
    /// </summary>
    public enum CWIMAQDataMatrixPolarities {
        
        /// <summary>
        /// The polarity of the symbol is automatically detected.
        /// </summary>
        cwimaqDataMatrixPolarityAutoDetect = -2,
        
        /// <summary>
        /// The symbol polarity is black on white.
        /// </summary>
        cwimaqDataMatrixPolarityBlackOnWhite = 0,
        
        /// <summary>
        /// The symbol polarity is white on black.
        /// </summary>
        cwimaqDataMatrixPolarityWhiteOnBlack = 1,
    }

    /// <summary>
    /// This enumeration specifies the orientation of the DataMatrix in the search rectangle.
    /// </summary>
    public enum CWIMAQDataMatrixRotationModes {
        
        /// <summary>
        /// The DataMatrix can be found with any orientation.
        /// </summary>
        cwimaqDataMatrixRotationModeUnlimited = 0,
        
        /// <summary>
        /// Unlimited takes 0, so the fixed orientations start at 1. The enum value is therefore not
        /// an angle; subtract one and multiply by 90 to get degrees, so 1 gives 0 degrees.
        /// </summary>
        cwimaqDataMatrixRotationMode0Degrees = 1,
        
        /// <summary>
        /// The value 2 stands for 90 degrees: (2 - 1) * 90 = 90.
        /// </summary>
        cwimaqDataMatrixRotationMode90Degrees = 2,
        
        /// <summary>
        /// The value 3 stands for 180 degrees: (3 - 1) * 90 = 180.
        /// </summary>
        cwimaqDataMatrixRotationMode180Degrees = 3,
        
        /// <summary>
        /// The value 4 stands for 270 degrees: (4 - 1) * 90 = 270.
        /// </summary>
        cwimaqDataMatrixRotationMode270Degrees = 4,
    }

    /// <summary>
    /// This enumeration specifies the subtype of the DataMatrix symbol being requested.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum CWIMAQDataMatrixSubtypes {
        
        /// <summary>
        /// Search for all types of DataMatrix symbols
        /// </summary>
        cwimaqDataMatrixSubtypeAll = 0,
        
        /// <summary>
        /// Search for ECC 000-140 symbols only.
        /// </summary>
        cwimaqDataMatrixSubtypeECC000ToECC140 = 1,
        
        /// <summary>
        /// Search for ECC 200 symbols only.
        /// </summary>
        cwimaqDataMatrixSubtypeECC200 = 2,
    }

    /// <summary>
    /// The class CWIMAQDiscriminationDataClass exposes the CWIMAQDiscriminationData interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.Guid("8300B182-4BA9-11D1-B608-00A024D63828")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport()]
    public class CWIMAQDiscriminationDataClass : _CWIMAQDiscriminationData, CWIMAQDiscriminationData {

        /// <summary>
        /// Retrieves the minimum acceptable value of each pass threshold.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FDefaultBind)]
        public virtual extern float get_MinValue(int Index);
        
        /// <summary>
        /// Sets the minimum acceptable value of each pass threshold.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FDefaultBind)]
        public virtual extern void set_MinValue(int Index, float A_2);
        
        /// <summary>
        /// Retrieves the maximum acceptable value of each pass threshold.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FDefaultBind)]
        public virtual extern float get_MaxValue(int Index);
        
        /// <summary>
        /// Sets the maximum acceptable value of each pass threshold.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FDefaultBind)]
        public virtual extern void set_MaxValue(int Index, float A_2);
    }

    /// <summary>
    /// The CWIMAQDisplayMapping interface controls how to display an image.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("2C0F313F-DEB1-4B5C-6983-1AD7DBFA1AD7")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQDisplayMapping {
        
        /// <summary>
        /// Specifies how to map the pixel values for displaying the image.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        CWIMAQDisplayMappingPolicies Policy {
            // The getter reports which of the CWIMAQDisplayMappingPolicies values is in effect.
            // Each policy corresponds to one of the mapping methods on this interface.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
            // Setting the policy selects the mapping rule for the display. Set the parameters the
            // rule depends on as well, such as NumberOfShifts for downshift mapping.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            set;
        }

        /// <summary>
        /// NumberOfShifts sets/gets the number of shifts when downshift mapping 
        /// is specified for image display.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        int NumberOfShifts {
            // The shift count matters only while the policy is cwimaqDownshift. For example, a
            // 12-bit pixel value of 4095 shifted right by 4 gives 255, the top of the display
            // range.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
            // Choose a count that brings the image's highest bits into 0 - 255. With too few
            // shifts, large values exceed 255; with too many, the useful detail is discarded.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            set;
        }

        /// <summary>
        /// Gets the range of pixel values in the image that are mapped for image display.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        CWIMAQRange Range {
            // The range has only a getter and is returned as an interface object. Change the
            // mapped range through MapGivenRange or MapGivenPercentRange rather than through this
            // property.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Maps the full range of pixel values in the image to 0 - 255.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void MapFullDynamicRange();
        
        /// <summary>
        /// Maps 90% of the range of pixel values in the image to 0 - 255.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void Map90PercentDynamicRange();
        
        /// <summary>
        /// Maps the pixel values in the given minimum-to-maximum range linearly into 0 - 255.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void MapGivenRange(int Min, int Max);
        
        /// <summary>
        /// Maps the pixel values in the given percent range linearly into 0 - 255.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void MapGivenPercentRange(int Min, int Max);
        
        /// <summary>
        /// Maps image pixel values by shifting the bits of the source value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void Downshift(int NumberOfShifts);
    }

    /// <summary>
    /// The CWIMAQDisplayMappingPolicies enumeration contains the policies used when the values are mapped for displaying an image.
    /// </summary>
    public enum CWIMAQDisplayMappingPolicies {
        
        /// <summary>
        /// Maps the full range of pixel values in the image to 0 - 255 when displaying the image.
        /// </summary>
        cwimaqMapFullDynamicRange = 0,
        
        /// <summary>
        /// Maps image pixel values by shifting the bits of each pixel value when displaying the image.
        /// </summary>
        cwimaqDownshift = 1,
        
        /// <summary>
        /// Maps the pixel values in the given minimum-to-maximum range linearly into 0 - 255 when displaying an image.
        /// </summary>
        cwimaqMapGivenRange = 2,
        
        /// <summary>
        /// Maps 90% of the range of pixel values in the image to 0 - 255.
        /// </summary>
        cwimaqMap90PercentDynamicRange = 3,
        
        /// <summary>
        /// Maps the pixel values in the given percent range linearly into 0 - 255 when displaying an image.
        /// </summary>
        cwimaqMapGivenPercentRange = 4,
    }

    /// <summary>
    /// The CWIMAQDrawModes enumeration contains the modes used to draw the contours of rectangles, circles, and polygons.
    /// </summary>
    public enum CWIMAQDrawModes {
        
        /// <summary>
        /// Draws the contours
        /// </summary>
        cwimaqDrawModeFrame = 0,
        
        /// <summary>
        /// Paints the contours
        /// </summary>
        cwimaqDrawModePaint = 1,
        
        /// <summary>
        /// Draws the complement of the contours.
        /// </summary>
        cwimaqDrawModeInvFrame = 2,
        
        /// <summary>
        /// Paints the complement of the contours.
        /// </summary>
        cwimaqDrawModeInvPaint = 3,
    }

    /// <summary>
    /// This enumeration specifies the size of the filter to use for basic edge detection.
    /// </summary>
    public enum CWIMAQEdgeFilterSizes {
        
        /// <summary>
        /// The filter size used for edge detection is fine.
        /// </summary>
        cwimaqEdgeFilterFine = 0,
        
        /// <summary>
        /// The filter size used for edge detection is normal.
        /// </summary>
        cwimaqEdgeFilterNormal = 1,
    }

    /// <summary>
    /// The CWIMAQEdgeInfoItem interface describes each edge found 
    /// by an edge detection function.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("85243298-41AB-4D51-83BA-AFBE65AFBCAC")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQEdgeInfoItem {
        
        /// <summary>
        /// Specifies the distance from the starting point of the edge detection operation 
        /// to the edge location along the edge detection contour.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        double Distance {
            // The distance is in pixels, measured along the detection contour rather than as a
            // straight line. CalibratedDistance holds the same distance in calibrated units.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
            // Distance and CalibratedDistance are separate properties, each with its own setter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            set;
        }

        /// <summary>
        /// Returns the distance from the starting point of the edge detection operation 
        /// to the edge location along the edge detection 
        /// contour expressed in calibrated units.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        double CalibratedDistance {
            // This is the calibrated counterpart of Distance.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            // This is the setter for the calibrated distance.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            set;
        }

        /// <summary>
        /// Specifies the contrast of this edge.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        double Magnitude {
            // Magnitude gives the edge's contrast. Compare it with NoisePeak to judge whether the
            // edge stands out from the surrounding noise.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            set;
        }

        /// <summary>
        /// Specifies the noise peak around this edge.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        double NoisePeak {
            // NoisePeak gives the noise level around this edge.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            set;
        }

        /// <summary>
        /// Returns True if this edge is a rising edge.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        bool Rising {
            // Rising is true for a rising edge. This is the distinction that
            // cwimaqSearchForRisingEdges and cwimaqSearchForFallingEdges filter on.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            set;
        }

        /// <summary>
        /// Returns coordinates of the edge location within the image.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        CWIMAQPoint Position {
            // Position has only a getter and is returned as an interface object. Read or change
            // the coordinates through the returned CWIMAQPoint.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns coordinates of the edge location within the 
        /// image in calibrated units.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        CWIMAQPoint CalibratedPosition {
            // This is the calibrated counterpart of Position and also has only a getter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// CWIMAQEdgeInfoItems interface is a collection of 
    /// CWIMAQEdgeInfoItem interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Reflection.DefaultMember("Item")]
    [System.Runtime.InteropServices.Guid("1FD33A6F-597D-484C-9B7B-669A8C68A9CC")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQEdgeInfoItems {
        
        /// <summary>
        /// Returns the number of CWIMAQEdgeInfoItem objects in the collection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(256)]
        short Count {
            // Count is a 16-bit short, so it cannot report more than 32767 items.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(256)]
            get;
            // Count has a setter as well as a getter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(256)]
            set;
        }
        
        /// <summary>
        /// Returns a specific CWIMAQEdgeInfoItem object in the collection. 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CWIMAQEdgeInfoItem Item([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// Returns an enumeration containing CWIMAQEdgeInfoItem objects in 
        /// the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMa" +
            "rshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Removes a specific CWIMAQEdgeInfoItem object from the collection. 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(257)]
        void Remove([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Element);
        
        /// <summary>
        /// Removes all CWIMAQEdgeInfoItem objects from the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(259)]
        void RemoveAll();

        /// <summary>
        /// Adds a CWIMAQEdgeInfoItem object to the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(512)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CWIMAQEdgeInfoItem Add([System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object NumItems);
    }

    /// <summary>
    /// Specifies the relative intensities around an edge. 
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum CWIMAQEdgePolarities {
        
        /// <summary>
        /// No specific edge polarity is being tested for.
        /// </summary>
        cwimaqEdgePolarityNone = 0,
        
        /// <summary>
        /// This edge occurs when the edge contour crosses from a dark region to a light region.
        /// </summary>
        cwimaqEdgePolarityDarkToLight = 1,
        
        /// <summary>
        /// This edge occurs when the edge contour crosses from a light region to a dark region.
        /// </summary>
        cwimaqEdgePolarityLightToDark = 2,
        
        /// <summary>
        /// This edge occurs when the edge contour crosses from a dark region to a darker region.
        /// </summary>
        cwimaqEdgePolarityDarkToDark = 3,
        
        /// <summary>
        /// This edge occurs when the edge contour crosses from a light region to a lighter region.
        /// </summary>
        cwimaqEdgePolarityLightToLight = 4,
    }

    /// <summary>
    /// This enumeration specifies which type of edge is being sought.
    /// </summary>
    public enum CWIMAQEdgePolaritySearchModes {
        
        ///  Use to search for all edges.
        cwimaqSearchForAllEdges = 0,
        
        ///  Use to search for rising edges.
        cwimaqSearchForRisingEdges = 1,
        
        ///  Use to search for falling edges.
        cwimaqSearchForFallingEdges = 2,
    }

    /// <summary>
    /// This enumeration specifies which edges to find along the edge contour. 
    /// </summary>
    public enum CWIMAQEdgeProcesses {
        
        /// <summary>
        /// Find the first edge.
        /// </summary>
        cwimaqEdgeProcessFirst = 0,
        
        /// <summary>
        /// Find the first and the last edge.
        /// </summary>
        cwimaqEdgeProcessFirstAndLast = 1,
        
        /// <summary>
        /// Find all edges.
        /// </summary>
        cwimaqEdgeProcessAll = 2,
        
        /// <summary>
        /// Find the best edge.
        /// </summary>
        cwimaqEdgeProcessBest = 3,
    }
}
