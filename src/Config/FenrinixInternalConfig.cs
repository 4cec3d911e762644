namespace ALTETIX.Config
{
    /// <summary>
    /// Shape of config.json. No JsonProperty names are set, so Newtonsoft writes the C# property
    /// names; renaming a property makes existing files read back null for it.
    /// </summary>
    public class FenrinixInternalConfig
    {
        /// <summary>
        /// 语言
        /// </summary>
        public string Lang { get; set; }

        /// <summary>
        /// 网卡配置
        /// </summary>
        public FenrinixInternalNetCardConfig NetCard { get; set; }

        /// <summary>
        /// 登录配置
        /// </summary>
        public FenrinixInternalLoginConfig Login { get; set; }

        /// <summary>
        /// 固件升级文件路径
        /// </summary>
        public string FwPath { get; set; }

        /// <summary>
        /// 是否创建管理员用户
        /// </summary>
        public bool IsAd { get; set; }

        /// <summary>
        /// 软件标题
        /// </summary>
        public string CustomTitle { get; set; }
    }

    public class FenrinixInternalNetCardConfig
    {
        /// <summary>
        /// 选中的网卡名
        /// </summary>
        public string SelectedNetCardName { get; set; }

        public string DeleteTemIp { get; set; }

    }

    /// <summary>
    /// Null when config.json has no Login object. SaveLoginConfigAsync then stores nothing for it.
    /// </summary>
    public class FenrinixInternalLoginConfig
    {

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Pwd { get; set; }

    }
}
