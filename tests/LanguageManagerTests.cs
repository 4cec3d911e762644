/*
 * Checks that one LanguageManager answers in Chinese or English according to the static
 * frmMain.zhFlag at each call, and with an empty string for an unknown key. The flag is restored
 * in finally because every test shares it.
 */
using ALTETIX.Language;
using Xunit;

namespace ALTETIX.Tests
{
    public class LanguageManagerTests
    {
        [Fact]
        public void AllLangFunFollowsZhFlag()
        {
            using (new TempWorkingDirectory())
            {
                var languageManager = new LanguageManager();
                languageManager.langInit();
                bool zhFlag = frmMain.zhFlag;
                try
                {
                    frmMain.zhFlag = true;
                    Assert.Equal("搜索", languageManager.AllLangFun("lang_btn_search"));
                    frmMain.zhFlag = false;
                    Assert.Equal("Search", languageManager.AllLangFun("lang_btn_search"));
                    Assert.Equal("", languageManager.AllLangFun("lang_no_such_key"));
                }
                finally
                {
                    frmMain.zhFlag = zhFlag;
                }
            }
        }
    }
}
