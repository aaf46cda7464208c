/*
 * Base for XML-persisted settings: Save serializes the current object with the serializer from the
 * virtual getSerializer into a file under the user data path, and the static Restore reads such a
 * file back. Subclasses set filename and override getSerializer and Restore so both directions use
 * the subclass type. Both path helpers remove the version folder that the Application path
 * properties create and return its parent.
 */
using System;
using System.Windows.Forms;
namespace MultiLayoutTool
{
    ///////////////////////////////////////////////////////////////////////////////////
    //// <class> UserSettings
    //// 
    //// 	Description:
    ////     <p> 
    ////         This interface provides an XML interface for settings the user would
    ////         like to save between sessions. 
    ////     </p>     
	
    public class UserSettings
    {
        /// <summary>
        /// Protected, so XmlSerializer does not write it; subclasses overwrite it in their
        /// constructors.
        /// </summary>
        protected string filename = "usersettings.xml";

        public UserSettings() { }

		public static string getUserDataPath()
		{
			// Reading this property creates the version folder; Directory.Delete removes it only
			// when empty and throws IOException otherwise.
			string versionFolder = System.Windows.Forms.Application.UserAppDataPath;
            System.IO.Directory.Delete(versionFolder);
            // Cuts the last path segment, e.g. A\B\C becomes A\B.
            return versionFolder.Substring(0, versionFolder.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
		}
		
		public static string getAllUsersDataPath()
		{
			string versionFolder = System.Windows.Forms.Application.CommonAppDataPath;
            System.IO.Directory.Delete(versionFolder);
            return versionFolder.Substring(0, versionFolder.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
		}

        protected virtual System.Xml.Serialization.XmlSerializer getSerializer()
        {
            return new System.Xml.Serialization.XmlSerializer(typeof(UserSettings));
        }

        public bool Save()
        {
            bool rValue = false;

            // A backslash joins folder and file name, so the path follows Windows separators.
            string filepath = UserSettings.getUserDataPath() + "\\" + this.filename;
            System.Xml.Serialization.XmlSerializer ser = getSerializer();
            // FileMode.Create overwrites any existing file; if Serialize throws, the file can be
            // left partial and the exception propagates after Close.
            System.IO.FileStream fs = new System.IO.FileStream(filepath, System.IO.FileMode.Create);
            try
            {
                ser.Serialize(fs, this);
                rValue = true;
            }
            finally
            {
                fs.Close();
            }
            // True only when Serialize completes; a failure throws rather than returning false.
            return rValue;
        }

        protected static UserSettings Restore(System.Xml.Serialization.XmlSerializer ser, string fname)
        {
            UserSettings rValue = null;

            string filepath = getUserDataPath() + "\\" + fname;
            // A missing file yields null rather than an exception, so callers must handle null.
            if (System.IO.File.Exists(filepath))
            {
                System.IO.FileStream fs = new System.IO.FileStream(filepath, System.IO.FileMode.Open);
                try
                {
                    rValue = (UserSettings)ser.Deserialize(fs);
                }
                finally
                {
                    fs.Close();
                }
            }

            return rValue;
        }

        public static UserSettings Restore()
        {
            return Restore(new System.Xml.Serialization.XmlSerializer(typeof(UserSettings)),  "usersettings.xml");
        }
    }
}
