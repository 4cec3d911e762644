/*
 * Keeps config.json and broadcast.json under a config directory that is relative to the current
 * directory. Each file is written with defaults if it is missing, and both are then read on
 * thread-pool tasks started by the constructor. Readers await the cached tasks returned by the Get
 * methods. Each Save method awaits the current task and changes fields on the object it returns.
 * It then writes the whole object back as indented JSON and replaces the cached task with a fresh
 * read of the file.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace ALTETIX.Config
{
    public class ConfigHelper
    {
        public const string CONFIG_DIR = "config";
        private const string CONFIG_CONFIG_PATH = "config.json";
        private const string Broadcast_CONFIG_PATH = "broadcast.json";

        private Task<FenrinixInternalConfig> loadConfigFileTask;
        private Task<BroadcastConfig> loadBroadcastConfigFileTask;

        public ConfigHelper()
        {
            if (!Directory.Exists(CONFIG_DIR))
            {
                Directory.CreateDirectory(CONFIG_DIR);
            }


            //check config.json
            string internalConfigPath = Path.Combine(CONFIG_DIR, CONFIG_CONFIG_PATH);

            // Defaults are written only when the file is absent, and an existing file is never
            // merged with them. A file that lacks NetCard or Login therefore loads with those
            // properties null, which is why the net-card and login save methods check for null.
            if (!File.Exists(internalConfigPath))
            {
                FenrinixInternalConfig config = new FenrinixInternalConfig();
                config.Lang = "true";
                config.NetCard = new FenrinixInternalNetCardConfig();
                config.NetCard.SelectedNetCardName = "";
                config.NetCard.DeleteTemIp = "";
                config.FwPath = "";
                config.Login = new FenrinixInternalLoginConfig();
                config.Login.UserName = "admin";
                config.Login.Pwd = "admin";
                config.IsAd = true;
                config.CustomTitle = "";

                //序列化的JSON字符串
                var Json = JsonConvert.SerializeObject(config, Formatting.Indented);

                File.WriteAllText(internalConfigPath, Json);
            }

            internalConfigPath = Path.Combine(CONFIG_DIR, Broadcast_CONFIG_PATH);

            if (!File.Exists(internalConfigPath))
            {
                var Json = JsonConvert.SerializeObject(
                    new BroadcastConfig()
                    {
                        Keyword = "FF010102",
                        LocalPort = 1901,
                        Port = 1901
                    }, Formatting.Indented);
                File.WriteAllText(internalConfigPath, Json);
            }

            // Both reads start here and run alongside the caller. If the JSON cannot be read or
            // parsed, the exception is stored in the task and is rethrown wherever the task is
            // awaited.
            loadConfigFileTask = LoadConfigAsync();
            loadBroadcastConfigFileTask = LoadBroadcastConfigAsync();
        }

        private Task<FenrinixInternalConfig> LoadConfigAsync()
        {
            return Task.Run(
                () => JsonConvert.DeserializeObject<FenrinixInternalConfig>(File.ReadAllText(Path.Combine(CONFIG_DIR, CONFIG_CONFIG_PATH))));
        }

        private Task<BroadcastConfig> LoadBroadcastConfigAsync()
        {
            return Task.Run(
                () => JsonConvert.DeserializeObject<BroadcastConfig>(File.ReadAllText(Path.Combine(CONFIG_DIR, Broadcast_CONFIG_PATH))));
        }

        private void SaveInternlConfigFile(FenrinixInternalConfig configObj)
        {

            File.WriteAllText(Path.Combine(CONFIG_DIR, CONFIG_CONFIG_PATH), JsonConvert.SerializeObject(configObj, Formatting.Indented));
        }

        private void SaveInternlBroadcastConfigFile(BroadcastConfig configObj)
        {

            File.WriteAllText(Path.Combine(CONFIG_DIR, Broadcast_CONFIG_PATH), JsonConvert.SerializeObject(configObj, Formatting.Indented));
        }

        /// <summary>
        /// Every caller awaiting this task gets the same object instance until a save swaps the
        /// task. A save changes that instance in place, so earlier readers see the new values too.
        /// </summary>
        public Task<FenrinixInternalConfig> GetConfigCoreAsync()
        {
            return loadConfigFileTask;
        }

        public async Task SaveLangConfigAsync(string lang)
        {
            var model = await GetConfigCoreAsync();
            model.Lang = lang;

            SaveInternlConfigFile(model);

            // The task is replaced only after the file is written, so the next Get reads back
            // exactly what was saved.
            loadConfigFileTask = LoadConfigAsync();
        }

        public async Task SaveFwPathConfigAsync(string fwPath)
        {
            var model = await GetConfigCoreAsync();
            model.FwPath = fwPath;

            SaveInternlConfigFile(model);

            loadConfigFileTask = LoadConfigAsync();
        }

        public async Task SaveNetCardConfigAsync(string networkCardName, string deleteTemIp)
        {
            var model = await GetConfigCoreAsync();
            // If NetCard is null, both values are dropped, but the file is still rewritten.
            if (model.NetCard != null)
                model.NetCard.SelectedNetCardName = networkCardName;
            if (model.NetCard != null)
                model.NetCard.DeleteTemIp = deleteTemIp;
            SaveInternlConfigFile(model);

            loadConfigFileTask = LoadConfigAsync();
        }

        public async Task SaveLoginConfigAsync(string username, string pwd)
        {
            var model = await GetConfigCoreAsync();
            if (model.Login != null)
                model.Login.UserName = username;

            if (model.Login != null)
                model.Login.Pwd = pwd;
            SaveInternlConfigFile(model);

            loadConfigFileTask = LoadConfigAsync();
        }

        public Task<BroadcastConfig> GetBroadcastConfigCoreAsync()
        {
            return loadBroadcastConfigFileTask;
        }

        public async Task SaveBroadcastConfigConfigAsync(int port, int local_port, string keyword)
        {
            var model = await GetBroadcastConfigCoreAsync();
            model.Port = port;
            model.LocalPort = local_port;
            // Both ports are always overwritten. A null keyword keeps the stored one.
            if (keyword != null)
                model.Keyword = keyword;
            SaveInternlBroadcastConfigFile(model);

            loadBroadcastConfigFileTask = LoadBroadcastConfigAsync();
        }

        private interface IExtendedConfigTask
        {
            Encoding Encoding { get; }

            Task<TOption> GetOption<TOption>() where TOption : class;

            Task SetOption<TOption>(TOption option) where TOption : class;
        }
    }
}
