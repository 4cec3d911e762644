using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using ALTETIX.Commn;
using System.IO;
using System.Threading;
using System.IO.Pipes;

namespace ALTETIX.Commn
{
    /// <summary>
    /// Local adapter helpers. Address changes either call iphlpapi directly, which needs
    /// administrator rights, or go through an elevated helper process fed over a named pipe.
    /// </summary>
    public static class AdaptersHelper
    
    {
        private const int MAX_ADAPTER_DESCRIPTION_LENGTH = 128;
        private const int ERROR_BUFFER_OVERFLOW = 111;
        private const int ERROR_NO_DATA = 232;
        private const int ERROR_INVALID_DATA = 13;
        private const int MAX_ADAPTER_NAME_LENGTH = 256;
        private const int MAX_ADAPTER_ADDRESS_LENGTH = 8;
        private const int MIB_IF_TYPE_OTHER = 1;
        private const int MIB_IF_TYPE_ETHERNET = 6;
        private const int MIB_IF_TYPE_TOKENRING = 9;
        private const int MIB_IF_TYPE_FDDI = 15;
        private const int MIB_IF_TYPE_PPP = 23;
        private const int MIB_IF_TYPE_LOOPBACK = 24;
        private const int MIB_IF_TYPE_SLIP = 28;


        [DllImport("iphlpapi.dll", SetLastError = true)]
        private static extern uint AddIPAddress(uint address, uint ipMask, int ifIndex, out IntPtr nteContext, out IntPtr nteInstance);


        [DllImport("iphlpapi.dll", SetLastError = true)]
        private static extern uint DeleteIPAddress(uint NTEContext);

        [DllImport("iphlpapi.dll", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern int GetAdaptersInfo(IntPtr pAdapterInfo, ref Int64 pBufOutLen);


        static int numThreads = 1;

        public static string message = "";
        static bool processIsRunning = false;

        public static void ExcuteIP(int flag, int ifIndex, string IP, string subnetMask)
        {
            // This is a single-slot mailbox. While an earlier message is still unsent, this call
            // returns and its request is discarded.
            if (message != "")
                return;
            if (flag == 3)
                message = "close";
            else
                message = string.Format("{0},{1},{2},{3}", flag.ToString(), ifIndex.ToString(), IP, subnetMask);
            Thread.Sleep(100);
            // The helper and the pipe thread start again once the pipe thread has ended.
            if (!processIsRunning)
            {
                Process proc = new Process();
                proc.StartInfo.FileName = System.Environment.CurrentDirectory + "\\AddIp\\AddIPAddress.exe";
                proc.StartInfo.CreateNoWindow = true;
                // Verb "runas" requires UseShellExecute to be true, and it raises the UAC prompt.
                // If the prompt is declined, Start throws and this request is dropped.
                proc.StartInfo.UseShellExecute = true;
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc.StartInfo.Verb = "runas";
                try
                {
                    proc.Start();
                }
                catch
                {
                    message = "";
                    throw;
                }

                processIsRunning = true;
                Thread pipeThread = new Thread(new ParameterizedThreadStart(PipeServerMessage));
                pipeThread.IsBackground = true;
                pipeThread.Start();
            }
        }

    private static NamedPipeServerStream pipeServer;
    private const int localPort = 1901;

    private static void PipeServerMessage(object o)
        {
            // maxInstances is numThreads (1), so only one helper can connect. Message mode
            // delivers each Write as a single message.
            // Any exception, including a broken pipe, ends the loop and the thread; the next
            // ExcuteIP then starts the helper and the pipe again.
            try
            {
                pipeServer = new NamedPipeServerStream("AddIPAddressPipe", PipeDirection.InOut, numThreads,PipeTransmissionMode.Message);
                // Wait for incoming client connection
                pipeServer.WaitForConnection();
                while (true)
                {
                    Thread.Sleep(50);
                    if (!string.IsNullOrEmpty(message))

                    {
                        byte[] data = System.Text.Encoding.UTF8.GetBytes(message);
                        pipeServer.Write(data, 0, data.Length);
                        // The message is cleared after a successful write, or when the thread
                        // ends, which lets ExcuteIP accept the next request.
                        message = "";
                    }
                }
            }
            // Catch the IOException that is raised if the pipe is broken or disconnected.
            catch (IOException e)
            {
            }
            // Catch the exception.
            catch (Exception e)
            {
            }
            finally
            {
                // An unsent message is dropped.
                if (pipeServer != null)
                    pipeServer.Dispose();
                processIsRunning = false;
                message = "";
            }
        }

        public static ulong AddIpAddressToInterface(string ipAddress, string subnetMask, int ifIndex, out ulong nteContext, out ulong nteInstance)
        {
            var ipa = IPAddress.Parse(ipAddress);
            var sub = IPAddress.Parse(subnetMask);

            IntPtr pNteContext = new IntPtr(0);
            IntPtr pNteInstance = new IntPtr(0);

            ulong err = AddIPAddress(BitConverter.ToUInt32(ipa.GetAddressBytes(), 0), BitConverter.ToUInt32(sub.GetAddressBytes(), 0), ifIndex, out pNteContext, out pNteInstance);
            // Keep nteContext. DeleteIpAddressToInterface needs it to remove this address again.
            nteContext = (ulong)pNteContext.ToInt64();
            nteInstance = (ulong)pNteInstance.ToInt64();


            //Run with Sys_Admin Privileges. (Right Click EXE and Select RUN AS ADMIN)

            return err;
        }

        public static ulong DeleteIpAddressToInterface(ulong NTEContext)
        {
            return DeleteIPAddress((uint)NTEContext);

        }

        /// <summary>
        /// 获取本地网卡信息
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ManagementObject> GetConnectedCardNames()
        {
            // There is no WHERE clause, so every adapter configuration is returned, including
            // adapters with IP disabled.
            string query = "SELECT * FROM Win32_NetworkAdapterConfiguration";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher
            {
                Query = new ObjectQuery(query)
            };

            try
            {
                return searcher.Get().Cast<ManagementObject>();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw ex;
            }
        }




        /// <summary>
        /// 获取本地ARP缓存
        /// </summary>
        /// <returns></returns>
        public static string GetARPResult()
        {
            Process p = null;
            string output = string.Empty;

            try
            {
                // UseShellExecute must be false for RedirectStandardOutput to work.
                ProcessStartInfo processStartInfo = new ProcessStartInfo("arp", "-a")
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                };

                p = Process.Start(processStartInfo);
                // ReadToEnd blocks until arp closes its output. The raw text is returned unparsed.
                output = p.StandardOutput.ReadToEnd();
            }
            catch (Exception ex)
            {
                throw new Exception("IPInfo: Error Retrieving 'arp -a' Results", ex);
            }
            finally
            {
                if (p != null)
                {
                    p.Close();
                }
            }
            return output;
        }

    }

    public class AdapterInfo
    {
        public int InterfaceIndex { get; set; }
        public string Description { get; set; }
        public string MAC { get; set; }
    }

    public class TemporaryIP
    {
        public string devIp { get; set; }
        public string tempIP { get; set; }
    }
}
