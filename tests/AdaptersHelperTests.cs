using ALTETIX.Commn;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Threading;
using Xunit;

namespace ALTETIX.Tests
{
    public class AdaptersHelperTests
    {
        [Fact]
        public void GetARPResultListsTheArpCache()
        {
            string output = AdaptersHelper.GetARPResult();

            Assert.NotNull(output);
            // Skip(1) drops the header row; each entry's first space-separated field is its IP,
            // which the output must show in parentheses.
            foreach (string line in File.ReadAllLines("/proc/net/arp").Skip(1))
                Assert.Contains("(" + line.Split(' ')[0] + ")", output);
        }

        [Fact]
        public void GetConnectedCardNamesListsEveryInterface()
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            NetworkInterface loopback = interfaces.First(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback);

            ManagementObject[] cards = AdaptersHelper.GetConnectedCardNames().ToArray();

            // The stub answers with one object per interface, so the counts match and the
            // loopback's index comes back as a uint.
            Assert.Equal(interfaces.Length, cards.Length);
            ManagementObject card = cards.Single(c => (string)c["Description"] == loopback.Description);
            Assert.Equal((uint)NetworkInterface.LoopbackInterfaceIndex, card["InterfaceIndex"]);
        }

        [Fact]
        public void HelperAddsAndRemovesTheRequestedAddress()
        {
            int loopback = NetworkInterface.LoopbackInterfaceIndex;
            ulong nteContext, nteInstance;

            Assert.True(AddIp.Program.HandleMessage("1," + loopback + ",192.0.2.10,255.255.255.0"));
            // A second add of the same address must fail, which shows that the helper's add took
            // effect.
            Assert.NotEqual(0UL, AdaptersHelper.AddIpAddressToInterface("192.0.2.10", "255.255.255.0", loopback, out nteContext, out nteInstance));

            Assert.True(AddIp.Program.HandleMessage("2," + loopback + ",192.0.2.10,255.255.255.0"));
            // The first removal used the stored context and dropped it, so this one finds none,
            // deletes nothing and still returns true.
            Assert.True(AddIp.Program.HandleMessage("2," + loopback + ",192.0.2.10,255.255.255.0"));
            // The add succeeds again only because the removal worked; its context then deletes the
            // address, so loopback ends as it began.
            Assert.Equal(0UL, AdaptersHelper.AddIpAddressToInterface("192.0.2.10", "255.255.255.0", loopback, out nteContext, out nteInstance));
            Assert.Equal(0UL, AdaptersHelper.DeleteIpAddressToInterface(nteContext));

            Assert.False(AddIp.Program.HandleMessage("close"));
        }

        [Fact]
        public void AddIpAddressToInterfaceRefusesAnUnknownInterface()
        {
            ulong nteContext, nteInstance;

            Assert.NotEqual(0UL, AdaptersHelper.AddIpAddressToInterface("192.0.2.11", "255.255.255.0", 99999, out nteContext, out nteInstance));
        }

        [Fact]
        public void ExcuteIPStartsTheHelperAgainAfterAFailedStartOrAnEndedPipe()
        {
            using (new TempWorkingDirectory())
            {
                // No helper here: Start throws, and the next request is not dropped.
                Assert.Throws<Win32Exception>(() => AdaptersHelper.ExcuteIP(1, 1, "192.0.2.10", "255.255.255.0"));
                Assert.Throws<Win32Exception>(() => AdaptersHelper.ExcuteIP(1, 1, "192.0.2.10", "255.255.255.0"));

                // Under Mono the message-mode pipe server throws, so each pipe thread ends at once.
                Directory.CreateDirectory("AddIp");
                // The script sits at the path ExcuteIP starts and appends one line per run, so
                // started.txt counts the starts.
                File.WriteAllText("AddIp/AddIPAddress.exe", "#!/bin/sh\necho started >> started.txt\n");
                Process.Start("chmod", "+x AddIp/AddIPAddress.exe").WaitForExit();
                for (int i = 0; i < 2; i++)
                {
                    AdaptersHelper.ExcuteIP(1, 1, "192.0.2.10", "255.255.255.0");
                    Assert.True(SpinWait.SpinUntil(() => AdaptersHelper.message == "", 5000));
                }
                // Two lines mean each request started the helper again after the previous pipe
                // ended.
                Assert.True(SpinWait.SpinUntil(() => File.Exists("started.txt") && File.ReadAllLines("started.txt").Length == 2, 5000));
            }
        }
    }
}
