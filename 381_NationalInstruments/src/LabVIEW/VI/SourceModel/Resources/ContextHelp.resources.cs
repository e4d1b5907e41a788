namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources {
    /// <summary>
    ///  Provides external descriptions for primitives
    /// </summary>
    internal partial class ContextHelp_resources {
        
        /// <summary>
        ///   Returns the Description text for RandomNumber.
        /// </summary>
        internal static string RandomNumber_Description {
            // Each getter looks the text up again on every read and caches nothing here, so a
            // change to resourceCulture or the current UI culture shows up on the next access.
            // When resourceCulture is null, ResourceManager uses the current thread's UI culture.
            get {
                // The lookup key is the literal string passed to GetString, not the property name.
                // Renaming this property leaves the resource entry untouched, but changing the
                // string breaks the link to the stored text. When no entry matches the key for the
                // culture or any fallback culture, ResourceManager.GetString returns null, and
                // callers get null instead of an exception.
                return ResourceManager.GetString("RandomNumber_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RandomNumber.
        /// </summary>
        internal static string RandomNumber_Name {
            get {
                return ResourceManager.GetString("RandomNumber_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RandomNumber_number (0 to 1).
        /// </summary>
        internal static string RandomNumber_number__0_to_1__Name {
            get {
                // The key keeps the spaces and parentheses of the terminal label, so
                // "RandomNumber_number (0 to 1)_Name" must match the resource entry character for
                // character. In the property name, each space, parenthesis and other character not
                // allowed in an identifier became an underscore, which is why the name has double
                // underscores.
                return ResourceManager.GetString("RandomNumber_number (0 to 1)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadBinaryFileNode_data.
        /// </summary>
        internal static string ReadBinaryFileNode_data_Name {
            get {
                return ResourceManager.GetString("ReadBinaryFileNode_data_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadBinaryFileNode_data type.
        /// </summary>
        internal static string ReadBinaryFileNode_data_type_Name {
            get {
                // The key has a space where the property name has an underscore. Both spellings
                // must stay as they are for the lookup to keep finding its entry.
                return ResourceManager.GetString("ReadBinaryFileNode_data type_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadBinaryFileNode_error in.
        /// </summary>
        internal static string ReadBinaryFileNode_error_in_Name {
            get {
                return ResourceManager.GetString("ReadBinaryFileNode_error in_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadBinaryFileNode_error out.
        /// </summary>
        internal static string ReadBinaryFileNode_error_out_Name {
            get {
                return ResourceManager.GetString("ReadBinaryFileNode_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadBinaryFileNode_path.
        /// </summary>
        internal static string ReadBinaryFileNode_path_Name {
            get {
                return ResourceManager.GetString("ReadBinaryFileNode_path_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromBinaryFile_byte order.
        /// </summary>
        internal static string ReadFromBinaryFile_byte_order_Name {
            get {
                return ResourceManager.GetString("ReadFromBinaryFile_byte order_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromBinaryFile_cancelled.
        /// </summary>
        internal static string ReadFromBinaryFile_cancelled_Name {
            get {
                return ResourceManager.GetString("ReadFromBinaryFile_cancelled_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromBinaryFile_count.
        /// </summary>
        internal static string ReadFromBinaryFile_count_Name {
            get {
                return ResourceManager.GetString("ReadFromBinaryFile_count_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromBinaryFile_data.
        /// </summary>
        internal static string ReadFromBinaryFile_data_Name {
            get {
                return ResourceManager.GetString("ReadFromBinaryFile_data_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromBinaryFile_data type.
        /// </summary>
        internal static string ReadFromBinaryFile_data_type_Name {
            get {
                return ResourceManager.GetString("ReadFromBinaryFile_data type_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the DefaultValueText text for ReadFromBinaryFile_data type.
        /// </summary>
        internal static string ReadFromBinaryFile_data_type_DefaultValueText_Name {
            get {
                // This key holds DefaultValueText yet still ends in "_Name". The suffix is part of
                // the stored key, so it has to be kept exactly as written here.
                return ResourceManager.GetString("ReadFromBinaryFile_data type_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromBinaryFile_error in.
        /// </summary>
        internal static string ReadFromBinaryFile_error_in_Name {
            get {
                return ResourceManager.GetString("ReadFromBinaryFile_error in_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromBinaryFile_error out.
        /// </summary>
        internal static string ReadFromBinaryFile_error_out_Name {
            get {
                return ResourceManager.GetString("ReadFromBinaryFile_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromBinaryFile_file (use dialog).
        /// </summary>
        internal static string ReadFromBinaryFile_file__use_dialog__Name {
            get {
                // The parentheses in the key are literal characters. The property name shows each
                // one as a single underscore, which gives "file__use_dialog__" from "file (use
                // dialog)".
                return ResourceManager.GetString("ReadFromBinaryFile_file (use dialog)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the DefaultValueText text for ReadFromBinaryFile_file (use dialog).
        /// </summary>
        internal static string ReadFromBinaryFile_file__use_dialog__DefaultValueText_Name {
            get {
                // This DefaultValueText key also ends in "_Name", so the resource entry must carry
                // the same suffix.
                return ResourceManager.GetString("ReadFromBinaryFile_file (use dialog)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromBinaryFile.
        /// </summary>
        internal static string ReadFromBinaryFile_Name {
            get {
                return ResourceManager.GetString("ReadFromBinaryFile_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromBinaryFile_prompt (open existing file).
        /// </summary>
        internal static string ReadFromBinaryFile_prompt__open_existing_file__Name {
            get {
                return ResourceManager.GetString("ReadFromBinaryFile_prompt (open existing file)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the DefaultValueText text for ReadFromBinaryFile_prompt (open existing file).
        /// </summary>
        internal static string ReadFromBinaryFile_prompt__open_existing_file__DefaultValueText_Name {
            get {
                // The key repeats the full terminal label, including "(open existing file)" in
                // lower case. The text-file variant further down uses a capital "Open", and these
                // are separate keys because resource lookups match the key string exactly, not
                // loosely.
                return ResourceManager.GetString("ReadFromBinaryFile_prompt (open existing file)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromBinaryFile_refnum out.
        /// </summary>
        internal static string ReadFromBinaryFile_refnum_out_Name {
            get {
                return ResourceManager.GetString("ReadFromBinaryFile_refnum out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromMeasurementFile_Comment.
        /// </summary>
        internal static string ReadFromMeasurementFile_Comment_Name {
            get {
                return ResourceManager.GetString("ReadFromMeasurementFile_Comment_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromMeasurementFile_Description.
        /// </summary>
        internal static string ReadFromMeasurementFile_Description_Name {
            get {
                return ResourceManager.GetString("ReadFromMeasurementFile_Description_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromMeasurementFile_Enable.
        /// </summary>
        internal static string ReadFromMeasurementFile_Enable_Name {
            get {
                return ResourceManager.GetString("ReadFromMeasurementFile_Enable_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromMeasurementFile_EOF?.
        /// </summary>
        internal static string ReadFromMeasurementFile_EOF__Name {
            get {
                // The question mark belongs to the stored key "EOF?". The property name has an
                // underscore in its place, so the two can't be converted into each other by simply
                // removing characters.
                return ResourceManager.GetString("ReadFromMeasurementFile_EOF?_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromMeasurementFile_error in (no error).
        /// </summary>
        internal static string ReadFromMeasurementFile_error_in__no_error__Name {
            get {
                // "(no error)" is part of this key. Other primitives use plain "error in", so
                // error-in lookups can't be shared across primitives by a common key.
                return ResourceManager.GetString("ReadFromMeasurementFile_error in (no error)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromMeasurementFile_error out.
        /// </summary>
        internal static string ReadFromMeasurementFile_error_out_Name {
            get {
                return ResourceManager.GetString("ReadFromMeasurementFile_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromMeasurementFile_File name.
        /// </summary>
        internal static string ReadFromMeasurementFile_File_name_Name {
            get {
                return ResourceManager.GetString("ReadFromMeasurementFile_File name_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromMeasurementFile_File name Out.
        /// </summary>
        internal static string ReadFromMeasurementFile_File_name_Out_Name {
            get {
                return ResourceManager.GetString("ReadFromMeasurementFile_File name Out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromMeasurementFile.
        /// </summary>
        internal static string ReadFromMeasurementFile_Name {
            get {
                return ResourceManager.GetString("ReadFromMeasurementFile_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromMeasurementFile_Reset.
        /// </summary>
        internal static string ReadFromMeasurementFile_Reset_Name {
            get {
                return ResourceManager.GetString("ReadFromMeasurementFile_Reset_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromMeasurementFile_Signals.
        /// </summary>
        internal static string ReadFromMeasurementFile_Signals_Name {
            get {
                return ResourceManager.GetString("ReadFromMeasurementFile_Signals_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReadFromTextFile_cancelled.
        /// </summary>
        internal static string ReadFromTextFile_cancelled_Description {
            get {
                return ResourceManager.GetString("ReadFromTextFile_cancelled_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromTextFile_cancelled.
        /// </summary>
        internal static string ReadFromTextFile_cancelled_Name {
            get {
                return ResourceManager.GetString("ReadFromTextFile_cancelled_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the DefaultValueText text for ReadFromTextFile_count.
        /// </summary>
        internal static string ReadFromTextFile_count_DefaultValueText_Name {
            get {
                // This key ends in "_DefaultValueText_Name", so it sits next to the "_Description"
                // and "_Name" entries for the same terminal as a third, separate entry.
                return ResourceManager.GetString("ReadFromTextFile_count_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReadFromTextFile_count.
        /// </summary>
        internal static string ReadFromTextFile_count_Description {
            get {
                return ResourceManager.GetString("ReadFromTextFile_count_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromTextFile_count.
        /// </summary>
        internal static string ReadFromTextFile_count_Name {
            get {
                return ResourceManager.GetString("ReadFromTextFile_count_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReadFromTextFile.
        /// </summary>
        internal static string ReadFromTextFile_Description {
            get {
                return ResourceManager.GetString("ReadFromTextFile_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReadFromTextFile_error in.
        /// </summary>
        internal static string ReadFromTextFile_error_in_Description {
            get {
                return ResourceManager.GetString("ReadFromTextFile_error in_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromTextFile_error in.
        /// </summary>
        internal static string ReadFromTextFile_error_in_Name {
            get {
                return ResourceManager.GetString("ReadFromTextFile_error in_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReadFromTextFile_error out.
        /// </summary>
        internal static string ReadFromTextFile_error_out_Description {
            get {
                return ResourceManager.GetString("ReadFromTextFile_error out_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromTextFile_error out.
        /// </summary>
        internal static string ReadFromTextFile_error_out_Name {
            get {
                return ResourceManager.GetString("ReadFromTextFile_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReadFromTextFile_file (use dialog).
        /// </summary>
        internal static string ReadFromTextFile_file__use_dialog__Description {
            get {
                return ResourceManager.GetString("ReadFromTextFile_file (use dialog)_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromTextFile_file (use dialog).
        /// </summary>
        internal static string ReadFromTextFile_file__use_dialog__Name {
            get {
                return ResourceManager.GetString("ReadFromTextFile_file (use dialog)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the DefaultValueText text for ReadFromTextFile_file (use dialog).
        /// </summary>
        internal static string ReadFromTextFile_file__use_dialog__DefaultValueText_Name {
            get {
                // "_DefaultValueText_Name" follows the terminal label here too. The property name
                // turns the parentheses into underscores, but the key keeps them.
                return ResourceManager.GetString("ReadFromTextFile_file (use dialog)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromTextFile.
        /// </summary>
        internal static string ReadFromTextFile_Name {
            get {
                return ResourceManager.GetString("ReadFromTextFile_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReadFromTextFile_prompt (Open existing file).
        /// </summary>
        internal static string ReadFromTextFile_prompt__Open_existing_file__Description {
            get {
                // The key spells "Open" with a capital O, unlike the binary-file prompt key. The
                // resource entry must use this exact casing.
                return ResourceManager.GetString("ReadFromTextFile_prompt (Open existing file)_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromTextFile_prompt (Open existing file).
        /// </summary>
        internal static string ReadFromTextFile_prompt__Open_existing_file__Name {
            get {
                return ResourceManager.GetString("ReadFromTextFile_prompt (Open existing file)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the DefaultValue text for ReadFromTextFile_prompt (Open existing file).
        /// </summary>
        internal static string ReadFromTextFile_prompt__Open_existing_file__DefaultValue_Name {
            get {
                // This key uses the segment "_DefaultValue_Name", not "_DefaultValueText_Name" as
                // the other default-text keys do. The getter reads exactly the key written here.
                return ResourceManager.GetString("ReadFromTextFile_prompt (Open existing file)_DefaultValue_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReadFromTextFile_refnum out.
        /// </summary>
        internal static string ReadFromTextFile_refnum_out_Description {
            get {
                return ResourceManager.GetString("ReadFromTextFile_refnum out_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromTextFile_refnum out.
        /// </summary>
        internal static string ReadFromTextFile_refnum_out_Name {
            get {
                return ResourceManager.GetString("ReadFromTextFile_refnum out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReadFromTextFile_text.
        /// </summary>
        internal static string ReadFromTextFile_text_Description {
            get {
                return ResourceManager.GetString("ReadFromTextFile_text_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReadFromTextFile_text.
        /// </summary>
        internal static string ReadFromTextFile_text_Name {
            get {
                return ResourceManager.GetString("ReadFromTextFile_text_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RealAndImaginaryToComplex.
        /// </summary>
        internal static string RealAndImaginaryToComplex_Description {
            get {
                return ResourceManager.GetString("RealAndImaginaryToComplex_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RealAndImaginaryToComplex.
        /// </summary>
        internal static string RealAndImaginaryToComplex_Name {
            get {
                return ResourceManager.GetString("RealAndImaginaryToComplex_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RealAndImaginaryToComplex_x + iy.
        /// </summary>
        internal static string RealAndImaginaryToComplex_x___iy_Name {
            get {
                // The '+' and the spaces in "x + iy" are part of the key. In the property name
                // each of those three characters became an underscore, which gives "x___iy".
                return ResourceManager.GetString("RealAndImaginaryToComplex_x + iy_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RealAndImaginaryToComplex_x.
        /// </summary>
        internal static string RealAndImaginaryToComplex_x_Name {
            get {
                return ResourceManager.GetString("RealAndImaginaryToComplex_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RealAndImaginaryToComplex_y.
        /// </summary>
        internal static string RealAndImaginaryToComplex_y_Name {
            get {
                return ResourceManager.GetString("RealAndImaginaryToComplex_y_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RealAndImaginaryToPolar.
        /// </summary>
        internal static string RealAndImaginaryToPolar_Description {
            get {
                return ResourceManager.GetString("RealAndImaginaryToPolar_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RealAndImaginaryToPolar.
        /// </summary>
        internal static string RealAndImaginaryToPolar_Name {
            get {
                return ResourceManager.GetString("RealAndImaginaryToPolar_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RealAndImaginaryToPolar_r.
        /// </summary>
        internal static string RealAndImaginaryToPolar_r_Name {
            get {
                return ResourceManager.GetString("RealAndImaginaryToPolar_r_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RealAndImaginaryToPolar_theta.
        /// </summary>
        internal static string RealAndImaginaryToPolar_theta_Name {
            get {
                return ResourceManager.GetString("RealAndImaginaryToPolar_theta_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RealAndImaginaryToPolar_x.
        /// </summary>
        internal static string RealAndImaginaryToPolar_x_Name {
            get {
                return ResourceManager.GetString("RealAndImaginaryToPolar_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RealAndImaginaryToPolar_y.
        /// </summary>
        internal static string RealAndImaginaryToPolar_y_Name {
            get {
                return ResourceManager.GetString("RealAndImaginaryToPolar_y_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for Reciprocal_1/x.
        /// </summary>
        internal static string Reciprocal_1_x_Name {
            get {
                // The '/' in "1/x" is a literal character of the key and doesn't act as a path or
                // separator in the lookup. The property name shows it as a single underscore.
                return ResourceManager.GetString("Reciprocal_1/x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for Reciprocal.
        /// </summary>
        internal static string Reciprocal_Description {
            get {
                return ResourceManager.GetString("Reciprocal_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for Reciprocal.
        /// </summary>
        internal static string Reciprocal_Name {
            get {
                return ResourceManager.GetString("Reciprocal_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for Reciprocal_x.
        /// </summary>
        internal static string Reciprocal_x_Name {
            get {
                return ResourceManager.GetString("Reciprocal_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RefnumToSession_error in (no error).
        /// </summary>
        internal static string RefnumToSession_error_in__no_error__Description {
            get {
                // The key carries "(no error)" inside the terminal label. A RefnumToSession entry
                // stored under plain "error in" would not be found.
                return ResourceManager.GetString("RefnumToSession_error in (no error)_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RefnumToSession_error in (no error).
        /// </summary>
        internal static string RefnumToSession_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("RefnumToSession_error in (no error)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RefnumToSession_error out.
        /// </summary>
        internal static string RefnumToSession_error_out_Description {
            get {
                return ResourceManager.GetString("RefnumToSession_error out_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RefnumToSession_error out.
        /// </summary>
        internal static string RefnumToSession_error_out_Name {
            get {
                return ResourceManager.GetString("RefnumToSession_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RefnumToSession.
        /// </summary>
        internal static string RefnumToSession_Name {
            get {
                return ResourceManager.GetString("RefnumToSession_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RefnumToSession_Refnum.
        /// </summary>
        internal static string RefnumToSession_Refnum_Description {
            get {
                return ResourceManager.GetString("RefnumToSession_Refnum_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RefnumToSession_Refnum.
        /// </summary>
        internal static string RefnumToSession_Refnum_Name {
            get {
                return ResourceManager.GetString("RefnumToSession_Refnum_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RefnumToSession_Session.
        /// </summary>
        internal static string RefnumToSession_Session_Description {
            get {
                return ResourceManager.GetString("RefnumToSession_Session_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RefnumToSession_Session.
        /// </summary>
        internal static string RefnumToSession_Session_Name {
            get {
                return ResourceManager.GetString("RefnumToSession_Session_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterEventCallback_error in.
        /// </summary>
        internal static string RegisterEventCallback_error_in_Name {
            get {
                return ResourceManager.GetString("RegisterEventCallback_error in_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterEventCallback_error out.
        /// </summary>
        internal static string RegisterEventCallback_error_out_Name {
            get {
                return ResourceManager.GetString("RegisterEventCallback_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterEventCallback_event callback ref.
        /// </summary>
        internal static string RegisterEventCallback_event_callback_ref_Name {
            get {
                return ResourceManager.GetString("RegisterEventCallback_event callback ref_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterEventCallback_event callback ref out.
        /// </summary>
        internal static string RegisterEventCallback_event_callback_ref_out_Name {
            get {
                return ResourceManager.GetString("RegisterEventCallback_event callback ref out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterEventCallback_event source ref.
        /// </summary>
        internal static string RegisterEventCallback_event_source_ref_Name {
            get {
                return ResourceManager.GetString("RegisterEventCallback_event source ref_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterEventCallback.
        /// </summary>
        internal static string RegisterEventCallback_Name {
            get {
                return ResourceManager.GetString("RegisterEventCallback_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterEventCallback_user parameter.
        /// </summary>
        internal static string RegisterEventCallback_user_parameter_Name {
            get {
                return ResourceManager.GetString("RegisterEventCallback_user parameter_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterEventCallback_vi reference.
        /// </summary>
        internal static string RegisterEventCallback_vi_reference_Name {
            get {
                return ResourceManager.GetString("RegisterEventCallback_vi reference_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterEventCallbackNodeTerminal.
        /// </summary>
        internal static string RegisterEventCallbackNodeTerminal_Name {
            get {
                return ResourceManager.GetString("RegisterEventCallbackNodeTerminal_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterEventSelectionTerminal.
        /// </summary>
        internal static string RegisterEventSelectionTerminal_Name {
            get {
                return ResourceManager.GetString("RegisterEventSelectionTerminal_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterForEventsNode_error in.
        /// </summary>
        internal static string RegisterForEventsNode_error_in_Name {
            get {
                return ResourceManager.GetString("RegisterForEventsNode_error in_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterForEventsNode_error out.
        /// </summary>
        internal static string RegisterForEventsNode_error_out_Name {
            get {
                return ResourceManager.GetString("RegisterForEventsNode_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterForEventsNode_event registration refnum in.
        /// </summary>
        internal static string RegisterForEventsNode_event_registration_refnum_in_Name {
            get {
                return ResourceManager.GetString("RegisterForEventsNode_event registration refnum in_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterForEventsNode_event registration refnum out.
        /// </summary>
        internal static string RegisterForEventsNode_event_registration_refnum_out_Name {
            get {
                return ResourceManager.GetString("RegisterForEventsNode_event registration refnum out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterForEventsNode_EventSource.
        /// </summary>
        internal static string RegisterForEventsNode_EventSource_Name {
            get {
                return ResourceManager.GetString("RegisterForEventsNode_EventSource_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterForEventsNode.
        /// </summary>
        internal static string RegisterForEventsNode_Name {
            get {
                return ResourceManager.GetString("RegisterForEventsNode_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RegisterSession_duplicate refnum.
        /// </summary>
        internal static string RegisterSession_duplicate_refnum_Description {
            get {
                // The key holds the space in "duplicate refnum". The property name replaced it
                // with an underscore.
                return ResourceManager.GetString("RegisterSession_duplicate refnum_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterSession_duplicate refnum.
        /// </summary>
        internal static string RegisterSession_duplicate_refnum_Name {
            get {
                return ResourceManager.GetString("RegisterSession_duplicate refnum_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RegisterSession_error in (no error).
        /// </summary>
        internal static string RegisterSession_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("RegisterSession_error in (no error)_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterSession_error in (no error).
        /// </summary>
        internal static string RegisterSession_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("RegisterSession_error in (no error)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RegisterSession_error out.
        /// </summary>
        internal static string RegisterSession_error_out_Description {
            get {
                return ResourceManager.GetString("RegisterSession_error out_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterSession_error out.
        /// </summary>
        internal static string RegisterSession_error_out_Name {
            get {
                return ResourceManager.GetString("RegisterSession_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterSession.
        /// </summary>
        internal static string RegisterSession_Name {
            get {
                return ResourceManager.GetString("RegisterSession_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RegisterSession_refnum.
        /// </summary>
        internal static string RegisterSession_refnum_Description {
            get {
                return ResourceManager.GetString("RegisterSession_refnum_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterSession_refnum.
        /// </summary>
        internal static string RegisterSession_refnum_Name {
            get {
                return ResourceManager.GetString("RegisterSession_refnum_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RegisterSession_resource name.
        /// </summary>
        internal static string RegisterSession_resource_name_Description {
            get {
                return ResourceManager.GetString("RegisterSession_resource name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterSession_resource name.
        /// </summary>
        internal static string RegisterSession_resource_name_Name {
            get {
                return ResourceManager.GetString("RegisterSession_resource name_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RegisterSession_session.
        /// </summary>
        internal static string RegisterSession_session_Description {
            get {
                return ResourceManager.GetString("RegisterSession_session_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RegisterSession_session.
        /// </summary>
        internal static string RegisterSession_session_Name {
            get {
                return ResourceManager.GetString("RegisterSession_session_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReinterpretNumber_data in.
        /// </summary>
        internal static string ReinterpretNumber_data_in_Name {
            get {
                return ResourceManager.GetString("ReinterpretNumber_data in_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReinterpretNumber_data out.
        /// </summary>
        internal static string ReinterpretNumber_data_out_Name {
            get {
                return ResourceManager.GetString("ReinterpretNumber_data out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReinterpretNumber.
        /// </summary>
        internal static string ReinterpretNumber_Description {
            get {
                return ResourceManager.GetString("ReinterpretNumber_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReinterpretNumber.
        /// </summary>
        internal static string ReinterpretNumber_Name {
            get {
                return ResourceManager.GetString("ReinterpretNumber_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the DefaultValueText text for ReinterpretNumber_type.
        /// </summary>
        internal static string ReinterpretNumber_type_DefaultValueText_Name {
            get {
                // This is a DefaultValueText entry, and its key still ends in "_Name", like the
                // other default-text keys.
                return ResourceManager.GetString("ReinterpretNumber_type_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReinterpretNumber_type.
        /// </summary>
        internal static string ReinterpretNumber_type_Name {
            get {
                return ResourceManager.GetString("ReinterpretNumber_type_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseNotifier_error in (no error).
        /// </summary>
        internal static string ReleaseNotifier_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("ReleaseNotifier_error in (no error)_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseNotifier_error in (no error).
        /// </summary>
        internal static string ReleaseNotifier_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("ReleaseNotifier_error in (no error)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseNotifier_error out.
        /// </summary>
        internal static string ReleaseNotifier_error_out_Description {
            get {
                return ResourceManager.GetString("ReleaseNotifier_error out_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseNotifier_error out.
        /// </summary>
        internal static string ReleaseNotifier_error_out_Name {
            get {
                return ResourceManager.GetString("ReleaseNotifier_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseNotifier_force destroy.
        /// </summary>
        internal static string ReleaseNotifier_force_destroy_Description {
            get {
                return ResourceManager.GetString("ReleaseNotifier_force destroy_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseNotifier_force destroy.
        /// </summary>
        internal static string ReleaseNotifier_force_destroy_Name {
            get {
                return ResourceManager.GetString("ReleaseNotifier_force destroy_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseNotifier_last notification.
        /// </summary>
        internal static string ReleaseNotifier_last_notification_Description {
            get {
                return ResourceManager.GetString("ReleaseNotifier_last notification_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseNotifier_last notification.
        /// </summary>
        internal static string ReleaseNotifier_last_notification_Name {
            get {
                return ResourceManager.GetString("ReleaseNotifier_last notification_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseNotifier.
        /// </summary>
        internal static string ReleaseNotifier_Name {
            get {
                return ResourceManager.GetString("ReleaseNotifier_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseNotifier_notifier.
        /// </summary>
        internal static string ReleaseNotifier_notifier_Description {
            get {
                return ResourceManager.GetString("ReleaseNotifier_notifier_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseNotifier_notifier.
        /// </summary>
        internal static string ReleaseNotifier_notifier_Name {
            get {
                return ResourceManager.GetString("ReleaseNotifier_notifier_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseNotifier_notifier name.
        /// </summary>
        internal static string ReleaseNotifier_notifier_name_Description {
            get {
                return ResourceManager.GetString("ReleaseNotifier_notifier name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseNotifier_notifier name.
        /// </summary>
        internal static string ReleaseNotifier_notifier_name_Name {
            get {
                return ResourceManager.GetString("ReleaseNotifier_notifier name_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseQueue.
        /// </summary>
        internal static string ReleaseQueue_Description {
            get {
                return ResourceManager.GetString("ReleaseQueue_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the DefaultValueText text for ReleaseQueue_error in.
        /// </summary>
        internal static string ReleaseQueue_error_in_DefaultValueText_Name {
            get {
                // The getter returns the stored default text for the error-in terminal. Its key
                // ends in "_DefaultValueText_Name", so it is separate from the "_Description" and
                // "_Name" entries for that terminal.
                return ResourceManager.GetString("ReleaseQueue_error in_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseQueue_error in.
        /// </summary>
        internal static string ReleaseQueue_error_in_Description {
            get {
                return ResourceManager.GetString("ReleaseQueue_error in_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseQueue_error in.
        /// </summary>
        internal static string ReleaseQueue_error_in_Name {
            get {
                return ResourceManager.GetString("ReleaseQueue_error in_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseQueue_error out.
        /// </summary>
        internal static string ReleaseQueue_error_out_Description {
            get {
                return ResourceManager.GetString("ReleaseQueue_error out_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseQueue_error out.
        /// </summary>
        internal static string ReleaseQueue_error_out_Name {
            get {
                return ResourceManager.GetString("ReleaseQueue_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseQueue_force destroy?.
        /// </summary>
        internal static string ReleaseQueue_force_destroy__Description {
            get {
                // This Description key contains "force destroy?" with a question mark, while the
                // Name and DefaultValueText keys for the same terminal use "force destroy" without
                // one. Because the lookup matches the key exactly, each entry has to be stored
                // under its own spelling.
                return ResourceManager.GetString("ReleaseQueue_force destroy?_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the DefaultValueText text for ReleaseQueue_force destroy.
        /// </summary>
        internal static string ReleaseQueue_force_destroy_DefaultValueText_Name {
            get {
                // This key has no question mark, unlike the Description key above. The resource
                // file must hold this entry under the spelling written here.
                return ResourceManager.GetString("ReleaseQueue_force destroy_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseQueue_force destroy.
        /// </summary>
        internal static string ReleaseQueue_force_destroy_Name {
            get {
                // The Name lookup uses "force destroy" without a question mark, matching the
                // DefaultValueText key rather than the Description key.
                return ResourceManager.GetString("ReleaseQueue_force destroy_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseQueue.
        /// </summary>
        internal static string ReleaseQueue_Name {
            get {
                return ResourceManager.GetString("ReleaseQueue_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseQueue_queue.
        /// </summary>
        internal static string ReleaseQueue_queue_Description {
            get {
                return ResourceManager.GetString("ReleaseQueue_queue_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseQueue_queue.
        /// </summary>
        internal static string ReleaseQueue_queue_Name {
            get {
                return ResourceManager.GetString("ReleaseQueue_queue_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseQueue_queue name.
        /// </summary>
        internal static string ReleaseQueue_queue_name_Description {
            get {
                return ResourceManager.GetString("ReleaseQueue_queue name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseQueue_queue name.
        /// </summary>
        internal static string ReleaseQueue_queue_name_Name {
            get {
                return ResourceManager.GetString("ReleaseQueue_queue name_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReleaseQueue_remaining elements.
        /// </summary>
        internal static string ReleaseQueue_remaining_elements_Description {
            get {
                return ResourceManager.GetString("ReleaseQueue_remaining elements_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReleaseQueue_remaining elements.
        /// </summary>
        internal static string ReleaseQueue_remaining_elements_Name {
            get {
                return ResourceManager.GetString("ReleaseQueue_remaining elements_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceArraySubset_array.
        /// </summary>
        internal static string ReplaceArraySubset_array_Name {
            get {
                return ResourceManager.GetString("ReplaceArraySubset_array_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReplaceArraySubset.
        /// </summary>
        internal static string ReplaceArraySubset_Description {
            get {
                return ResourceManager.GetString("ReplaceArraySubset_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceArraySubset_index (col).
        /// </summary>
        internal static string ReplaceArraySubset_index__col__Name {
            get {
                // This and the other fixed-dimension index labels (row, page, vol) are separate
                // keys from the "{0}" pattern, so each needs its own resource entry.
                return ResourceManager.GetString("ReplaceArraySubset_index (col)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceArraySubset_index (dim {0}).
        /// </summary>
        internal static string ReplaceArraySubset_index__dim__0___Name {
            get {
                // Both the key and the returned text contain the placeholder "{0}". The braces are
                // ordinary characters in the key lookup. The text is a composite format string, so
                // a caller fills in the dimension with string.Format: formatting "index (dim {0})"
                // with 3 gives "index (dim 3)". Used without formatting, the braces show up as
                // they are.
                return ResourceManager.GetString("ReplaceArraySubset_index (dim {0})_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceArraySubset_index (page).
        /// </summary>
        internal static string ReplaceArraySubset_index__page__Name {
            get {
                return ResourceManager.GetString("ReplaceArraySubset_index (page)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceArraySubset_index (row).
        /// </summary>
        internal static string ReplaceArraySubset_index__row__Name {
            get {
                return ResourceManager.GetString("ReplaceArraySubset_index (row)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceArraySubset_index (vol).
        /// </summary>
        internal static string ReplaceArraySubset_index__vol__Name {
            get {
                return ResourceManager.GetString("ReplaceArraySubset_index (vol)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceArraySubset_index.
        /// </summary>
        internal static string ReplaceArraySubset_index_Name {
            get {
                // This key has no dimension suffix, so it is a separate entry from the "(col)",
                // "(row)", "(page)", "(vol)" and "(dim {0})" labels.
                return ResourceManager.GetString("ReplaceArraySubset_index_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceArraySubset.
        /// </summary>
        internal static string ReplaceArraySubset_Name {
            get {
                return ResourceManager.GetString("ReplaceArraySubset_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceArraySubset_new element/subarray.
        /// </summary>
        internal static string ReplaceArraySubset_new_element_subarray_Name {
            get {
                // The '/' in "new element/subarray" is a literal key character. In the property
                // name it became an underscore.
                return ResourceManager.GetString("ReplaceArraySubset_new element/subarray_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceArraySubset_output array.
        /// </summary>
        internal static string ReplaceArraySubset_output_array_Name {
            get {
                return ResourceManager.GetString("ReplaceArraySubset_output array_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReplaceSubstring.
        /// </summary>
        internal static string ReplaceSubstring_Description {
            get {
                return ResourceManager.GetString("ReplaceSubstring_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the DefaultValueText text for ReplaceSubstring_length (len. of substring).
        /// </summary>
        internal static string ReplaceSubstring_length__len__of_substring__DefaultValueText_Name {
            get {
                // The key keeps the period and parentheses of "(len. of substring)". In the
                // property name, the period and the space after it together became one underscore,
                // which gives "len__of".
                return ResourceManager.GetString("ReplaceSubstring_length (len. of substring)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceSubstring_length (len. of substring).
        /// </summary>
        internal static string ReplaceSubstring_length__len__of_substring__Name {
            get {
                // The Name entry shares the terminal label with the DefaultValueText entry above.
                // The two differ only in the suffix after the label.
                return ResourceManager.GetString("ReplaceSubstring_length (len. of substring)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceSubstring.
        /// </summary>
        internal static string ReplaceSubstring_Name {
            get {
                return ResourceManager.GetString("ReplaceSubstring_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceSubstring_offset.
        /// </summary>
        internal static string ReplaceSubstring_offset_Name {
            get {
                return ResourceManager.GetString("ReplaceSubstring_offset_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceSubstring_replaced substring.
        /// </summary>
        internal static string ReplaceSubstring_replaced_substring_Name {
            get {
                return ResourceManager.GetString("ReplaceSubstring_replaced substring_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceSubstring_result string.
        /// </summary>
        internal static string ReplaceSubstring_result_string_Name {
            get {
                return ResourceManager.GetString("ReplaceSubstring_result string_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceSubstring_string.
        /// </summary>
        internal static string ReplaceSubstring_string_Name {
            get {
                return ResourceManager.GetString("ReplaceSubstring_string_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReplaceSubstring_substring.
        /// </summary>
        internal static string ReplaceSubstring_substring_Name {
            get {
                return ResourceManager.GetString("ReplaceSubstring_substring_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReshapeArray_array.
        /// </summary>
        internal static string ReshapeArray_array_Name {
            get {
                return ResourceManager.GetString("ReshapeArray_array_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReshapeArray.
        /// </summary>
        internal static string ReshapeArray_Description {
            get {
                return ResourceManager.GetString("ReshapeArray_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReshapeArray_dimension size.
        /// </summary>
        internal static string ReshapeArray_dimension_size_Name {
            get {
                return ResourceManager.GetString("ReshapeArray_dimension size_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReshapeArray.
        /// </summary>
        internal static string ReshapeArray_Name {
            get {
                return ResourceManager.GetString("ReshapeArray_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReshapeArray_output array.
        /// </summary>
        internal static string ReshapeArray_output_array_Name {
            get {
                return ResourceManager.GetString("ReshapeArray_output array_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ResizeMatrix.
        /// </summary>
        internal static string ResizeMatrix_Description {
            get {
                return ResourceManager.GetString("ResizeMatrix_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ResizeMatrix_matrix.
        /// </summary>
        internal static string ResizeMatrix_matrix_Name {
            get {
                return ResourceManager.GetString("ResizeMatrix_matrix_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ResizeMatrix.
        /// </summary>
        internal static string ResizeMatrix_Name {
            get {
                return ResourceManager.GetString("ResizeMatrix_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ResizeMatrix_number of columns.
        /// </summary>
        internal static string ResizeMatrix_number_of_columns_Name {
            get {
                return ResourceManager.GetString("ResizeMatrix_number of columns_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ResizeMatrix_number of rows.
        /// </summary>
        internal static string ResizeMatrix_number_of_rows_Name {
            get {
                return ResourceManager.GetString("ResizeMatrix_number of rows_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ResizeMatrix_resized matrix.
        /// </summary>
        internal static string ResizeMatrix_resized_matrix_Name {
            get {
                return ResourceManager.GetString("ResizeMatrix_resized matrix_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for Reverse1DArray_array.
        /// </summary>
        internal static string Reverse1DArray_array_Name {
            get {
                return ResourceManager.GetString("Reverse1DArray_array_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for Reverse1DArray.
        /// </summary>
        internal static string Reverse1DArray_Description {
            get {
                return ResourceManager.GetString("Reverse1DArray_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for Reverse1DArray.
        /// </summary>
        internal static string Reverse1DArray_Name {
            get {
                return ResourceManager.GetString("Reverse1DArray_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for Reverse1DArray_reversed array.
        /// </summary>
        internal static string Reverse1DArray_reversed_array_Name {
            get {
                return ResourceManager.GetString("Reverse1DArray_reversed array_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for ReverseString.
        /// </summary>
        internal static string ReverseString_Description {
            get {
                return ResourceManager.GetString("ReverseString_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReverseString.
        /// </summary>
        internal static string ReverseString_Name {
            get {
                return ResourceManager.GetString("ReverseString_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReverseString_reversed.
        /// </summary>
        internal static string ReverseString_reversed_Name {
            get {
                return ResourceManager.GetString("ReverseString_reversed_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for ReverseString_string.
        /// </summary>
        internal static string ReverseString_string_Name {
            get {
                return ResourceManager.GetString("ReverseString_string_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Name text for RightDynamicEventRegistrationNode.
        /// </summary>
        internal static string RightDynamicEventRegistrationNode_Name {
            get {
                // As with every getter in this class, the key names the primitive and then a
                // "_Name" or "_Description" suffix. Unlike terminal keys, primitive-level keys
                // have no terminal label in between.
                return ResourceManager.GetString("RightDynamicEventRegistrationNode_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the Description text for RightShiftRegister.
        /// </summary>
        internal static string RightShiftRegister_Description {
            get {
                // This getter reads only a Description. The shown code has no Name accessor for
                // RightShiftRegister, so looking up "RightShiftRegister_Name" has to go through
                // ResourceManager directly.
                return ResourceManager.GetString("RightShiftRegister_Description", resourceCulture);
            }
        }
    }
}
