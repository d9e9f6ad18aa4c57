using System;
using System.Collections.Generic;
using System.Threading;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using StandIns.Camera;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The program's container with the camera / gateway stand-in answering on the App.config's
    /// 127.0.0.1 discovery addresses.</summary>
    public class DiscoveryFixture : ProgramFixture
    {
        public DiscoveryFixture()
        {
            Camera = new CameraStandIn();
            Camera.Start();
        }

        public CameraStandIn Camera { get; private set; }

        public override void Dispose()
        {
            base.Dispose();
            Camera.Dispose();
        }
    }

    /// <summary>Cameras and gateways found through the discovery service (027) the program's container
    /// resolves.</summary>
    public class DiscoveryTests : IClassFixture<DiscoveryFixture>
    {
        private readonly IDiscoveryService m_Discovery;

        public DiscoveryTests(DiscoveryFixture program)
        {
            m_Discovery = program.Resolve<IDiscoveryService>();
        }

        private IList<DiscoveryDeviceBo> Discover(Action launch, DiscoveryType type)
        {
            IList<DiscoveryDeviceBo> found = null;
            var over = new ManualResetEventSlim();
            // Ends of another discovery type are ignored, leaving found null and the wait still
            // running.
            Action<IList<DiscoveryDeviceBo>, DiscoveryType> handler = (devices, overType) => { if (overType == type) { found = devices; over.Set(); } };
            m_Discovery.DiscoveryOver += handler;
            try
            {
                launch();
                // The launch must have set the service's Type before the wait begins.
                Assert.Equal(type, m_Discovery.Type);
                // Wait returns false after 30 seconds without an end of this type, failing the
                // test.
                Assert.True(over.Wait(30000), "discovery over");
                return found;
            }
            finally
            {
                // Runs even when an assertion throws, so the handler never outlives the call.
                m_Discovery.DiscoveryOver -= handler;
            }
        }

        [Fact]
        public void CameraIsFoundWithItsManufacturerAndModel()
        {
            var cameras = Discover(m_Discovery.LaunchDiscoveryOnvifSonyAndBraleniaCameras, DiscoveryType.ONVIF);
            Assert.Contains(cameras, d => d.Manufacturer == "Sony" && d.Reference == "SNC-STANDIN" && d.ContactAddress == "127.0.0.1");
            Assert.Equal(DiscoveryState.NotDiscovering, m_Discovery.State);
        }

        [Fact]
        public void GatewayIsFoundWithItsWanIpConnection()
        {
            var gateways = Discover(m_Discovery.LaunchDiscoveryIgdEnabledModems, DiscoveryType.UPnP);
            Assert.Contains(gateways, d => d.ControlUrl.EndsWith("/igd/control/WANIPConn1") && d.Profile == UpnpIgdProfile.WANIPConnection);
        }

        [Fact]
        public void DiscoveryWithNothingAnsweringEndsEmpty()
        {
            // An empty list, not null, must come with the end, since Assert.Empty throws on null.
            Assert.Empty(Discover(m_Discovery.LaunchDiscoveryBraleniaPlugs, DiscoveryType.UPnP));
        }
    }
}
