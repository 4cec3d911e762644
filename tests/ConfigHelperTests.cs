/*
 * Checks that ConfigHelper's save methods write under config/ in the working directory and that
 * its getters read the values back. The first test starts with no files. The second starts with a
 * config.json holding only Lang and a broadcast.json holding only port.
 */
using ALTETIX.Config;
using System.IO;
using Xunit;

namespace ALTETIX.Tests
{
    public class ConfigHelperTests
    {
        [Fact]
        public void SavesAreWrittenAndReadBack()
        {
            using (new TempWorkingDirectory())
            {
                var helper = new ConfigHelper();

                helper.SaveFwPathConfigAsync("fw/app.bin").Wait();
                helper.SaveNetCardConfigAsync("eth1", "192.0.2.10").Wait();
                helper.SaveLoginConfigAsync("operator", "secret").Wait();
                helper.SaveBroadcastConfigConfigAsync(3000, 3001, "AB0102").Wait();

                FenrinixInternalConfig config = helper.GetConfigCoreAsync().Result;
                Assert.Equal("fw/app.bin", config.FwPath);
                Assert.Equal("eth1", config.NetCard.SelectedNetCardName);
                Assert.Equal("192.0.2.10", config.NetCard.DeleteTemIp);
                Assert.Equal("operator", config.Login.UserName);
                Assert.Equal("secret", config.Login.Pwd);
                // No save set Lang, yet it reads back "true" after saving into an empty folder.
                Assert.Equal("true", config.Lang);
                BroadcastConfig broadcast = helper.GetBroadcastConfigCoreAsync().Result;
                Assert.Equal(3000, broadcast.Port);
                Assert.Equal(3001, broadcast.LocalPort);
                Assert.Equal("AB0102", broadcast.Keyword);
                // A fresh instance sees the same value, so the data comes from disk and not from
                // the first instance.
                Assert.Equal("eth1", new ConfigHelper().GetConfigCoreAsync().Result.NetCard.SelectedNetCardName);
            }
        }

        [Fact]
        public void ExistingFilesAreKeptAndAbsentPartsStayAbsent()
        {
            using (new TempWorkingDirectory())
            {
                Directory.CreateDirectory("config");
                File.WriteAllText("config/config.json", "{\"Lang\":\"false\"}");
                File.WriteAllText("config/broadcast.json", "{\"port\":5000}");
                var helper = new ConfigHelper();

                helper.SaveNetCardConfigAsync("eth1", "192.0.2.10").Wait();
                helper.SaveLoginConfigAsync("operator", "secret").Wait();
                helper.SaveBroadcastConfigConfigAsync(6000, 6001, "AB0102").Wait();

                FenrinixInternalConfig config = helper.GetConfigCoreAsync().Result;
                Assert.Equal("false", config.Lang);
                // Saves into an existing file leave missing NetCard and Login sections absent, yet
                // the file is rewritten, since an IsAd key appears.
                Assert.Null(config.NetCard);
                Assert.Null(config.Login);
                Assert.Contains("\"IsAd\"", File.ReadAllText("config/config.json"));
                BroadcastConfig broadcast = helper.GetBroadcastConfigCoreAsync().Result;
                // The broadcast save replaces the existing port and adds LocalPort and Keyword.
                Assert.Equal(6000, broadcast.Port);
                Assert.Equal(6001, broadcast.LocalPort);
                Assert.Equal("AB0102", broadcast.Keyword);
            }
        }
    }
}
