using System;
using System.Collections.Generic;

namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Contains a collection of all print options and their enabled states for a given print operation
    /// </summary>
    public class PrintOptions : Dictionary<PrintOption, bool>
    {
        /// <summary>
        /// Array of all possible options for the ForceLandscape PrintOption, in the order we want to present them to the user.
        /// The first element in this array has the default setting, followed by its mutually exclusive options.
        /// </summary>
        public static List<PrintOptionDescription> ForceLandscapeOptions
        {
            // Each get builds a new list, so a caller that changes the list or its order does not
            // affect the defaults read in the constructor.
            get
            {
                // Index 0 is the default. Here it is false, so normal orientation is used unless
                // landscape is chosen.
                return new List<PrintOptionDescription>
                {
                    new PrintOptionDescription(Localization.Printing.NormalLandscapeOptionName, Localization.Printing.NormalLandscapeOptionDescription,
                        "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-normal.png",
                        "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-normal-white.png",
                        PrintOption.ForceLandscape, false),
                    new PrintOptionDescription(Localization.Printing.ForceLandscapeOptionName, Localization.Printing.ForceLandscapeOptionDescription,
                        "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-force-landscape.png",
                        "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-force-landscape-white.png",
                        PrintOption.ForceLandscape, true),
                };
            }
        }

        /// <summary>
        /// Array of all possible options for the Datalog Configuration Palette PrintOption, in the order we want to present them to the user.
        /// The first element in this array has the default setting, followed by its mutually exclusive options.
        /// </summary>
        public static List<PrintOptionDescription> DatalogConfigurationPaletteOptions
        {
            get
            {
                // The default at index 0 shows the configuration palette.
                return new List<PrintOptionDescription>
                {
                    new PrintOptionDescription(Localization.Printing.ShowDatalogConfigurationPaletteOptionName, Localization.Printing.ShowDatalogConfigurationPaletteOptionDescription,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-show-configuration-palette.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-show-configuration-palette-white.png",
                        PrintOption.ShowDatalogConfigurationPalette, true),
                    new PrintOptionDescription(Localization.Printing.HideDatalogConfigurationPaletteOptionName, Localization.Printing.HideDatalogConfigurationPaletteOptionDescription,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-hide-configuration-palette.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-hide-configuration-palette-white.png",
                        PrintOption.ShowDatalogConfigurationPalette, false),
                };
            }
        }

        /// <summary>
        /// Array of all possible options for the DatalogLegend PrintOption, in the order we want to present them to the user.
        /// The first element in this array has the default setting, followed by its mutually exclusive options.
        /// </summary>
        public static List<PrintOptionDescription> DatalogLegendOptions
        {
            get
            {
                // The default at index 0 shows the legend.
                return new List<PrintOptionDescription>
                {
                    new PrintOptionDescription(Localization.Printing.ShowDatalogLegendOptionName, Localization.Printing.ShowDatalogLegendOptionDescription,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-show-legend.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-show-legend-white.png",
                            PrintOption.ShowDatalogLegend, true),
                    new PrintOptionDescription(Localization.Printing.HideDatalogLegendOptionName, Localization.Printing.HideDatalogLegendOptionDescription,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-hide-legend.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-hide-legend-white.png",
                            PrintOption.ShowDatalogLegend, false),
                };
            }
        }

        /// <summary>
        /// Array of all possible options for the Program Entire Program PrintOption, in the order we want to present them to the user.
        /// The first element in this array has the default setting, followed by its mutually exclusive options.
        /// </summary>
        public static List<PrintOptionDescription> DiagramContentOptions
        {
            get
            {
                // The default at index 0 prints the entire diagram, not just the visible area.
                return new List<PrintOptionDescription>
                {
                    new PrintOptionDescription(Localization.Printing.ShowEntireDiagramOptionName, Localization.Printing.ShowEntireDiagramOptionDescription,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-program-entire-view.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-program-entire-view-white.png",
                        PrintOption.ShowEntireDiagram, true),
                    new PrintOptionDescription(Localization.Printing.ShowDiagramVisibleAreaOptionName, Localization.Printing.ShowDiagramVisibleAreaOptionDescription,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-program-visible-area.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-program-visible-area-white.png",
                        PrintOption.ShowEntireDiagram, false),
                };
            }
        }

        /// <summary>
        /// Array of all possible options for the Print Program or Content dialog, in the order we want to present them to the user.
        /// The first element in this array has the default setting, followed by its mutually exclusive options.
        /// </summary>
        public static List<PrintOptionDescription> PrintProgramOrContentOptions
        {
            get
            {
                // Program and Activity are separate PrintOption keys. The constructor sets no
                // default for either.
                return new List<PrintOptionDescription>
                {
                    new PrintOptionDescription(Localization.GeneralEditor.DefaultProgrammingDocumentName, string.Empty,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-program-entire-view.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-program-entire-view-white.png",
                        PrintOption.Program, true),
                    new PrintOptionDescription(Localization.OnePointOneDictionary.PrintingContent, string.Empty,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-activity.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-activity-white.png",
                        PrintOption.Activity, false),
                };
            }
        }

        /// <summary>
        /// Array of all possible options for the Print Datalog or Content dialog, in the order we want to present them to the user.
        /// The first element in this array has the default setting, followed by its mutually exclusive options.
        /// </summary>
        public static List<PrintOptionDescription> PrintDataLogOrContentOptions
        {
            get
            {
                // Datalogger and Activity are separate PrintOption keys. The constructor sets no
                // default for either.
                return new List<PrintOptionDescription>
                {
                    new PrintOptionDescription(Localization.GeneralEditor.TooltipExperiment, string.Empty,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-normal.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-datalogging-normal-white.png",
                        PrintOption.Datalogger, true),
                    new PrintOptionDescription(Localization.OnePointOneDictionary.PrintingContent, string.Empty,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-activity.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-activity-white.png",
                        PrintOption.Activity, false),
                };
            }
        }

        /// <summary>
        /// Array of all possible options for whether to print all pages or just the current page.
        /// The first element in this array has the default setting, followed by its mutually exclusive options.
        /// </summary>
        public static List<PrintOptionDescription> PrintAllPagesOrCurrentOptions
        {
            get
            {
                // Each entry lists the other two options to set false. This keeps AllPages,
                // CurrentPage and SpecificPages mutually exclusive, with AllPages first as the
                // default.
                return new List<PrintOptionDescription>
                {
                    new PrintOptionDescription(Localization.OnePointOneDictionary.PrintingAllPages, string.Empty,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-all.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-all-white.png",
                        PrintOption.AllPages,
                        new List<PrintOption> { PrintOption.CurrentPage, PrintOption.SpecificPages }),
                    new PrintOptionDescription(Localization.OnePointOneDictionary.PrintingCurrentPage, string.Empty,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-current.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-current-white.png",
                        PrintOption.CurrentPage,
                        new List<PrintOption> { PrintOption.AllPages, PrintOption.SpecificPages }),                
                    new PrintOptionDescription(Localization.OnePointOneDictionary.PrintingSpecificPage, string.Empty,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-specific.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-specific-white.png",
                        PrintOption.SpecificPages,
                        new List<PrintOption> { PrintOption.AllPages, PrintOption.CurrentPage }),
                };
            }
        }

        /// <summary>
        /// Array of all possible options for the BuildingInstructionsOn PrintOption, in the order we want to present them to the user.
        /// The first element in this array has the default setting, followed by its mutually exclusive options.
        /// </summary>
        public static List<PrintOptionDescription> PrintBuildingInstructionsOptions
        {
            get
            {
                // The default at index 0 has building instructions on.
                return new List<PrintOptionDescription>
                {
                    new PrintOptionDescription(Localization.OnePointOneDictionary.PrintingBuildingInstructionsOn, string.Empty,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-building-instructions-on.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-building-instructions-on-white.png",
                        PrintOption.BuildingInstructionsOn, true),
                    new PrintOptionDescription(Localization.OnePointOneDictionary.PrintingBuildingInstructionsOff, string.Empty,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-building-instructions-off.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-building-instructions-off-white.png",
                        PrintOption.BuildingInstructionsOn, false),
                };
            }
        }

        /// <summary>
        /// Array of all possible options for the StudentAndTeacher PrintOption, in the order we want to present them to the user.
        /// The first element in this array has the default setting, followed by its mutually exclusive options.
        /// </summary>
        public static List<PrintOptionDescription> PrintStudentAndTeacherOptions
        {
            get
            {
                // Here the default at index 0 is false, so only student slides print unless the
                // second choice is made.
                return new List<PrintOptionDescription>
                {
                    new PrintOptionDescription(Localization.OnePointOneDictionary.PrintingStudentSlides, string.Empty,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-student.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-student-white.png",
                        PrintOption.StudentAndTeacher, false),
                    new PrintOptionDescription(Localization.OnePointOneDictionary.PrintingStudentAndTeacherSlides, string.Empty,
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-student-and-teacher.png",
                            "/NationalInstruments.X3.X3VI.Design;component/View/Printing/Resources/print-student-and-teacher-white.png",
                        PrintOption.StudentAndTeacher, true),
                };
            }
        }

        /// <summary>
        /// ctor
        /// </summary>
        public PrintOptions()
        {
            // Set all options to their defaults

            // PrintOptions backed by PrintOption Enum
            Add(PrintOption.ForceLandscape, ForceLandscapeOptions[0].Enabled);
            // Dictionary.Add throws on a duplicate key, so each PrintOption may be added only once
            // here. Each default is read from index 0 of its list.
            Add(PrintOption.ShowDatalogConfigurationPalette, DatalogConfigurationPaletteOptions[0].Enabled);
            Add(PrintOption.ShowDatalogLegend, DatalogLegendOptions[0].Enabled);
            Add(PrintOption.ShowEntireDiagram, DiagramContentOptions[0].Enabled);
            Add(PrintOption.BuildingInstructionsOn, PrintBuildingInstructionsOptions[0].Enabled);
            Add(PrintOption.StudentAndTeacher, PrintStudentAndTeacherOptions[0].Enabled);

            // Other print options
            Add(PrintOption.AllPages, true);
            // These defaults match the exclusivity of PrintAllPagesOrCurrentOptions: exactly one
            // of the three is true, and it is AllPages.
            Add(PrintOption.CurrentPage, false);
            // Program, Activity and Datalogger get no entry here. Reading one of them through the
            // indexer throws KeyNotFoundException unless it has been added first.
            Add(PrintOption.SpecificPages, false);
        }
    }
}
