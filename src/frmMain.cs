/*
 * Shows the main window, whose menu texts come from the language table. The constructor blocks on
 * the saved configuration to get the starting language and an optional title. The language item
 * flips the static zhFlag, relabels the menus and saves the choice. Load records the layout that
 * each Resize scales from.
 */
using ALTETIX.Commn;
using ALTETIX.Config;
using ALTETIX.Language;
using System;
using System.Windows.Forms;

namespace ALTETIX
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// true 中文，false 英文
        /// </summary>
        public static bool zhFlag = true;

        private ConfigHelper configHelper;
        private LanguageManager languageManager = new LanguageManager();
        private AutoSizeFormClass asc = new AutoSizeFormClass();

        public frmMain()
        {
            InitializeComponent();

            configHelper = new ConfigHelper();
            FenrinixInternalConfig config = configHelper.GetConfigCoreAsync().Result;
            // Only the exact string "false" selects English; a missing or any other value keeps
            // Chinese.
            zhFlag = config.Lang != "false";
            if (!string.IsNullOrEmpty(config.CustomTitle))
                Text = config.CustomTitle;

            languageManager.langInit();
            SetLangText();
        }

        /// <summary>
        /// 按当前语言设置菜单文字
        /// </summary>
        private void SetLangText()
        {
            foreach (ToolStripMenuItem item in menuStrip1.Items)
            {
                // Keys are "lang_" plus the item Name, for example lang_toStripMExit; only the top
                // level and its direct drop-down items are walked.
                item.Text = languageManager.AllLangFun("lang_" + item.Name);
                foreach (ToolStripItem subItem in item.DropDownItems)
                    subItem.Text = languageManager.AllLangFun("lang_" + subItem.Name);
            }
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            asc.controllInitializeSize(this);
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            // Resize is raised by the designer's layout before Load has recorded the sizes.
            if (asc.oldCtrl != null)
                asc.controlAutoSize(this);
        }

        private void toStripMExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is flipped before SetLangText because the lookups read this static flag;
            // the choice is saved as the same "true" or "false" string that the constructor reads.
            zhFlag = !zhFlag;
            SetLangText();
            await configHelper.SaveLangConfigAsync(zhFlag ? "true" : "false");
        }
    }
}
