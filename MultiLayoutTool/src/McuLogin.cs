namespace MultiLayoutTool
{
	///////////////////////////////////////////////////////////////////////////////////
    //// <class> McuLogin
    //// 
    //// 	Description:
    ////  
    ////     <p> 
    ////         This interface provides an XML interface for settings the user would
    ////         like to save between sessions. 
    ////     </p>     
	////
	//// <remarks>
	////		Due its limitations use of XmlSerialize class with complex
	////      datatypes are implemented in this class
    //// </remarks>
    public class McuLogin
    {
        /// <summary>
        /// Serialized as an array element list. Deserialization assigns the array read from the
        /// file through the setter.
        /// </summary>
        private MCU[] mcus;
        private bool reconnect;
        private string filepath;
        private bool disconnectedsitesetting;

        public MCU[] Mcus
        {
            get
            {
                return mcus;
            }
            set
            {
                mcus = value;
            }
        }
        /// <summary>
        /// Public read/write properties with a public parameterless constructor are what
        /// XmlSerializer needs to round-trip this class.
        /// </summary>
        public bool Reconnect
        {
            get
            {
                return reconnect;
            }
            set
            {
                reconnect = value;
            }
        }
        public string FilePath
        {
            get
            {
                return filepath;
            }
            set
            {
                filepath = value;
            }
        }
        public bool DisconnectedSiteSetting
        {
            get
            {
                return disconnectedsitesetting;
            }
            set
            {
                disconnectedsitesetting = value;
            }
        }
        /// <summary>
        /// When the file has no FilePath element, the value stays "default" after loading.
        /// </summary>
        public McuLogin() { filepath = "default"; }
    }
}
