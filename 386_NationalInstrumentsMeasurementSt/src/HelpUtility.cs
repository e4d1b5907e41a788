using System.Windows.Forms;

namespace NationalInstruments.MeasurementStudio
{
    /// <summary>
    /// This class consists of the help utility methods used by Measurement Studio help system.
    /// </summary>
    public class HelpUtility
    {
        /// <summary>
        /// The MeasurementStudio.chm file name.
        /// </summary>
        public const string MeasurementStudioHelpFileName = "MeasurementStudio.chm";

        /// <summary>
        /// The MStudioIntegration.chm file name.
        /// </summary>
        public const string MStudioIntegrationHelpFileName = "MStudioIntegration.chm";

        /// <summary>
        /// This method launches the html help file in MeasurementStudio.chm using the a help keyword.
        /// </summary>
        public static void LaunchMeasurementStudioHelpTopicUsingKeyword(string helpKeyword)
        { 
            LaunchHtmlHelpTopicUsingKeyword(MeasurementStudioHelpFileName, helpKeyword);
        }

        /// <summary>
        /// This method launches the html help file in MStudioIntegration.chm using the a help keyword.
        /// </summary>
        public static void LaunchMStudioIntegrationHelpTopicUsingKeyword(string helpKeyword)
        { 
            LaunchHtmlHelpTopicUsingKeyword(MStudioIntegrationHelpFileName, helpKeyword);
        }

        /// <summary>
        /// This method launches the html help file using the help file and a help keyword characterizing the file.
        /// </summary>
        public static void LaunchHtmlHelpTopicUsingKeyword(string helpFileName, string helpKeyword)
        {
            // Check the parameters, make sure the help file and help keyword
            // were passed.
            ParameterCheck.ValidateNotEmpty(helpFileName, "helpFileName");
            ParameterCheck.ValidateNotEmpty(helpKeyword, "helpKeyword");

            // Make an instance of the Control class to pass to the Help class
            // ShowHelp method
            using (Control control = new Control())
            { 
                // Show MStudio help file given a help keyword
                Help.ShowHelp(control,
                              helpFileName,
                              HelpNavigator.Topic,
                              helpKeyword);
            }
        }
    }
}
