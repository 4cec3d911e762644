/*
 * Builds a static table of UI strings, each pairing a lookup key with Chinese and English text.
 * langInit fills the table from code and then writes it to language/lang.txt, one
 * key|Chinese|English line per entry. AllLangFun looks up a key and returns the Chinese or English
 * text depending on frmMain.zhFlag. The table is built in code and is not read back from the file.
 */
using System.Collections.Generic;

namespace ALTETIX.Language
{
    public class LanguageManager
    {
        /// <summary>
        /// Static, so every LanguageManager instance and every AllLangFun call shares one table.
        /// </summary>
        public static List<languageMap> languageMaps = new List<languageMap>();

        System.IO.FileStream Fs;

        /// <summary>
        /// The entries must be added before the file is written, or lang.txt would be empty. Each
        /// call appends the full set again. Lookups still work after a second call because Find
        /// returns the first match.
        /// </summary>
        public void langInit()
        {
            AddDefaultLang();
            LangFlieCreate();
        }

        /// <summary>
        /// 添加默认语言
        /// </summary>
        private void AddDefaultLang()
        {
            // One key, keyEn and keyZh set of variables is reused for every entry, so each group
            // must assign all three before its Add.
            string key = "lang_tostripMenu";
            string keyEn = "Device";
            string keyZh = "设备";
            // The constructor takes the Chinese text before the English text, which is the reverse
            // of the order the variables are assigned in.
            languageMaps.Add(new languageMap(key, keyZh, keyEn));
            key = "lang_userpwd";
            keyEn = "User config";
            keyZh = "用户名和密码设置";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));
            key = "lang_tolStripMClsIP";
            keyEn = "Clear temporary IP";
            keyZh = "清除临时IP";

            languageMaps.Add(new languageMap(key, keyZh, keyEn));
            key = "lang_toStripMChoicNet";
            keyEn = "Select network card";
            keyZh = "选择网卡";

