namespace NationalInstruments.VI.SourceModel.Resources {
    internal partial class ContextHelp_resources {
        
        internal static string Threshold1DArray_start_index__0__Name {
            get {
                return ResourceManager.GetString("Threshold1DArray_start index (0)_Name", resourceCulture);
            }
        }
        
        internal static string Threshold1DArray_threshold_y_Name {
            get {
                return ResourceManager.GetString("Threshold1DArray_threshold y_Name", resourceCulture);
            }
        }
        
        internal static string TickCount_Microseconds_Description {
            get {
                return ResourceManager.GetString("TickCount_Microseconds_Description", resourceCulture);
            }
        }
        
        internal static string TickCount_Microseconds_Name {
            get {
                return ResourceManager.GetString("TickCount_Microseconds_Name", resourceCulture);
            }
        }
        
        internal static string TickCount_Microseconds_timer_value_Name {
            get {
                return ResourceManager.GetString("TickCount_Microseconds_timer value_Name", resourceCulture);
            }
        }
        
        internal static string TickCount_Milliseconds_Description {
            get {
                return ResourceManager.GetString("TickCount_Milliseconds_Description", resourceCulture);
            }
        }
        
        internal static string TickCount_Milliseconds_Name {
            get {
                return ResourceManager.GetString("TickCount_Milliseconds_Name", resourceCulture);
            }
        }
        
        internal static string TickCount_Milliseconds_timer_value_Name {
            get {
                return ResourceManager.GetString("TickCount_Milliseconds_timer value_Name", resourceCulture);
            }
        }
        
        internal static string TickCount_Name {
            get {
                return ResourceManager.GetString("TickCount_Name", resourceCulture);
            }
        }
        
        internal static string TickCount_Ticks_Description {
            get {
                return ResourceManager.GetString("TickCount_Ticks_Description", resourceCulture);
            }
        }
        
        internal static string TickCount_Ticks_Name {
            get {
                return ResourceManager.GetString("TickCount_Ticks_Name", resourceCulture);
            }
        }
        
