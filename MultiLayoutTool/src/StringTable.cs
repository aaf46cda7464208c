/*
 * Holds the program's user-facing text as constants: window and message box titles, prompts and
 * checks for MCU login details, template file names and prompts, and error messages. Being const,
 * each value is fixed and shared by every class that names it.
 */
namespace MultiLayoutTool
{
    class StringTable
    {
        public const string mainFormTitle = "Dratavia Multipoint Layout Application";
        public const string aboutTxt = "About Dratavia Multipoint Layout Application";
        /// <summary>
        /// Program's single-instance warning uses its own title field, not this one, so changing
        /// this text does not change that box.
        /// </summary>
        public const string msgboxTitle = "Multipoint Layout Application";
        public const string msgboxErrTitle = "Multipoint Layout Applicaton Error";
        public const string msgboxWarningTitle = "Warning";

        // MCU Connection Messages
        public const string mcuInfoRequired = "You must enter login information to connect to MCU!";
        public const string mcuNameRequired = "Please enter a name for this MCU";
        public const string ipAddrRequired = "IP address is required";
        public const string usernameRequired = "Username is required";
        public const string passwordRequired = "Password is required";
        public const string ipAddrInvalid = "Invalid IP address.";
        public const string usernameInvalid = "User name contains invalid characters";
        public const string userTemplate = "User Template";
        public const string genericTemplate = "Generic Template";
        public const string mcuConnectionFailed = "Connection Failed";
        public const string autoLayoutAllowed= "Automatic layout allowed";

        // Template
        public const string filename = "templates.xml";
        public const string genericTemplateFilename = "generictemplate.xml";
        public const string enterName = "Enter template name here";
        public const string TemplateExists= "The template name already exists.";

        public const string hintTxt = "Be sure to enter all site names and types before clicking any of the Config buttons";
        public const string CtsMaui3screenType = "3 screen";

        // error messages

        public const string errSitesNotConfigured = "One or more sites have not been configured.";
        /// <summary>
        /// These four messages end with a space, so any detail written straight after them stays
        /// separated from the message.
        /// </summary>
        public const string errSaveTemplateFailed = "Save template failed! ";
        public const string errAddTemplateFailed = "Add template failed! ";
        public const string errUpdateTemplateFailed = "Update template failed! ";
        public const string errDeleteTemplateFailed = "Unable to delete template ";
        public const string errTemplateNameHasBeenChanged = "Template name has been changed by other user!";
        public const string errTemplateNotFound = "Cannot find template.";
        /// <summary>
        /// The joined text has two lines, each ending in a line break, including the last.
        /// </summary>
        public const string errTemplateFileMissing =
                "The template file is missing.  MLA will try to create a new one.\n" +
                "Please check the location of your template file.\n";
    }
}