            languageMaps.Add(new languageMap(key, keyZh, keyEn));
            key = "lang_toStripMExit";
            keyEn = "Exit";
            keyZh = "退出";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            // The two texts are swapped on purpose. In Chinese mode this item reads "English", and
            // in English mode it reads "中文", so it always names the other language.
            key = "lang_ToolStripMenuItem";
            keyEn = "中文";
            keyZh = "English";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_zh";
            keyEn = "Chinese";
            keyZh = "中文";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_en";
            keyEn = "English";
            keyZh = "英文";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            // Column headers for the device list. Each header has its own key, even where its text
            // matches another entry's.
            key = "lang_dgv_devicesip";
            keyEn = "DeviceIP";
            keyZh = "设备IP";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));
            key = "lang_dgv_devicesname";
            keyEn = "DeviceName";
            keyZh = "设备名称";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));
            key = "lang_dgv_devicesmac";
            keyEn = "MAC";
            keyZh = "MAC地址";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));
            key = "lang_dgv_devicesversion";
            keyEn = "Ver";
            keyZh = "版本";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));
            key = "lang_dgv_webpage";
            keyEn = "Web";
            keyZh = "网页";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_btn_search";
            keyEn = "Search";
            keyZh = "搜索";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            // Message-box texts. They are stored verbatim, including their full-width punctuation.
            key = "lang_msg_clearIp";
            keyEn = "All temporary IPs are cleared!";
            keyZh = "临时IP全部清除！";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));
            key = "lang_msg_selectNetcardPos";
            keyEn = "Please select a network card in the Device Menu";
            keyZh = "请在设备菜单中选择网卡";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));
            key = "lang_msg_addTempIP";
            keyEn = "You need to add temporary IP across network segments, otherwise the built-in webpage of the device cannot be opened!";
            keyZh = "需要添加跨网段的临时IP，否则设备内置网页无法打开！";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));


            // These keys mix Chinese characters into the name, and lookups compare strings
            // exactly, so a caller must pass the identical characters.
            key = "lang_重启ToolStripMenuItem";
            keyEn = "Reboot";
            keyZh = "重启";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_外置网页配置ToolStripMenuItem";
            keyEn = "External web config";
            keyZh = "外置网页配置";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_恢复出厂ToolStripMenuItem";
            keyEn = "Restore Factory";
            keyZh = "恢复出厂";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_升级ToolStripMenuItem";
            keyEn = "Upgrade";
            keyZh = "升级";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            // Texts for the basic IP settings group. The suffixes 0 and 1 on the two IP-type keys
            // keep them separate entries.
            key = "lang_grpBasicSet";
            keyEn = "Basic Set";
            keyZh = "基础设置";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_lblIPType";
            keyEn = "IP Type:";
            keyZh = "IP地址类型:";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_cmbIpType0";
            keyEn = "static IP";
            keyZh = "静态IP";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_cmbIpType1";
            keyEn = "DHCP/Auto IP";
            keyZh = "DHCP/动态IP";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_lblStaticIP";
            keyEn = "ModuleStaticIP:";
            keyZh = "模块静态IP";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_lblMask";
            keyEn = "SubnetMask:";
            keyZh = "子网掩码";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_lblGateWay";
            keyEn = "Gateway:";
            keyZh = "网关";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_btnSet";
            keyEn = "Save";
            keyZh = "设置";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_Hint_CheckErr| ";
            keyEn = " Check Error:";
            keyZh = " 校验错误：。";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            // Validation and error hints. Three of them (gateway, mask and static IP) have a null
            // variant and a format variant under different keys.
            key = "lang_Hint_PswdErr";
            keyEn = "FenrinixName or Password Error!Change the username and password again?";
            keyZh = "用户名密码错误！重新修改用户名和密码？";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_Hint_OtherErr";
            keyEn = "Other Error.";
            keyZh = "其他错误。";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_Hint_Reboot";
            keyEn = "Newly added temporary IP, the device needs to be restarted.";
            keyZh = "新添加临时IP，设备需要进行重启.";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_Hint_GateWay";
            keyEn = "Gateway IP does not match format！";
            keyZh = "网关IP不符合格式";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_Hint_SubnetMask";
            keyEn = "Subnet Mask IP does not match format！";
            keyZh = "子网掩码IP不符合格式";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_Hint_StaticIP";
            keyEn = "Static IP does not match format！";
            keyZh = "静态IP不符合格式";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_Hint_Null_GateWay";
            keyEn = "Gateway IP can't be null!";
            keyZh = "网关IP不能为空！";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_Hint_Null_SubnetMask";
            keyEn = "Subnet Mask IP can't be null!";
            keyZh = "子网掩码IP不能为空！";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_Hint_Null_StaticIP";
            keyEn = "Static IP can't be null!";
            keyZh = "静态IP不能为空！";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));
            key = "lang_Hint_LocalIPMiss";
            keyEn = "Native IP queries are not available, please re-search the device";
            keyZh = "正在使用的本机IP查询不到，请重新搜索设备！";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            // Texts for the login dialog. The Exit and Cancel buttons on the different forms use
            // their own keys, even where the text repeats.
            key = "lang_frmLogin";
            keyEn = "Please enter username and password";
            keyZh = "请输入用户名和密码";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_label1";
            keyEn = "UserName:";
            keyZh = "用户名:";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_label2";
            keyEn = "PWD:";
            keyZh = "密码:";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_btnLogin";
            keyEn = "OK";
            keyZh = "确定";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_btnCancle";
            keyEn = "Cancle";
            keyZh = "取消";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            // Firmware-upgrade form and its progress messages. lang_btnFwUp and
            // lang_升级ToolStripMenuItem hold the same text but are looked up separately.
            key = "lang_FwUpForm";
            keyEn = "FwUP";
            keyZh = "固件升级";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_gpGoalChoice";
            keyEn = "Target selection";
            keyZh = "目标选择";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_lblDesIPAddr";
            keyEn = "Des IP addr:";
            keyZh = "目标IP地址:";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));


            key = "lang_lblDesMACAddr";
            keyEn = "Des MAC addr:";
            keyZh = "目标MAC地址:";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_lblLocalIPAddr";
            keyEn = "Local IP addr:";
            keyZh = "本地IP地址:";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_grpFwChoice";
            keyEn = "Firmware selection";
            keyZh = "固件选择";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_btnFwUp";
            keyEn = "Upgrade";
            keyZh = "升级";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_btnExit";
            keyEn = "Exit";
            keyZh = "退出";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_msg_nullIPorMAC";
            keyEn = "The IP or Mac value of the fwUp is empty!";
            keyZh = "固件升级的IP或Mac值为空!";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_msg_selectBin";
            keyEn = "Please select the fwUp bin file address!";
            keyZh = "请选择固件升级bin文件地址!";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_msg_IPnoNET";
            keyEn = "The target IP address and the local IP address are not on the same network segment, please choose again!";
            keyZh = "目标IP地址和本地IP地址不是同网段，请重新选择!";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_msg_searchUpDe";
            keyEn = "Search for upgradeable devices ...";
            keyZh = "搜索可升级设备...";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_msg_UpFail";
            keyEn = "FwUp failed!";
            keyZh = "固件升级失败!";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_msg_UpEnd";
            keyEn = "The fwUpis complete!";
            keyZh = "固件升级完成！";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_msg_Uping";
            keyEn = "FwUp ...";
            keyZh = "固件升级中...";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));


            key = "lang_msg_SendUpRequest";
            keyEn = "Device has been searched, send upgrade request ...";
            keyZh = "已搜索到设备，发送升级请求...";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_msg_UpSuccess";
            keyEn = "The fwUp is successful!";
            keyZh = "固件升级成功!";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));


            key = "lang_msg_UpTimeout";
            keyEn = "FwUp timed out!";
            keyZh = "固件升级超时!";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_msg_UpFileNotExist";
            keyEn = "FwUp path file does not exist!";
            keyZh = "固件升级路径文件不存在！";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            // Net-card selection dialog, followed by the upgrade warning and the texts for the
            // web-page waiting dialog.
            key = "lang_frmNetCard";
            keyEn = "Please select the currently used network card";
            keyZh = "请选择当前正在使用的网卡";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_lblNetCardSelect";
            keyEn = "Select NetCard:";
            keyZh = "选择网卡:";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_Upgrade_Hint";
            keyEn = "Notes: Please disable firewall and antivirus software\rbefore upgrade firmware!";
            keyZh = "注意：请确保已关闭防火墙和杀毒软件，再进行升级！";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_webWaitingCaption";
            keyEn = "Please wait...";
            keyZh = "请等待...";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_webWaitingOpening";
            keyEn = "Webpage is opening ...";
            keyZh = "网页正在打开...";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_webWaitingExcuting";
            keyEn = "Execution progress";
            keyZh = "执行进度";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            // Remaining general prompts. This is the last group added, so it is the last block
            // written to lang.txt.
            key = "lang_PortOccupied";
            keyEn = "Address Already In Use";
            keyZh = "地址已经被使用！";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_MsgInfo";
            keyEn = "Prompt";
            keyZh = "提示";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_MsgNoSu";
            keyEn = "The system does not support prompt box";
            keyZh = "系统不支持prompt形式的提示框";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_Refreshing";
            keyEn = "Flashing firmware...";
            keyZh = "正在刷写固件。。。";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_Refreshed";
            keyEn = "Firmware flashing completed";
            keyZh = "固件刷写完成";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));

            key = "lang_WebPageErr";
            keyEn = "Unable to access this website";
            keyZh = "无法访问此网站";
            languageMaps.Add(new languageMap(key, keyZh, keyEn));
        }

        /// <summary>
        /// 生成多语言文件
        /// </summary>
        private void LangFlieCreate()
        {
            // The path is relative, so the directory is created under the process's current
            // directory.
            string directoryName = "./language";
            if (!System.IO.Directory.Exists(directoryName))
            {
                System.IO.Directory.CreateDirectory(directoryName);
            }

            string path = directoryName + "/" + "lang.txt";

            //定义存储方法
            Fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite, 100, System.IO.FileOptions.Asynchronous);
            // Encoding.Default writes the Chinese text in the system's default encoding, so a
            // reader of lang.txt must use the same encoding to decode it.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(Fs, System.Text.Encoding.Default);

            // Each line holds the key, the Chinese text and the English text joined by "|".
            // FileMode.Create has already truncated any earlier file, so it is replaced on every
            // call.
            for (int i = 0; i < languageMaps.Count; i++)
            {
                sw.WriteLine(languageMaps[i].LanguageName + "|" + languageMaps[i].ZhName + "|" + languageMaps[i].EnName);
            }
            // Flushing and closing the writer pushes the buffered text into Fs before the stream
            // itself is closed.
            sw.Flush();
            sw.Close();
            Fs.Close();
        }

        /// <summary>
        /// Returns the text for key str in the current language, or an empty string if no entry
        /// matches. For example, "lang_btn_search" gives "Search" when zhFlag is false and "搜索"
        /// when it is true.
        /// </summary>
        public string AllLangFun(string str)
        {
            string strRet = "";
            languageMap languageMap = LanguageManager.languageMaps.Find(tx => tx.LanguageName == str);
            if (languageMap != null)
            {
                // The language is read from frmMain.zhFlag at each call, so a change of that flag
                // applies to the next lookup without rebuilding the table.
                if (frmMain.zhFlag == false)
                {
                    strRet = languageMap.EnName;
                }
                else
                {
                    strRet = languageMap.ZhName;
                }
            }
            return strRet;
        }
    }

    /// <summary>
    /// One row of the string table. LanguageName is the key that AllLangFun matches exactly.
    /// </summary>
    public class languageMap
    {
        public languageMap(string languageName, string zhName, string enName)
        {
            LanguageName = languageName;
            ZhName = zhName;
            EnName = enName;
        }

        public string LanguageName { set; get; }

        public string ZhName { set; get; }

        public string EnName { set; get; }
    }
}
