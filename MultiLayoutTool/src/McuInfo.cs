namespace MultiLayoutTool
{
    /// <summary>
    /// A bridge as the user entered it; MCULoginSettings saves and restores a list of them.
    /// </summary>
    class McuInfo
    {
        public string mcuName;
        public string mcuIP;
        public string mcuUser;
        public string mcuPW;
        public bool mcuAuto;

        public McuInfo(string name, string ip, string user, string pw, bool auto)
        {
            mcuName = name;
            mcuIP = ip;
            mcuUser = user;
            mcuPW = pw;
            mcuAuto = auto;
        }
    }
}
