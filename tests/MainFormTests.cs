/*
 * Builds frmMain in an empty temporary folder and checks the files it leaves, the menu texts and
 * the two menu actions. Show is called first so that Load runs before any check.
 */
using ALTETIX.Config;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ALTETIX.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Items are found by their Name, the same name that, with "lang_" before it, keys their
        /// text.
        /// </summary>
        private static string MenuText(frmMain form, string name)
        {
            return form.MainMenuStrip.Items[name].Text;
        }

        [Fact]
        public void StartWritesDefaultFilesAndShowsChinese()
        {
            using (new TempWorkingDirectory())
            using (var form = new frmMain())
            {
                form.Show();

                FenrinixInternalConfig config = new ConfigHelper().GetConfigCoreAsync().Result;
                // In an empty folder the defaults are Lang "true", user admin, an empty net card
                // name and broadcast 1901/1901/FF010102. Lines in lang.txt have the form
                // key|Chinese|English.
                Assert.Equal("true", config.Lang);
                Assert.Equal("admin", config.Login.UserName);
                Assert.Equal("", config.NetCard.SelectedNetCardName);
                BroadcastConfig broadcast = new ConfigHelper().GetBroadcastConfigCoreAsync().Result;
                Assert.Equal(1901, broadcast.Port);
                Assert.Equal(1901, broadcast.LocalPort);
                Assert.Equal("FF010102", broadcast.Keyword);
                Assert.Contains("lang_toStripMExit|退出|Exit", File.ReadAllLines("language/lang.txt"));

                Assert.Equal("ALTETIX", form.Text);
                Assert.Equal("设备", MenuText(form, "tostripMenu"));
                // With Chinese showing, the language item names the other language, English.
                Assert.Equal("English", MenuText(form, "ToolStripMenuItem"));
            }
        }

        [Fact]
        public void StartWithLangFalseShowsEnglishAndCustomTitle()
        {
            using (new TempWorkingDirectory())
            {
                Directory.CreateDirectory("config");
                // Lang "false" gives English, and a non-empty CustomTitle replaces the default
                // ALTETIX title.
                File.WriteAllText("config/config.json", "{\"Lang\":\"false\",\"CustomTitle\":\"Lab tool\"}");
                using (var form = new frmMain())
                {
                    form.Show();

                    Assert.Equal("Lab tool", form.Text);
                    Assert.Equal("Device", MenuText(form, "tostripMenu"));
                    Assert.Equal("中文", MenuText(form, "ToolStripMenuItem"));
                }
            }
        }

        [Fact]
        public void LanguageSwitchShowsEnglishAndSavesLang()
        {
            using (new TempWorkingDirectory())
            using (var form = new frmMain())
            {
                form.Show();

                ((ToolStripMenuItem)form.MainMenuStrip.Items["ToolStripMenuItem"]).PerformClick();

                // One click flips to English, relabels the drop-down item too and saves Lang as
                // "false".
                Assert.Equal("Device", MenuText(form, "tostripMenu"));
                Assert.Equal("中文", MenuText(form, "ToolStripMenuItem"));
                Assert.Equal("Exit", ((ToolStripMenuItem)form.MainMenuStrip.Items["tostripMenu"]).DropDownItems["toStripMExit"].Text);
                Assert.Equal("false", new ConfigHelper().GetConfigCoreAsync().Result.Lang);
            }
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            using (new TempWorkingDirectory())
            using (var form = new frmMain())
            {
                form.Show();

                ((ToolStripMenuItem)form.MainMenuStrip.Items["tostripMenu"]).DropDownItems["toStripMExit"].PerformClick();

                // Close on a form shown without ShowDialog disposes it, so IsDisposed proves that
                // Exit closed the window.
                Assert.True(form.IsDisposed);
            }
        }
    }
}