        internal static string TickCount_Ticks_timer_value_Name {
            get {
                return ResourceManager.GetString("TickCount_Ticks_timer value_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_actualend_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_actualend_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_actualstart_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_actualstart_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_deadline_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_deadline_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_deadline_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_deadline_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_error_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_error_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_error_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_error_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_expectedend_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_expectedend_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_expectedstart_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_expectedstart_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_finishedlate_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_finishedlate_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_globalendtime_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_globalendtime_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_globalstarttime_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_globalstarttime_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_iterationduration_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_iterationduration_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_mode_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_mode_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_mode_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_mode_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_offset_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_offset_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_offset_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_offset_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_period_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_period_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_period_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_period_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_priority_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_priority_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_priority_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_priority_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_processor_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_processor_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_processor_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_processor_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_source_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_source_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_source_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_source_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_structure_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_structure_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_structure_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_structure_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_timeout_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_timeout_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_timeout_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_timeout_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_wakeupreason_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_wakeupreason_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_Name {
            get {
                return ResourceManager.GetString("TimedLoop_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoopDiagram_Name {
            get {
                return ResourceManager.GetString("TimedLoopDiagram_Name", resourceCulture);
            }
        }
        
        internal static string TimestampAdd_Name {
            get {
                return ResourceManager.GetString("TimestampAdd_Name", resourceCulture);
            }
        }
        
        internal static string TimestampAdd_x_Name {
            get {
                return ResourceManager.GetString("TimestampAdd_x_Name", resourceCulture);
            }
        }
        
        internal static string TimestampAdd_x_y_Name {
            get {
                return ResourceManager.GetString("TimestampAdd_x+y_Name", resourceCulture);
            }
        }
        
        internal static string TimestampAdd_y_Name {
            get {
                return ResourceManager.GetString("TimestampAdd_y_Name", resourceCulture);
            }
        }
        
        internal static string TimestampDecrement_Name {
            get {
                return ResourceManager.GetString("TimestampDecrement_Name", resourceCulture);
            }
        }
        
        internal static string TimestampDecrement_x_1_Name {
            get {
                return ResourceManager.GetString("TimestampDecrement_x-1_Name", resourceCulture);
            }
        }
        
        internal static string TimestampDecrement_x_Name {
            get {
                return ResourceManager.GetString("TimestampDecrement_x_Name", resourceCulture);
            }
        }
        
        internal static string TimestampIncrement_Name {
            get {
                return ResourceManager.GetString("TimestampIncrement_Name", resourceCulture);
            }
        }
        
        internal static string TimestampIncrement_x_1_Name {
            get {
                return ResourceManager.GetString("TimestampIncrement_x+1_Name", resourceCulture);
            }
        }
        
        internal static string TimestampIncrement_x_Name {
            get {
                return ResourceManager.GetString("TimestampIncrement_x_Name", resourceCulture);
            }
        }
        
        internal static string TimestampRoundToNearest_Name {
            get {
                return ResourceManager.GetString("TimestampRoundToNearest_Name", resourceCulture);
            }
        }
        
        internal static string TimestampRoundToNearest_nearest_integer_value_Name {
            get {
                return ResourceManager.GetString("TimestampRoundToNearest_nearest integer value_Name", resourceCulture);
            }
        }
        
        internal static string TimestampRoundToNearest_number_Name {
            get {
                return ResourceManager.GetString("TimestampRoundToNearest_number_Name", resourceCulture);
            }
        }
        
        internal static string TimestampRoundTowardNegativeInfinity_Name {
            get {
                return ResourceManager.GetString("TimestampRoundTowardNegativeInfinity_Name", resourceCulture);
            }
        }
        
        internal static string TimestampRoundTowardNegativeInfinity_x_Name {
            get {
                return ResourceManager.GetString("TimestampRoundTowardNegativeInfinity_x_Name", resourceCulture);
            }
        }
        
        internal static string TimestampRoundTowardPositiveInfinity_Name {
            get {
                return ResourceManager.GetString("TimestampRoundTowardPositiveInfinity_Name", resourceCulture);
            }
        }
        
        internal static string TimestampRoundTowardPositiveInfinity_x_Name {
            get {
                return ResourceManager.GetString("TimestampRoundTowardPositiveInfinity_x_Name", resourceCulture);
            }
        }
        
        internal static string TimestampSubtract_Name {
            get {
                return ResourceManager.GetString("TimestampSubtract_Name", resourceCulture);
            }
        }
        
        internal static string TimestampSubtract_x_Name {
            get {
                return ResourceManager.GetString("TimestampSubtract_x_Name", resourceCulture);
            }
        }
        
        internal static string TimestampSubtract_x_y_Name {
            get {
                return ResourceManager.GetString("TimestampSubtract_x-y_Name", resourceCulture);
            }
        }
        
        internal static string TimestampSubtract_y_Name {
            get {
                return ResourceManager.GetString("TimestampSubtract_y_Name", resourceCulture);
            }
        }
        
        internal static string TimestampToDateAndTime_date_time_rec_Name {
            get {
                return ResourceManager.GetString("TimestampToDateAndTime_date time rec_Name", resourceCulture);
            }
        }
        
        internal static string TimestampToDateAndTime_Description {
            get {
                return ResourceManager.GetString("TimestampToDateAndTime_Description", resourceCulture);
            }
        }
        
        internal static string TimestampToDateAndTime_Name {
            get {
                return ResourceManager.GetString("TimestampToDateAndTime_Name", resourceCulture);
            }
        }
        
        internal static string TimestampToDateAndTime_time_stamp_Name {
            get {
                return ResourceManager.GetString("TimestampToDateAndTime_time stamp_Name", resourceCulture);
            }
        }
        
        internal static string TimestampToDateAndTime_to_UTC__F__Name {
            get {
                return ResourceManager.GetString("TimestampToDateAndTime_to UTC (F)_Name", resourceCulture);
            }
        }
        
        internal static string TimestampToDoublePrecisionFloat_DoublePrecisionFloat_Name {
            get {
                return ResourceManager.GetString("TimestampToDoublePrecisionFloat_DoublePrecisionFloat_Name", resourceCulture);
            }
        }

        internal static string TimestampToDoublePrecisionFloat_Name {
            get {
                return ResourceManager.GetString("TimestampToDoublePrecisionFloat_Name", resourceCulture);
            }
        }

        internal static string TimestampToDoublePrecisionFloat_number_Name {
            get {
                return ResourceManager.GetString("TimestampToDoublePrecisionFloat_number_Name", resourceCulture);
            }
        }

        internal static string TimestampToSigned32BitInteger_32bit_integer_Name {
            get {
                return ResourceManager.GetString("TimestampToSigned32BitInteger_32bit integer_Name", resourceCulture);
            }
        }

        internal static string TimestampToSigned32BitInteger_Name {
            get {
                return ResourceManager.GetString("TimestampToSigned32BitInteger_Name", resourceCulture);
            }
        }

        internal static string TimestampToSigned32BitInteger_number_Name {
            get {
                return ResourceManager.GetString("TimestampToSigned32BitInteger_number_Name", resourceCulture);
            }
        }

        internal static string TimestampToSigned64BitInteger_64bit_integer_Name {
            get {
                return ResourceManager.GetString("TimestampToSigned64BitInteger_64bit integer_Name", resourceCulture);
            }
        }

        internal static string TimestampToSigned64BitInteger_Name {
            get {
                return ResourceManager.GetString("TimestampToSigned64BitInteger_Name", resourceCulture);
            }
        }

        internal static string TimestampToSigned64BitInteger_number_Name {
            get {
                return ResourceManager.GetString("TimestampToSigned64BitInteger_number_Name", resourceCulture);
            }
        }

        internal static string TimestampToUnsigned32BitInteger_Name {
            get {
                return ResourceManager.GetString("TimestampToUnsigned32BitInteger_Name", resourceCulture);
            }
        }

        internal static string TimestampToUnsigned32BitInteger_number_Name {
            get {
                return ResourceManager.GetString("TimestampToUnsigned32BitInteger_number_Name", resourceCulture);
            }
        }

        internal static string TimestampToUnsigned32BitInteger_unsigned_32bit_integer_Name {
            get {
                return ResourceManager.GetString("TimestampToUnsigned32BitInteger_unsigned 32bit integer_Name", resourceCulture);
            }
        }

        internal static string TimestampToUnsigned64BitInteger_Name {
            get {
                return ResourceManager.GetString("TimestampToUnsigned64BitInteger_Name", resourceCulture);
            }
        }

        internal static string TimestampToUnsigned64BitInteger_number_Name {
            get {
                return ResourceManager.GetString("TimestampToUnsigned64BitInteger_number_Name", resourceCulture);
            }
        }

        internal static string TimestampToUnsigned64BitInteger_unsigned_64bit_integer_Name {
            get {
                return ResourceManager.GetString("TimestampToUnsigned64BitInteger_unsigned 64bit integer_Name", resourceCulture);
            }
        }

        internal static string ToComplexFixedPoint_complex_fixed_point_Name {
            get {
                return ResourceManager.GetString("ToComplexFixedPoint_complex fixed-point_Name", resourceCulture);
            }
        }

        internal static string ToComplexFixedPoint_complex_fixed_point_type_Name {
            get {
                return ResourceManager.GetString("ToComplexFixedPoint_complex fixed-point type_Name", resourceCulture);
            }
        }

        internal static string ToComplexFixedPoint_Name {
            get {
                return ResourceManager.GetString("ToComplexFixedPoint_Name", resourceCulture);
            }
        }

        internal static string ToComplexFixedPoint_number_Name {
            get {
                return ResourceManager.GetString("ToComplexFixedPoint_number_Name", resourceCulture);
            }
        }

        internal static string ToComplexFixedPoint_overflow_Name {
            get {
                return ResourceManager.GetString("ToComplexFixedPoint_overflow_Name", resourceCulture);
            }
        }

        internal static string ToDoublePrecisionComplex_Description {
            get {
                return ResourceManager.GetString("ToDoublePrecisionComplex_Description", resourceCulture);
            }
        }

        internal static string ToDoublePrecisionComplex_double_precision_complex_Name {
            get {
                return ResourceManager.GetString("ToDoublePrecisionComplex_double precision complex_Name", resourceCulture);
            }
        }

        internal static string ToDoublePrecisionComplex_Name {
            get {
                return ResourceManager.GetString("ToDoublePrecisionComplex_Name", resourceCulture);
            }
        }

        internal static string ToDoublePrecisionComplex_number_Name {
            get {
                return ResourceManager.GetString("ToDoublePrecisionComplex_number_Name", resourceCulture);
            }
        }

        internal static string ToDoublePrecisionFloat_Description {
            get {
                return ResourceManager.GetString("ToDoublePrecisionFloat_Description", resourceCulture);
            }
        }

        internal static string ToDoublePrecisionFloat_double_precision_float_Name {
            get {
                return ResourceManager.GetString("ToDoublePrecisionFloat_double precision float_Name", resourceCulture);
            }
        }

        internal static string ToDoublePrecisionFloat_Name {
            get {
                return ResourceManager.GetString("ToDoublePrecisionFloat_Name", resourceCulture);
            }
        }

        internal static string ToDoublePrecisionFloat_number_Name {
            get {
                return ResourceManager.GetString("ToDoublePrecisionFloat_number_Name", resourceCulture);
            }
        }

        internal static string ToExtendedPrecisionComplex_Description {
            get {
                return ResourceManager.GetString("ToExtendedPrecisionComplex_Description", resourceCulture);
            }
        }

        internal static string ToExtendedPrecisionComplex_extended_precision_complex_Name {
            get {
                return ResourceManager.GetString("ToExtendedPrecisionComplex_extended precision complex_Name", resourceCulture);
            }
        }

        internal static string ToExtendedPrecisionComplex_Name {
            get {
                return ResourceManager.GetString("ToExtendedPrecisionComplex_Name", resourceCulture);
            }
        }

        internal static string ToExtendedPrecisionComplex_number_Name {
            get {
                return ResourceManager.GetString("ToExtendedPrecisionComplex_number_Name", resourceCulture);
            }
        }

        internal static string ToExtendedPrecisionFloat_Description {
            get {
                return ResourceManager.GetString("ToExtendedPrecisionFloat_Description", resourceCulture);
            }
        }

        internal static string ToExtendedPrecisionFloat_extended_precision_float_Name {
            get {
                return ResourceManager.GetString("ToExtendedPrecisionFloat_extended precision float_Name", resourceCulture);
            }
        }

        internal static string ToExtendedPrecisionFloat_Name {
            get {
                return ResourceManager.GetString("ToExtendedPrecisionFloat_Name", resourceCulture);
            }
        }

        internal static string ToExtendedPrecisionFloat_number_Name {
            get {
                return ResourceManager.GetString("ToExtendedPrecisionFloat_number_Name", resourceCulture);
            }
        }

        internal static string ToFixedPoint_Description {
            get {
                return ResourceManager.GetString("ToFixedPoint_Description", resourceCulture);
            }
        }

        internal static string ToFixedPoint_fixed_point_Name {
            get {
                return ResourceManager.GetString("ToFixedPoint_fixed-point_Name", resourceCulture);
            }
        }

        internal static string ToFixedPoint_fixed_point_type_Name {
            get {
                return ResourceManager.GetString("ToFixedPoint_fixed-point type_Name", resourceCulture);
            }
        }

        internal static string ToFixedPoint_Name {
            get {
                return ResourceManager.GetString("ToFixedPoint_Name", resourceCulture);
            }
        }

        internal static string ToFixedPoint_number_Name {
            get {
                return ResourceManager.GetString("ToFixedPoint_number_Name", resourceCulture);
            }
        }

        internal static string ToFixedPoint_overflow_Name {
            get {
                return ResourceManager.GetString("ToFixedPoint_overflow_Name", resourceCulture);
            }
        }

        internal static string ToLowerCase_all_lower_case_string_Name {
            get {
                return ResourceManager.GetString("ToLowerCase_all lower case string_Name", resourceCulture);
            }
        }

        internal static string ToLowerCase_Description {
            get {
                return ResourceManager.GetString("ToLowerCase_Description", resourceCulture);
            }
        }

        internal static string ToLowerCase_Name {
            get {
                return ResourceManager.GetString("ToLowerCase_Name", resourceCulture);
            }
        }

        internal static string ToLowerCase_string_Name {
            get {
                return ResourceManager.GetString("ToLowerCase_string_Name", resourceCulture);
            }
        }

        internal static string ToMoreGenericClass_Description {
            get {
                return ResourceManager.GetString("ToMoreGenericClass_Description", resourceCulture);
            }
        }

        internal static string ToMoreGenericClass_generic_class_reference_Name {
            get {
                return ResourceManager.GetString("ToMoreGenericClass_generic class reference_Name", resourceCulture);
            }
        }

        internal static string ToMoreGenericClass_Name {
            get {
                return ResourceManager.GetString("ToMoreGenericClass_Name", resourceCulture);
            }
        }

        internal static string ToMoreGenericClass_reference_Name {
            get {
                return ResourceManager.GetString("ToMoreGenericClass_reference_Name", resourceCulture);
            }
        }

        internal static string ToMoreGenericClass_target_class_Name {
            get {
                return ResourceManager.GetString("ToMoreGenericClass_target class_Name", resourceCulture);
            }
        }

        internal static string ToMoreSpecificClass_Description {
            get {
                return ResourceManager.GetString("ToMoreSpecificClass_Description", resourceCulture);
            }
        }

        internal static string ToMoreSpecificClass_error_in_Name {
            get {
                return ResourceManager.GetString("ToMoreSpecificClass_error in_Name", resourceCulture);
            }
        }

        internal static string ToMoreSpecificClass_error_out_Name {
            get {
                return ResourceManager.GetString("ToMoreSpecificClass_error out_Name", resourceCulture);
            }
        }

        internal static string ToMoreSpecificClass_Name {
            get {
                return ResourceManager.GetString("ToMoreSpecificClass_Name", resourceCulture);
            }
        }

        internal static string ToMoreSpecificClass_reference_Name {
            get {
                return ResourceManager.GetString("ToMoreSpecificClass_reference_Name", resourceCulture);
            }
        }

        internal static string ToMoreSpecificClass_specific_class_reference_Name {
            get {
                return ResourceManager.GetString("ToMoreSpecificClass_specific class reference_Name", resourceCulture);
            }
        }

        internal static string ToMoreSpecificClass_target_class_Name {
            get {
                return ResourceManager.GetString("ToMoreSpecificClass_target class_Name", resourceCulture);
            }
        }

        internal static string ToSigned16BitInteger_16bit_integer_Name {
            get {
                return ResourceManager.GetString("ToSigned16BitInteger_16bit integer_Name", resourceCulture);
            }
        }

        internal static string ToSigned16BitInteger_Description {
            get {
                return ResourceManager.GetString("ToSigned16BitInteger_Description", resourceCulture);
            }
        }

        internal static string ToSigned16BitInteger_Name {
            get {
                return ResourceManager.GetString("ToSigned16BitInteger_Name", resourceCulture);
            }
        }

        internal static string ToSigned16BitInteger_number_Name {
            get {
                return ResourceManager.GetString("ToSigned16BitInteger_number_Name", resourceCulture);
            }
        }

        internal static string ToSigned32BitInteger_32bit_integer_Name {
            get {
                return ResourceManager.GetString("ToSigned32BitInteger_32bit integer_Name", resourceCulture);
            }
        }

        internal static string ToSigned32BitInteger_Description {
            get {
                return ResourceManager.GetString("ToSigned32BitInteger_Description", resourceCulture);
            }
        }

        internal static string ToSigned32BitInteger_Name {
            get {
                return ResourceManager.GetString("ToSigned32BitInteger_Name", resourceCulture);
            }
        }

        internal static string ToSigned32BitInteger_number_Name {
            get {
                return ResourceManager.GetString("ToSigned32BitInteger_number_Name", resourceCulture);
            }
        }

        internal static string ToSigned64BitInteger_64bit_integer_Name {
            get {
                return ResourceManager.GetString("ToSigned64BitInteger_64bit integer_Name", resourceCulture);
            }
        }

        internal static string ToSigned64BitInteger_Description {
            get {
                return ResourceManager.GetString("ToSigned64BitInteger_Description", resourceCulture);
            }
        }

        internal static string ToSigned64BitInteger_Name {
            get {
                return ResourceManager.GetString("ToSigned64BitInteger_Name", resourceCulture);
            }
        }

        internal static string ToSigned64BitInteger_number_Name {
            get {
                return ResourceManager.GetString("ToSigned64BitInteger_number_Name", resourceCulture);
            }
        }

        internal static string ToSigned8BitInteger_8bit_integer_Name {
            get {
                return ResourceManager.GetString("ToSigned8BitInteger_8bit integer_Name", resourceCulture);
            }
        }

        internal static string ToSigned8BitInteger_Description {
            get {
                return ResourceManager.GetString("ToSigned8BitInteger_Description", resourceCulture);
            }
        }

        internal static string ToSigned8BitInteger_Name {
            get {
                return ResourceManager.GetString("ToSigned8BitInteger_Name", resourceCulture);
            }
        }

        internal static string ToSigned8BitInteger_number_Name {
            get {
                return ResourceManager.GetString("ToSigned8BitInteger_number_Name", resourceCulture);
            }
        }

        internal static string ToSinglePrecisionComplex_Description {
            get {
                return ResourceManager.GetString("ToSinglePrecisionComplex_Description", resourceCulture);
            }
        }

        internal static string ToSinglePrecisionComplex_Name {
            get {
                return ResourceManager.GetString("ToSinglePrecisionComplex_Name", resourceCulture);
            }
        }

        internal static string ToSinglePrecisionComplex_number_Name {
            get {
                return ResourceManager.GetString("ToSinglePrecisionComplex_number_Name", resourceCulture);
            }
        }

        internal static string ToSinglePrecisionComplex_single_precision_complex_Name {
            get {
                return ResourceManager.GetString("ToSinglePrecisionComplex_single precision complex_Name", resourceCulture);
            }
        }

        internal static string ToSinglePrecisionFloat_Description {
            get {
                return ResourceManager.GetString("ToSinglePrecisionFloat_Description", resourceCulture);
            }
        }

        internal static string ToSinglePrecisionFloat_Name {
            get {
                return ResourceManager.GetString("ToSinglePrecisionFloat_Name", resourceCulture);
            }
        }

        internal static string ToSinglePrecisionFloat_number_Name {
            get {
                return ResourceManager.GetString("ToSinglePrecisionFloat_number_Name", resourceCulture);
            }
        }

        internal static string ToSinglePrecisionFloat_single_precision_float_Name {
            get {
                return ResourceManager.GetString("ToSinglePrecisionFloat_single precision float_Name", resourceCulture);
            }
        }

        internal static string ToTimestamp_Description {
            get {
                return ResourceManager.GetString("ToTimestamp_Description", resourceCulture);
            }
        }

        internal static string ToTimestamp_Name {
            get {
                return ResourceManager.GetString("ToTimestamp_Name", resourceCulture);
            }
        }

        internal static string ToTimestamp_number_Name {
            get {
                return ResourceManager.GetString("ToTimestamp_number_Name", resourceCulture);
            }
        }

        internal static string ToTimestamp_time_stamp_Name {
            get {
                return ResourceManager.GetString("ToTimestamp_time stamp_Name", resourceCulture);
            }
        }

        internal static string ToUnsigned16BitInteger_Description {
            get {
                return ResourceManager.GetString("ToUnsigned16BitInteger_Description", resourceCulture);
            }
        }

        internal static string ToUnsigned16BitInteger_Name {
            get {
                return ResourceManager.GetString("ToUnsigned16BitInteger_Name", resourceCulture);
            }
        }

        internal static string ToUnsigned16BitInteger_number_Name {
            get {
                return ResourceManager.GetString("ToUnsigned16BitInteger_number_Name", resourceCulture);
            }
        }

        internal static string ToUnsigned16BitInteger_unsigned_16bit_integer_Name {
            get {
                return ResourceManager.GetString("ToUnsigned16BitInteger_unsigned 16bit integer_Name", resourceCulture);
            }
        }

        internal static string ToUnsigned32BitInteger_Description {
            get {
                return ResourceManager.GetString("ToUnsigned32BitInteger_Description", resourceCulture);
            }
        }

        internal static string ToUnsigned32BitInteger_Name {
            get {
                return ResourceManager.GetString("ToUnsigned32BitInteger_Name", resourceCulture);
            }
        }

        internal static string ToUnsigned32BitInteger_number_Name {
            get {
                return ResourceManager.GetString("ToUnsigned32BitInteger_number_Name", resourceCulture);
            }
        }

        internal static string ToUnsigned32BitInteger_unsigned_32bit_integer_Name {
            get {
                return ResourceManager.GetString("ToUnsigned32BitInteger_unsigned 32bit integer_Name", resourceCulture);
            }
        }

        internal static string ToUnsigned64BitInteger_Description {
            get {
                return ResourceManager.GetString("ToUnsigned64BitInteger_Description", resourceCulture);
            }
        }

        internal static string ToUnsigned64BitInteger_Name {
            get {
                return ResourceManager.GetString("ToUnsigned64BitInteger_Name", resourceCulture);
            }
        }

        internal static string ToUnsigned64BitInteger_number_Name {
            get {
                return ResourceManager.GetString("ToUnsigned64BitInteger_number_Name", resourceCulture);
            }
        }

        internal static string ToUnsigned64BitInteger_unsigned_64bit_integer_Name {
            get {
                return ResourceManager.GetString("ToUnsigned64BitInteger_unsigned 64bit integer_Name", resourceCulture);
            }
        }

        internal static string ToUnsigned8BitInteger_Description {
            get {
                return ResourceManager.GetString("ToUnsigned8BitInteger_Description", resourceCulture);
            }
        }

        internal static string ToUnsigned8BitInteger_Name {
            get {
                return ResourceManager.GetString("ToUnsigned8BitInteger_Name", resourceCulture);
            }
        }

        internal static string ToUnsigned8BitInteger_number_Name {
            get {
                return ResourceManager.GetString("ToUnsigned8BitInteger_number_Name", resourceCulture);
            }
        }

        internal static string ToUnsigned8BitInteger_unsigned_8bit_integer_Name {
            get {
                return ResourceManager.GetString("ToUnsigned8BitInteger_unsigned 8bit integer_Name", resourceCulture);
            }
        }

        internal static string ToUpperCase_all_upper_case_string_Name {
            get {
                return ResourceManager.GetString("ToUpperCase_all upper case string_Name", resourceCulture);
            }
        }

        internal static string ToUpperCase_Description {
            get {
                return ResourceManager.GetString("ToUpperCase_Description", resourceCulture);
            }
        }

        internal static string ToUpperCase_Name {
            get {
                return ResourceManager.GetString("ToUpperCase_Name", resourceCulture);
            }
        }

        internal static string ToUpperCase_string_Name {
            get {
                return ResourceManager.GetString("ToUpperCase_string_Name", resourceCulture);
            }
        }

        internal static string ToVariant_anything_Description {
            get {
                return ResourceManager.GetString("ToVariant_anything_Description", resourceCulture);
            }
        }
    }
}
