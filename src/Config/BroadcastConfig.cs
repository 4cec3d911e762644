/*
 * Holds the target port, source port and keyword for broadcast packets, which Newtonsoft.Json maps
 * to the keys port, local_port and keyword in broadcast.json.
 */
using Newtonsoft.Json;

namespace ALTETIX.Config
{
    public class BroadcastConfig
    {
        /// <summary>
        /// 广播包目标端口
        /// </summary>
        [JsonProperty("port")]
        public int Port
        {
            get;
            set;
        }

        /// <summary>
        /// 广播包源端口端口
        /// </summary>
        [JsonProperty("local_port")]
        public int LocalPort
        {
            get;
            set;
        }

        /// <summary>
        /// 广播包关键字
        /// </summary>
        [JsonProperty("keyword")]
        public string Keyword
        {
            get;
            set;
        }
    }
}
