using ALTETIX.Commn;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Text;

namespace ALTETIX.AddIp
{
    /// <summary>
    /// Reads the requests that AdaptersHelper.ExcuteIP writes to the pipe "AddIPAddressPipe" and adds or
    /// removes the temporary IPs with administrator rights.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The NTE context of each IP that this helper added, which DeleteIpAddressToInterface needs.
        /// </summary>
        private static Dictionary<string, ulong> nteContexts = new Dictionary<string, ulong>();

        static void Main()
        {
            using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", "AddIPAddressPipe", PipeDirection.InOut))
            {
                pipeClient.Connect();
                pipeClient.ReadMode = PipeTransmissionMode.Message;
                byte[] buffer = new byte[1024];
                int count;
                while ((count = pipeClient.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (!HandleMessage(Encoding.UTF8.GetString(buffer, 0, count)))
                        break;
                }
            }
        }

        /// <summary>
        /// Handles one message, "flag,ifIndex,IP,subnetMask" or "close".
        /// </summary>
        /// <returns>false when the helper is to end</returns>
        public static bool HandleMessage(string message)
        {
            if (message == "close")
                return false;

            string[] parts = message.Split(',');
            string ip = parts[2];
            ulong nteContext, nteInstance;
            if (parts[0] == "1")
            {
                if (AdaptersHelper.AddIpAddressToInterface(ip, parts[3], int.Parse(parts[1]), out nteContext, out nteInstance) == 0)
                    nteContexts[ip] = nteContext;
            }
            else if (parts[0] == "2" && nteContexts.TryGetValue(ip, out nteContext))
            {
                AdaptersHelper.DeleteIpAddressToInterface(nteContext);
                nteContexts.Remove(ip);
            }
            return true;
        }
    }
}
