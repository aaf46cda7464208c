/*
 * Persists a list of MCU connection entries plus a few options to MCULoginSettings.xml through the
 * UserSettings save and restore path. SaveMcu turns McuInfo items into MCU records, passing each
 * password through DPAPI.Encrypt, and then saves. GetMcus reads the records back, skips incomplete
 * ones and decrypts passwords with the same entropy field. The remaining accessors read and write
 * the shared mcuLogin object, which is the part that gets serialized.
 */
using System.Text;
using System.Collections;

namespace MultiLayoutTool
{
	public class MCULoginSettings : UserSettings
    {
        /// <summary>
        /// Only sizes the placeholder array built by initialize; SaveMcu sizes the array to the
        /// list it receives, so no cap applies there.
        /// </summary>
        private const int maxMCUConnections = 20;

        /// <summary>
        /// Private, so XmlSerializer does not write it; the same field is passed to DPAPI.Encrypt
        /// in SaveMcu and DPAPI.Decrypt in GetMcus.
        /// </summary>
        private string entropy;
        /// <summary>
        /// Receives the description output of each DPAPI.Decrypt call in GetMcus; only the last one
        /// is kept.
        /// </summary>
        private string description;

        private DPAPI dp = new DPAPI();
        /// <summary>
        /// Public field, so XmlSerializer writes it and its MCU entries into the settings file;
        /// every accessor below reads or writes through it.
        /// </summary>
        public McuLogin mcuLogin = new McuLogin();

        public MCULoginSettings()
        {
            // Sets the inherited filename that Save combines with the user data path; the static
            // Restore uses the same literal name.
            filename = "MCULoginSettings.xml";
            initialize();
        }
        private void initialize()
        {
            // Twenty empty entries, which GetMcus skips, so a fresh instance reports no MCUs. When
            // XmlSerializer builds an instance it runs this constructor first, then replaces the
            // array with the one read from the file.
            mcuLogin.Mcus = new MCU[maxMCUConnections];
            for (int i = 0; i < maxMCUConnections; i++)
            {
                mcuLogin.Mcus[i] = new MCU();
                mcuLogin.Mcus[i].MCUType = null;
                mcuLogin.Mcus[i].MCUIp = null;
                mcuLogin.Mcus[i].MCUUsername = null;
                mcuLogin.Mcus[i].MCUPassword = null;
            }
        }

        protected override System.Xml.Serialization.XmlSerializer getSerializer()
        {
            // Save calls this virtual method, so the file is written with the MCULoginSettings
            // layout rather than the base one.
            return new System.Xml.Serialization.XmlSerializer(typeof(MCULoginSettings));
        }
        public static new UserSettings Restore()
        {
            // Hides the base Restore; when the file does not exist the result is null, which the
            // cast passes through.
            return (MCULoginSettings) UserSettings.Restore(new System.Xml.Serialization.XmlSerializer(typeof(MCULoginSettings)), "MCULoginSettings.xml");
        }
        
        public byte[] StrToByteArray(string str)
        {
            // ASCII encoding turns any character above 127 into a question mark, so such text does
            // not survive a round trip.
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }
        public string ByteArrayToStr(byte[] barr)
        {
            // Null maps to an empty string instead of throwing.
            if (barr == null)
            {
                return "";
            }
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetString(barr, 0, barr.Length);
        }
        public bool SaveMcu(ArrayList mcuList, bool reconnect)
        {
            // Replaces the whole array, so earlier entries not in mcuList are dropped; every item
            // must be a McuInfo or the cast throws InvalidCastException.
            mcuLogin.Mcus = new MCU[mcuList.Count];
            for (int i = 0; i < mcuList.Count; i++)
            {
                mcuLogin.Mcus[i] = new MCU();
                McuInfo m = (McuInfo)mcuList[i];
                mcuLogin.Mcus[i].MCUType = m.mcuName;
                mcuLogin.Mcus[i].MCUIp = m.mcuIP;
                mcuLogin.Mcus[i].MCUUsername = m.mcuUser;
                // Only the DPAPI.Encrypt result is stored in the file, not the plain password.
                mcuLogin.Mcus[i].MCUPassword = DPAPI.Encrypt(DPAPI.KeyType.UserKey, m.mcuPW, entropy, "My Data");
                mcuLogin.Mcus[i].MCUAuto = m.mcuAuto;
            }
            mcuLogin.Reconnect = reconnect;
            // Returns Save's result; a failure while writing surfaces as an exception rather than
            // false.
            return this.Save();
        }

        public ArrayList GetMcus() 
        {
            ArrayList rValueList = new ArrayList();
            for (int i = 0; i < mcuLogin.Mcus.Length; i++)
            {
                // MCUAuto is not checked; an entry missing any of the four strings is left out,
                // e.g. of 20 slots with two complete, the returned list has two items.
                if (mcuLogin.Mcus[i] != null && mcuLogin.Mcus[i].MCUType != null
                    && mcuLogin.Mcus[i].MCUIp != null && mcuLogin.Mcus[i].MCUUsername != null
                    && mcuLogin.Mcus[i].MCUPassword != null)
                {
                    string pw = DPAPI.Decrypt(mcuLogin.Mcus[i].MCUPassword, entropy, out description);
                    rValueList.Add(new McuInfo(mcuLogin.Mcus[i].MCUType, mcuLogin.Mcus[i].MCUIp, mcuLogin.Mcus[i].MCUUsername, pw, mcuLogin.Mcus[i].MCUAuto));
                }
            }
            return rValueList;
        }
        
        public bool IsReconnect()
        {
            return mcuLogin.Reconnect;
        }

        public string GetTemplateFilePath()
        {
            return mcuLogin.FilePath;
        }

        public void SetTemplateFilePath(string path)
        {
            mcuLogin.FilePath = path;
        }

        public bool GetDisconnectedSiteSetting()
        {
            return mcuLogin.DisconnectedSiteSetting;
        }

        public void SetDisconnectedSiteSetting(bool includeDisconnectedSites)
        {
            mcuLogin.DisconnectedSiteSetting = includeDisconnectedSites;
        }
    }
}
