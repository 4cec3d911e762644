using ALTETIX.Commn;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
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
            foreach (string line in File.ReadAllLines("/proc/net/arp").Skip(1))
                Assert.Contains("(" + line.Split(' ')[0] + ")", output);
        }

        [Fact]
        public void GetConnectedCardNamesListsEveryInterface()
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            NetworkInterface loopback = interfaces.First(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback);

            ManagementObject[] cards = AdaptersHelper.GetConnectedCardNames().ToArray();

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
            Assert.NotEqual(0UL, AdaptersHelper.AddIpAddressToInterface("192.0.2.10", "255.255.255.0", loopback, out nteContext, out nteInstance));

            Assert.True(AddIp.Program.HandleMessage("2," + loopback + ",192.0.2.10,255.255.255.0"));
            Assert.True(AddIp.Program.HandleMessage("2," + loopback + ",192.0.2.10,255.255.255.0"));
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
    }
}
