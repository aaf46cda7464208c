namespace MultiLayoutTool
{
	///////////////////////////////////////////////////////////////////////////////////
    //// <class> MCU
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
    public class MCU
    {
        private string mcuType;
        private string mcuIP;
        private string mcuUsername;
        /// <summary>
        /// Holds the DPAPI ciphertext written by SaveMcu, never the plain password once saved.
        /// </summary>
        private string mcuPW;
        private bool mcuAuto;

        /// <summary>
        /// A public parameterless constructor is required by XmlSerializer to create each array
        /// element.
        /// </summary>
        public MCU() { }
        /// <summary>
        /// Holds the bridge type name. Null marks an unused slot that GetMcus skips.
        /// </summary>
        public string MCUType
        {
            get
            {
                return mcuType;
            }
            set
            {
                mcuType = value;
            }
        }
        public string MCUIp
        {
            get
            {
                return mcuIP;
            }
            set
            {
                mcuIP = value;
            }
        }
        public string MCUUsername
        {
            get
            {
                return mcuUsername;
            }
            set
            {
                mcuUsername = value;
            }
        }
        public string MCUPassword
        {
            get
            {
                return mcuPW;
            }
            set
            {
                mcuPW = value;
            }
        }
        /// <summary>
        /// A missing element deserializes as false. Unlike the string fields, this value does not
        /// affect whether an entry is loaded.
        /// </summary>
        public bool MCUAuto
        {
            get
            {
                return mcuAuto;
            }
            set
            {
                mcuAuto = value;
            }
        }
    }
}
