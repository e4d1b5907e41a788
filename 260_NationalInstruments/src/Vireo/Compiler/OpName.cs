namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// List of Vireo Op names
    /// </summary>
    public static class OpName
    {
        // Numerical operations

        /// <summary>
        /// The VireoOp that adds two operands together
        /// </summary>
        public const string Add = "Add";

        /// <summary>
        /// The VireoOp that subtracts one operand from another
        /// </summary>
        public const string Subtract = "Subtract";

        /// <summary>
        /// The VireoOp that multiplies two operands together
        /// </summary>
        public const string Multiply = "Multiply";

        /// <summary>
        /// The VireoOp that divides one operand by another
        /// </summary>
        public const string Divide = "Divide";

        /// <summary>
        /// The VireoOp that divides one operand by another, truncating any remainders
        /// </summary>
        public const string Quotient = "Quotient";

        /// <summary>
        /// The VireoOp that takes the remainder from the division of one operand by another
        /// </summary>
        public const string Remainder = "Remainder";

        /// <summary>
        /// The VireoOp that increments an operand by one
        /// </summary>
        public const string Increment = "Increment";

        /// <summary>
        /// The VireoOp that decrements an operand by one
        /// </summary>
        public const string Decrement = "Decrement";

        /// <summary>
        /// The VireoOp that adds along an operand's array
        /// </summary>
        public const string AddArrayElements = "AddArrayElements";

        /// <summary>
        /// The VireoOp that multiplies along an operand's array
        /// </summary>
        public const string MultiplyArrayElements = "MultiplyArrayElements";

        /// <summary>
        /// The VireoOp that takes the absolute value of an operand
        /// </summary>
        public const string AbsoluteValue = "AbsoluteValue";

        /// <summary>
        /// The VireoOp that rounds an operand to the nearest value it represents
        /// </summary>
        public const string Round = "Round";

        /// <summary>
        /// The VireoOp that rounds an operand to the closest value at or below itself
        /// </summary>
        public const string RoundDown = "RoundDown";

        /// <summary>
        /// The VireoOp that rounds an operand to the closest value at or above itself
        /// </summary>
        public const string RoundUp = "RoundUp";

        /// <summary>
        /// The VireoOp that scales an operand by a power of 2
        /// </summary>
        public const string Scale2X = "Scale2X";

        /// <summary>
        /// The VireoOp that computes the square root of an operand
        /// </summary>
        public const string Sqrt = "Sqrt";

        /// <summary>
        /// The VireoOp that multiplies an operand by -1
        /// </summary>
        public const string Negate = "Negate";

        /// <summary>
        /// The VireoOp that takes the multiplicative inverse of an operand
        /// </summary>
        public const string Reciprocal = "Reciprocal";

        /// <summary>
        /// The VireoOp that finds the sign of an operand,
        /// returning either a 1 for positive values, a -1 for negative values, or 0
        /// for 0 valued operands
        /// </summary>
        public const string Sign = "Sign";

        /// <summary>
        /// The VireoOp that computes the maximum and minimum of two operands
        /// </summary>
        public const string MaxAndMin = "MaxAndMin";

        /// <summary>
        /// The VireoOp that computes the maximum and minimum within an operand's array
        /// </summary>
        public const string MaxAndMinElements = "MaxAndMinElements";

        /// <summary>
        /// The VireoOp that creates a boolean result corresponding to whether a value is within an
        /// inclusive range
        /// </summary>
        public const string InRangeAndCoerce = "InRangeAndCoerce";

        /// <summary>
        /// The VireoOp that creates an array of boolean results corresponding to whether values in a range of the
        /// array are within an inclusive range
        /// </summary>
        public const string InRangeAndCoerceAggregates = "InRangeAndCoerceAggregates";

        /// <summary>
        /// The VireoOp that randomly generates a number between 0 and 1
        /// </summary>
        public const string RandomNumber0To1 = "RandomNumber0To1";

        /// <summary>
        /// The VireoOp that changes the datatype of one operand into another while preserving as much
        /// information as possible, rounding to the nearest integer as necessary
        /// </summary>
        public const string Conversion = "Conversion";

        /// <summary>
        /// The VireoOp that converts a number into a boolean array, using the number as a latch
        /// for each index
        /// </summary>
        public const string NumberToBooleanArray = "NumberToBooleanArray";

        /// <summary>
        /// The VireoOp that converts a boolean array into a number, using the array as a latch for
        /// each bit; analogous to NumberToBooleanArray
        /// </summary>
        public const string BooleanArrayToNumber = "BooleanArrayToNumber";

        /// <summary>
        /// The VireoOp that converts a boolean into either a 1 (if true) or 0 (if false)
        /// </summary>
        public const string BooleanTo0Or1 = "BooleanTo0Or1";

        /// <summary>
        /// The VireoOp that converts a number into its equivalent string representation
        /// </summary>
        public const string NumberToDecimalString = "NumberToDecimalString";

        /// <summary>
        /// The VireoOp that converts a number into a string representation in hexadecimal
        /// </summary>
        public const string NumberToHexadecimalString = "NumberToHexString";

        /// <summary>
        /// The VireoOp that converts a number into a string representation in octal
        /// </summary>
        public const string NumberToOctalString = "NumberToOctalString";

        /// <summary>
        /// The VireoOp that converts a floating-point number into a string to be
        /// displayed as a decimal number
        /// </summary>
        public const string NumberToFloatString = "NumberToFloatString";

        /// <summary>
        /// The VireoOp that converts a floating-point number into a string to be
        /// displayed using exponential notation
        /// </summary>
        public const string NumberToExponentialString = "NumberToExponentialString";

        /// <summary>
        /// The VireoOp that converts a floating-point number into a string to be
        /// displayed using engineering notation
        /// </summary>
        public const string NumberToEngineeringString = "NumberToEngineeringString";

        /// <summary>
        /// The VireoOp that converts a string representation of a decimal number into a number
        /// </summary>
        public const string DecimalStringToNumber = "DecimalStringToNumber";

        /// <summary>
        /// The VireoOp that converts a string representation of a hexadecimal number into a number
        /// </summary>
        public const string HexStringToNumber = "HexStringToNumber";

        /// <summary>
        /// The VireoOp that converts a string representation of an octal number into a number
        /// </summary>
        public const string OctalStringToNumber = "OctalStringToNumber";

        /// <summary>
        /// The VireoOp that converts a string with exponential notation into a number
        /// </summary>
        public const string ExponentialStringToNumber = "ExponentialStringToNumber";

        /// <summary>
        /// The VireoOp that computes the complex conjugate of an operand
        /// </summary>
        public const string ComplexConjugate = "Conjugate";

        /// <summary>
        /// The VireoOp that builds a complex number from polar components
        /// </summary>
        public const string PolarToComplex = "Polar";

        /// <summary>
        /// The VireoOp that splits a complex number into polar components
        /// </summary>
        public const string ComplexToPolar = "ComplexToPolar";

        /// <summary>
        /// The VireoOp that builds a complex number from real and imaginary components
        /// </summary>
        public const string ReOrImToComplex = "ReOrImToComplex";

        /// <summary>
        /// The VireoOp that splits a complex number into real and imaginary components
        /// </summary>
        public const string ComplexToReOrIm = "ComplexToReOrIm";

        /// <summary>
        /// The VireoOp that converts real and imaginary components into polar components
        /// </summary>
        public const string ReOrImToPolar = "ReOrImToPolar";

        /// <summary>
        /// The VireoOp that converts polar components into real and imaginary components
        /// </summary>
        public const string PolarToReOrIm = "PolarToReOrIm";

        /// <summary>
        /// The VireoOp that computes the exponential of an operand
        /// </summary>
        public const string Exponent = "Exponent";

        /// <summary>
        /// The VireoOp that computes the sine of an operand, in radians
        /// </summary>
        public const string Sine = "Sine";

        /// <summary>
        /// The VireoOp that computes the cosine of an operand, in radians
        /// </summary>
        public const string Cosine = "Cosine";

        /// <summary>
        /// The VireoOp that computes the tangent of an operand, in radians
        /// </summary>
        public const string Tangent = "Tangent";

        /// <summary>
        /// The VireoOp that computes the cosecant of an operand, in radians
        /// </summary>
        public const string Cosecant = "Cosecant";

        /// <summary>
        /// The VireoOp that computes the secant of an operand, in radians
        /// </summary>
        public const string Secant = "Secant";

        /// <summary>
        /// The VireoOp that computes the cotangent of an operand, in radians
        /// </summary>
        public const string Cotangent = "Cotangent";

        /// <summary>
        /// The VireoOp that computes the inverse cosecant of an operand, in radians
        /// </summary>
        public const string InverseCosecant = "InverseCosecant";

        /// <summary>
        /// The VireoOp that computes the inverse secant of an operand, in radians
        /// </summary>
        public const string InverseSecant = "InverseSecant";

        /// <summary>
        /// The VireoOp that computes the inverse cotangent of an operand, in radians
        /// </summary>
        public const string InverseCotangent = "InverseCotangent";

        /// <summary>
        /// The VireoOp that computes the inverse sine of an operand, in radians
        /// </summary>
        public const string InverseSine = "InverseSine";

        /// <summary>
        /// The VireoOp that computes the inverse cosine of an operand, in radians
        /// </summary>
        public const string InverseCosine = "InverseCosine";

        /// <summary>
        /// The VireoOp that computes the inverse tangent of an operand, in radians
        /// </summary>
        public const string InverseTangent = "InverseTangent";

        /// <summary>
        /// The VireoOp that computes the quadrant-sensitive inverse tangent of an operand, in radians
        /// </summary>
        public const string InverseTangent2 = "InverseTangent2";

        /// <summary>
        /// The VireoOp that computes the sinc(x), defined as sinc(x) = {sin(x)/x if x !=0; 1 if x == 0}
        /// </summary>
        public const string Sinc = "Sinc";

        // Time operations

        /// <summary>
        /// The VireoOp that returns the system tick counter in milliseconds
        /// </summary>
        public const string TickCount = "TickCount";

        /// <summary>
        /// The VireoOp that returns the system tick counter in microseconds
        /// </summary>
        public const string TickCountUs = "TickCountUs";

        /// <summary>
        /// The VireoOp that returns the system tick counter, in milliseconds
        /// </summary>
        public const string TickCountMs = "TickCountMs";

        /// <summary>
        /// The TimeOp that waits some number of milliseconds;
        /// analogous to WaitMillisecondsOp
        /// </summary>
        public const string WaitTicks = "WaitTickCount";

        /// <summary>
        /// The TimeOp that waits some number of microseconds;
        /// analogous to WaitMillisecondsOp
        /// </summary>
        public const string WaitMicroseconds = "WaitMicroseconds";

        /// <summary>
        /// The TimeOp that waits some number of milliseconds;
        /// analogous to WaitMicrosecondsOp
        /// </summary>
        public const string WaitMilliseconds = "WaitMilliseconds";

        /// <summary>
        /// The TimeOp that waits until a specific number of milliseconds have passed since the last multiple;
        /// analogous to WaitUntilMicrosecondsMultipleOp and WaitUntilMillisecondsMultipleOp
        /// </summary>
        public const string WaitUntilTickCountMultiple = "WaitUntilTickCountMultiple";

        /// <summary>
        /// The TimeOp that waits until a specific number of microseconds have passed since the last multiple;
        /// analogous to WaitUntilTickCountMultipleOp and WaitUntilMillisecondsMultipleOp
        /// </summary>
        public const string WaitUntilMicrosecondsMultiple = "WaitUntilMicrosecondsMultiple";

        /// <summary>
        /// The TimeOp that waits until a specific number of milliseconds have passed since the last multiple;
        /// analogous to WaitUntilTickCountMultipleOp and WaitUntilMicrosecondsMultipleOp
        /// </summary>
        public const string WaitUntilMillisecondsMultiple = "WaitUntilMillisecondsMultiple";

        // Call Chain operations

        /// <summary>
        /// The VireoOp that returns a reference to the calling VI
        /// </summary>
        public const string CallChain = "CallChain";

        // Queue operations
        /// <summary>
        /// The VireoOp that obtains a reference to a queue
        /// </summary>
        public const string ObtainQueue = "ObtainQueue";

        /// <summary>
        /// The VireoOp that enqueues an element in queue
        /// </summary>
        public const string Enqueue = "Enqueue";

        /// <summary>
        /// The VireoOp that retrieves the front element from the queue without removing it from the queue
        /// Fails with a timeout error if the queue is empty.
        /// </summary>
        public const string PeekQueue = "PeekQueue";

        /// <summary>
        /// The VireoOp that sends a request for the queue status
        /// </summary>
        public const string GetQueueStatus = "GetQueueStatus";

        /// <summary>
        /// The VireoOp that destroys a queue
        /// </summary>
        public const string ReleaseQueue = "ReleaseQueue";

        /// <summary>
        /// The VireoOp that enqueues an element in queue if there is room in the queue for that element
        /// </summary>
        public const string LossyEnqueue = "LossyEnqueue";

        /// <summary>
        /// The VireoOp that enqueues an element at the front of queue for a queue with prepend
        /// enabled.
        /// </summary>
        public const string EnqueueFront = "EnqueueFront";

        /// <summary>
        /// The VireoOp that retrieves the front element from the queue and removes that element
        /// from the queue
        /// </summary>
        public const string Dequeue = "Dequeue";

        /// <summary>
        /// The VireoOp that flushes all the elements in queue
        /// </summary>
        public const string FlushQueue = "FlushQueue";

        // bool operations

        /// <summary>
        /// The VireoOp that performs a logical 'conjunction', true if and only if both operands are true
        /// </summary>
        public const string And = "And";

        /// <summary>
        /// The VireoOp that performs a logical 'inclusive disjunction', true if only the first, only
        /// the second, or both operands are true
        /// </summary>
        public const string Or = "Or";

        /// <summary>
        /// The VireoOp that performs a logical 'exclusive disjunction', true if the first or second
        /// operand is true, but not both
        /// </summary>
        public const string Xor = "Xor";

        /// <summary>
        /// The VireoOp that performs a logical 'negation', true if the first operand is false
        /// </summary>
        public const string Not = "Not";

        /// <summary>
        /// The VireoOp that performs a logical 'implication', a logical 'or' with the first argument
        /// negated
        /// </summary>
        public const string Implies = "Implies";

        /// <summary>
        /// The VireoOp that performs a logical 'conjunction' along all operands in the array,
        /// analogous to AddArrayElementsOp
        /// </summary>
        public const string AndArrayElements = "AndArrayElements";

        /// <summary>
        /// The VireoOp that performs a logical 'inclusive disjunction' along all operands in the array,
        /// analogous to AddArrayElementsOp
        /// </summary>
        public const string OrArrayElements = "OrArrayElements";

        // string operations

        /// <summary>
        /// The VireoOp that gives the length of an operand
        /// </summary>
        public const string StringLength = "StringLength";

        /// <summary>
        /// The VireoOp that appends two operands together to create one string
        /// </summary>
        public const string StringConcatenate = "StringConcatenate";

        /// <summary>
        /// The VireoOp that extracts a contiguous subset from a larger string
        /// </summary>
        public const string StringSubset = "StringSubset";

        /// <summary>
        /// The VireoOp that determines whether a string is empty or a path is empty
        /// </summary>
        public const string IsEmptyStringOrPath = "IsEmptyStringOrPath";

        /// <summary>
        /// The VireoOp that inserts or replaces a contiguous subset in a larger string operand
        /// </summary>
        public const string ReplaceSubstring = "ReplaceSubstring";

        /// <summary>
        /// The VireoOp that matches a regular expression with the first operand
        /// </summary>
        public const string MatchPattern = "MatchPattern";

        /// <summary>
        /// The VireoOp that searches for an occurence of the substring in the string
        /// </summary>
        public const string SearchSplitString = "SearchSplitString";

        /// <summary>
        /// The VireoOp that returns a line from the string, delimited by carriage returns and line feeds
        /// </summary>
        public const string PickLine = "StringPickLine";

        /// <summary>
        /// The VireoOp that converts all characters in the string to upper case
        /// </summary>
        public const string StringToUpper = "StringToUpper";

        /// <summary>
        /// The VireoOp that converts all characters in the string to lower case
        /// </summary>
        public const string StringToLower = "StringToLower";

        /// <summary>
        /// The VireoOp that converts a string to any type.
        /// </summary>
        public const string ScanValue = "ScanValue";

        /// <summary>
        /// The VireoOp that converts any type to a string
        /// </summary>
        public const string FormatValue = "FormatValue";

        /// <summary>
        /// The VireoOp that rotates string "number of places" around
        /// </summary>
        public const string RotateString = "RotateString";

        /// <summary>
        /// The VireoOp that reverses the order of characters
        /// </summary>
        public const string ReverseString = "ReverseString";

        /// <summary>
        /// The VireoOp that converts a string into numeric values
        /// </summary>
        public const string ScanString = "ScanString";

        /// <summary>
        /// The VireoOp that converts numerics and string data into a formatted string
        /// </summary>
        public const string StringFormat = "StringFormat";

        /// <summary>
        /// The VireoOp that converts any type to a JSON string (equivalent to "Flatten To JSON")
        /// </summary>
        public const string AnythingToJSON = "FlattenToJSON";

        /// <summary>
        /// The VireoOp that converts a JSON string to any type (equivalent to "Unflatten From JSON")
        /// </summary>
        public const string UnflattenJSON = "UnflattenFromJSON";

        // array operations

        /// <summary>
        /// The VireoOp that queries the length of all dimensions of an operand array
        /// </summary>
        public const string ArrayDimensions = "ArrayDimensions";

        /// <summary>
        /// The VireoOp that queries the length of all dimensions of an operand array and returns the array size
        /// in the form of an array of integers
        /// </summary>
        public const string ArraySize = "ArraySize";

        /// <summary>
        /// The VireoOp that retrieves a scalar or subarray stored within an array operand and stores it in
        /// its own location in memory; analogous to ArrayReplaceSubsetOp
        /// </summary>
        public const string ArrayIndex = "ArrayIndex";

        /// <summary>
        /// The VireoOp that replaces a scalar or subarray stored within an array operand;
        /// analogous to ArrayIndexOp
        /// </summary>
        public const string ArrayReplaceSubset = "ArrayReplaceSubset";

        /// <summary>
        /// The VireoOp that inserts a scalar or subarray stored within an array operand
        /// </summary>
        public const string ArrayInsertElement = "ArrayInsertElement";

        /// <summary>
        /// The VireoOp that inserts a scalar or subarray stored within an array operand
        /// </summary>
        public const string ArrayInsertSubset = "ArrayInsertSubset";

        /// <summary>
        /// The VireoOp that deletes a scalar or subarray stored within an array operand
        /// </summary>
        public const string ArrayDeleteElement = "ArrayDeleteElement";

        /// <summary>
        /// The VireoOp that initializes an array operand's values to all be equal to a given operand.
        /// It takes a variable number of pairs of inputs. Each pair consists of the array N-Dimensions (input)
        /// and then the Value (Fill Value) being assigned to all elements within that array; analogous to ArrayFill
        /// </summary>
        public const string ArrayInitialize = "ArrayFillNDV";

        /// <summary>
        /// Concatenates input 1D arrays or scalars into a 1D array. The range of input is from 0 to 1024
        /// </summary>
        public const string ArrayConcatenate = "ArrayConcatenate";

        /// <summary>
        /// The VireoOp that extracts a contiguous subset from a larger array; analogous to ArrayReplaceSubsetOp
        /// </summary>
        public const string ArraySubset = "ArraySubset";

        /// <summary>
        /// The VireoOp that computes the maximum and minimum within an operand's array;
        /// analogous to ArrayMaxAndMinOp
        /// </summary>
        public const string ArrayMaxAndMin = "ArrayMaxAndMin";

        /// <summary>
        /// The VireoOp that reshapes the dimensions of an array without changing the elements
        /// </summary>
        public const string ArrayReshape = "ArrayReshape";

        /// <summary>
        /// The VireoOp that sorts a 1D array of elements
        /// </summary>
        public const string ArraySort = "Sort1DArray";

        /// <summary>
        /// The VireoOp that searches a 1D array of elements for a specific value
        /// </summary>
        public const string Search1DArray = "Search1DArray";

        /// <summary>
        /// The VireoOp that splits a 1D array into two arrays at the point you specify
        /// </summary>
        public const string Split1DArray = "ArraySplit";

        /// <summary>
        /// The VireoOp that returns a 1D array with elements of the input array arranged in reverse order
        /// </summary>
        public const string Reverse1DArray = "ArrayReverse";

        /// <summary>
        /// The VireoOp that returns a 1D array with elements of the input array shifted by the number of
        /// places specified to the left or the right
        /// </summary>
        public const string Rotate1DArray = "ArrayRotate";

        /// <summary>
        /// The VireoOp that inserts the specified number of interpolation elements between the values
        /// of a 1D input array
        /// </summary>
        public const string InterpolateArray = "InterpolateArray";

        /// <summary>
        /// The VireoOp that compares a 1D array of elements against a specific value and splits the
        /// array based on this comparison
        /// </summary>
        public const string ThresholdArray = "ThresholdArray";

        /// <summary>
        /// The VireoOp that combines two 1D arrays of input elements to create a 1D output array, alternating
        /// values at each point in the two input arrays
        /// </summary>
        public const string ArrayInterleave = "ArrayInterleave";

        /// <summary>
        /// The VireoOp that decimates a 1D array of elements so that the values are taken from every
        /// n point with an initial p offset, where n is equal to inpc
        /// </summary>
        public const string ArrayDecimate = "ArrayDecimate";

        /// <summary>
        /// The VireoOp that returns the tranpose of the input
        /// </summary>
        public const string TransposeArray = "TransposeArray";

        /// <summary>
        /// The VireoOp that converts a spreadsheet string, with rows delimited by line breaks and
        /// columns delimited by tabs, into a 2D array
        /// </summary>
        public const string SpreadsheetStringToArray = "spreadsheetStringToArray";

        /// <summary>
        /// The VireoOp that formats a 2D array as a string that you can write to a spreadsheet file, with
        /// rows delimited by line breaks and columns delimited by tabs
        /// </summary>
        public const string ArrayToSpreadsheetString = "ArrayToSpreadsheetString";

        /// <summary>
        /// The VireoOp that converts a 1D array to a cluster with the same number of elements as the input
        /// array
        /// </summary>
        public const string ArrayToCluster = "ArrayToCluster";

        /// <summary>
        /// The VireoOp that converts a cluster to a 1D array containing the values in the cluster
        /// </summary>
        public const string ClusterToArray = "ClusterToArray";

        /// <summary>
        /// The VireoOp that converts a string into a byte array.
        /// </summary>
        public const string StringToByteArray = "StringToByteArray";

        /// <summary>
        /// The VireoOp that converts a byte array into a string.
        /// </summary>
        public const string ByteArrayToString = "ByteArrayToString";

        /// <summary>
        /// The VireoOp that concatenates 1D arrays of clusters together, bundling inputs and creating one
        /// output array. Outputs an error cluster as well.
        /// </summary>
        public const string BuildClusterArray = "BuildClusterArray";

        /// <summary>
        /// The VireoOp that takes a variable number of inputs, indexing and bundling inputs and creating one
        /// output. Also copies data to an error output for every single incoming input's status value.
        /// </summary>
        public const string BuildIndexAndBundleClusterArray = "BuildIndexAndBundleClusterArray";

        /// <summary>
        /// The VireoOp that takes a variable number of input errors and creates a new error containing
        /// all the errors.
        /// </summary>
        public const string MergeErrors = "MergeErrors";

        // Time Operations
        /// <summary>
        /// The VireoOp that gets the current time and returns an absolute time.
        /// </summary>
        public const string GetCurrentTime = "GetCurrentTime";

        /// <summary>
        /// The VireoOp that gets the current date and time and returns the results as a formatted string.
        /// </summary>
        public const string GetDateTimeString = "GetDateTimeString";

        /// <summary>
        /// The VireoOp that converts the constant representation of time to something that represents an absolute time.
        /// </summary>
        public const string TimestampToDateTime = "TimestampToDateTime";

        /// <summary>
        /// The VireoOp that converts an absolute time to its higher precision equivalent constant representation of time.
        /// </summary>
        public const string DateTimeToTimestamp = "DateTimeToTimestamp";

        /// <summary>
        /// The VireoOp that converts an absolute time to a formatted string
        /// </summary>
        public const string FormatDateTime = "FormatDateTime";

        // Variant functions

        /// <summary>
        /// The VireoOp that converts a primitive type to a variant
        /// </summary>
        public const string DataToVariant = "DataToVariant";

        /// <summary>
        /// The VireoOp that converts a variant to a primitive type
        /// </summary>
        public const string VariantToData = "VariantToData";

        /// <summary>
        /// The VireoOp that sets an attribute on a variant, or updates it if one exists
        /// with the same name.
        /// </summary>
        public const string SetVariantAttribute = "SetVariantAttribute";

        /// <summary>
        /// The VireoOp that gets all the keys and attributes from a variant, and pushes 
        /// them to map iterator.
        /// </summary>
        public const string GetVariantAttributeAll = "GetVariantAttributeAll";

        /// <summary>
        /// The VireoOp that gets an attribute from a variant.
        /// </summary>
        public const string GetVariantAttribute = "GetVariantAttribute";

        /// <summary>
        /// The VireoOp that deletes an attribute from a variant.
        /// </summary>
        public const string DeleteVariantAttribute = "DeleteVariantAttribute";

        // Analog Waveform functions

        /// <summary>
        /// The VireoOp that builds an analog waveform.
        /// </summary>
        public const string AnalogWaveformBuild = "AnalogWaveformBuild";

        /// <summary>
        /// Compare two values against each other using a condition code as part of the op. This is an internal Vireo
        /// VM operation.
        /// </summary>
        public const string Compare = "Compare";

        /// <summary>
        /// Compare two values against each other using a condition code as part of the op. If the comparison succeeds,
        /// a jump to a label is made. This is an internal Vireo VM operation.
        /// </summary>
        public const string CompareAndJump = "CompareAndJump";

        /// <summary>
        /// Compare a single value against 0 using a condition code as part of the op. This is an internal Vireo
        /// VM operation.
        /// </summary>
        public const string Compare0 = "Compare0";

        /// <summary>
        /// Compare a single value a 0 using a condition code as part of the opcode. If the comparison succeeds,
        /// a jump to a label is made. This is an internal Vireo VM operation.
        /// </summary>
        public const string TestAndJump = "TestAndJump";

        /// <summary>
        /// Jump to a specific location in Vireo. This is an internal Vireo VM operation.
        /// </summary>
        public const string Jump = "Jump";

        // Vireo Data functions

        /// <summary>
        /// The VireoOp that determines if the provided number, path or reference is 'not a number'
        /// </summary>
        public const string IsNotANumPathRefnum = "IsNotANumPathRefnum";

        /// <summary>
        /// The VireoOp that determines if the provided array is empty
        /// </summary>
        public const string IsEmptyArray = "IsEmptyArray";

        /// <summary>
        /// The VireoOp that determines if the specified character is a decimal digit (0 through 9)
        /// </summary>
        public const string IsDecimalDigit = "IsDecimalDigit";

        /// <summary>
        /// The VireoOp that determines if the specified character is a hexadecimal digit
        /// (0 through 9, A through F, or a through f)
        /// </summary>
        public const string IsHexDigit = "IsHexDigit";

        /// <summary>
        /// The VireoOp that determines if the specified character is an octal digit (0 through 7)
        /// </summary>
        public const string IsOctalDigit = "IsOctalDigit";

        /// <summary>
        /// The VireoOp that determines if the specified Unicode character is a printable character
        /// </summary>
        public const string IsPrintable = "IsPrintable";

        /// <summary>
        /// The VireoOp that determines if the specified character is white space
        /// (character code = 32), a form feed (12), a carriage return (13), a new line (10),
        /// a horizontal tab (9) or a vertical tab (11)
        /// </summary>
        public const string IsWhiteSpace = "IsWhiteSpace";

        // Other functions

        /// <summary>
        /// The VireoOp that ensures memory consistency of all operands to all previous instructions
        /// </summary>
        /// <remarks> FPSync is only meaningful internally right now. It means nothing for Vireo.</remarks>
        public const string FpSync = "FPSync";

        /// <summary>
        /// The VireoOp that does nothing; an instruction that the compiler uses if it is necessary
        /// to generate an instruction that will do nothing
        /// </summary>
        /// <remarks> No op is only meaningful internally right now. It means nothing for Vireo.</remarks>
        public const string NoOp = "NoOp";

        /// <summary>
        /// The VireoOp that starts a clump
        /// </summary>
        public const string TriggerClump = "TriggerClump";

        /// <summary>
        /// The VireoOp that waits for a clump
        /// </summary>
        public const string WaitForClump = "WaitForClump";

        /// <summary>
        /// The VireoOp that ends code for a clump
        /// </summary>
        /// <remarks> CodeEnd is only meaningful internally right now. It means nothing for Vireo.</remarks>
        public const string CodeEnd = "CodeEnd";

        //---------------------------------------------------------------------
        // The following VIREO_OPs are used to talk to the binary debugging interface.
        //---------------------------------------------------------------------

        /// <summary>
        /// The VireoOp that copies the specified operand
        /// </summary>
        public const string Copy = "Copy";

        //---------------------------------------------------------------------
        /// <summary>
        /// The VireoOp that represents a property node write
        /// </summary>
        public const string PropertyNodeWrite = "PropertyNodeWrite";

        //---------------------------------------------------------------------
        /// <summary>
        /// The VireoOp that represents a property node read
        /// </summary>
        public const string PropertyNodeRead = "PropertyNodeRead";

        //---------------------------------------------------------------------
        // The following VIREO_OPs are used to setup and clean up the clump stack utilized by loops.
        //---------------------------------------------------------------------
        /// <summary>
        /// The VireoOp that copies the specified operand and then resets the clump stack
        /// </summary>
        public const string CopyAndReset = "CopyAndReset";

        //---------------------------------------------------------------------
        // The following VIREO_OPs are used to discover user's compiled code context
        //---------------------------------------------------------------------

        /// <summary>
        /// The VireoOp that calls another VI
        /// </summary>
        public const string Call = "Call";

        // ---------------------------------------------
        // JavaScriptOps
        // ---------------------------------------------

        /// <summary>
        /// An operation that represents a message for an external JavaScript interpreter
        /// </summary>
        public const string JavaScriptInvoke = "JavaScriptInvoke";

        // ------------------------------------------------
        // CompiletimeOnly VIREO OPERATIONS
        // ------------------------------------------------

        /// <summary>
        /// The VireoOp that prints output in a certain format
        /// </summary>
        /// <remarks> Printf is only meaningful internally until we start emitting V-Instrs for
        /// compile-time Printfs</remarks>
        public const string Printf = "Printf";

        // ------------------------------------------------
        // HTMLWidgetOps
        // ------------------------------------------------

        /// <summary>
        /// The VireoOp that waits for events and then dispatches the event handler of the one
        /// that is linked to the widget identified in the instruction
        /// </summary>
        public const string WaitForEventsAndDispatch = "WaitForEventsAndDispatch";

        /// <summary>
        /// The VireoOp that returns a reference to a user event
        /// </summary>
        public const string CreateUserEvent = "CreateUserEvent";

        /// <summary>
        /// The VireoOp that destroys a UserEvent created with CreateUserEvent
        /// </summary>
        public const string DestroyUserEvent = "DestroyUserEvent";

        /// <summary>
        /// The VireoOp that generates a user event
        /// </summary>
        public const string GenerateUserEvent = "GenerateUserEvent";

        /// <summary>
        /// The VireoOp that registers for an event
        /// </summary>
        public const string RegisterForEvents = "RegisterForEvents";

        /// <summary>
        /// The VireoOp that unregisters for events
        /// </summary>
        public const string UnregisterForEvents = "UnregisterForEvents";

        /// <summary>
        /// The VireoOp that configures a SpecJSRef for JavaScript events
        /// </summary>
        public const string ConfigureEventSpecJSRef = "ConfigureEventSpecJSRef";

        /// <summary>
        /// The VireoOp that registers to receive a JavaScript event
        /// </summary>
        public const string RegisterForJSEvent = "RegisterForJSEvent";
    }
}
