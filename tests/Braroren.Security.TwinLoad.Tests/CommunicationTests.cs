/*
 * Exercises the communication and dongle services against a dongle whose state lives in a file and
 * a web service listening locally over HTTP. CommunicationFixture puts the state file's path in
 * the environment, starts the web service and only then resolves both services, and one fixture is
 * shared by every class in the WEB_SERVICE_LAST collection. After each test the test class closes
 * the session, so the next test starts disconnected. Sessions are opened with the parameter
 * dictionary built by Codes, then used to read and write memory, send commands, set the date and
 * check what happens when the web service loses its sessions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using UnexpectedDisconnectionException = Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception.UnexpectedDisconnectionException;
using Braroren.Security.TwinLoad.Communication.Generic.Communicator;
using TTVDeviceService.StandIn;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The program's container with the dongle stand-in (its own state file) and the web-service
    /// stand-in behind it; every service the tests use is resolved before the first web-service session.</summary>
    public class CommunicationFixture : ProgramFixture
    {
        public CommunicationFixture()
        {
            // The path is put in the environment first, before the web service starts and before
            // either service is resolved.
            Environment.SetEnvironmentVariable("TWINDONGLE_STATE", DongleState);
            StartWebService();
            // Both services are resolved once here and shared by every test of the collection, so
            // their state carries from one test to the next.
            Communication = Resolve<ICommunicationService>();
            Dongle = Resolve<IDongleService>();
        }

        public string DongleState { get { return Path.Combine(DataDirectory, "TwinDongle.state"); } }
        public TTVDeviceServiceStandIn WebService { get; private set; }
        public ICommunicationService Communication { get; private set; }
        public IDongleService Dongle { get; private set; }

        /// <summary>(Re)starts the web service on the App.config's address: a new one knows no session.</summary>
        public void StartWebService()
        {
            // Any previous instance is disposed first so that the new one can listen on the same
            // address; on the first call WebService is still null and nothing is disposed.
            WebService?.Dispose();
            // The new instance keeps the same store file but holds no session, which
            // WebServiceSessionLostIsAnUnexpectedDisconnection relies on.
            WebService = new TTVDeviceServiceStandIn("http://127.0.0.1:8731/", Path.Combine(DataDirectory, "TTVDeviceService.store.xml"), 1);
            WebService.Start();
        }

        public override void Dispose()
        {
            base.Dispose();
            WebService.Dispose();
            // Clearing the variable last keeps the state path in place while the base fixture is
            // still being disposed.
            Environment.SetEnvironmentVariable("TWINDONGLE_STATE", null);
        }
    }

    /// <summary>The classes that open web-service sessions share one program, built before the first session.</summary>
    [CollectionDefinition(ProgramOrder.WEB_SERVICE_LAST)]
    public class WebServiceCollection : ICollectionFixture<CommunicationFixture>
    {
    }

    /// <summary>The alarm system reached through the dongle and through the remote web service, by the
    /// communication and dongle services (027) the program's container resolves.</summary>
    [Collection(ProgramOrder.WEB_SERVICE_LAST)]
    public class CommunicationTests : IDisposable
    {
        /// <summary>
        /// This is the alarm system address that the tests expect the dongle to report and both
        /// serial numbers to map to.
        /// </summary>
        private static readonly byte[] SYSTEM = { 0x12, 0xAB, 0x34 };
        private readonly CommunicationFixture m_Program;
        private readonly ICommunicationService m_Communication;

        public CommunicationTests(CommunicationFixture program)
        {
            m_Program = program;
            m_Communication = program.Communication;
        }

        public void Dispose()
        {
            // Closing after every test stops a session opened by one test from turning the next
            // test's Open into ConnectionAlreadyOpened.
            m_Communication.Close();
        }

        /// <summary>
        /// The access code goes in as a one-element list, under the key that ACommunicator defines
        /// for access codes.
        /// </summary>
        private static Dictionary<string, object> Codes(string accessCode, string serialNumber)
        {
            return new Dictionary<string, object>
            {
                { ACommunicator.PARAMETER_KEY_ACCESS_CODES, new List<string> { accessCode } },
                { ACommunicator.PARAMETER_KEY_SERIAL_NUMBER, serialNumber }
            };
        }

        [Fact]
        public void DongleIsDetectedWithItsFirmwareAndTheAlarmSystemItHears()
        {
            IDongleService dongle = m_Program.Dongle;
            Assert.True(dongle.RefreshDongleConnected());
            Assert.True(dongle.IsWorkingDongleFirmware);
            Assert.Equal(new Version(1, 0, 15), dongle.GetDongleVersion());
            Assert.Equal(SYSTEM, Assert.Single(dongle.GetAlarmSystems()).AddressInova);
            // The test expects the local serial number to convert to the same three bytes as
            // SYSTEM.
            Assert.Equal(SYSTEM, m_Communication.ConvertLocalSerialNumberToAddressInova("XXXXXXXX12AB34"));
        }

        [Fact]
        public void DongleRemovedIsNoLongerDetected()
        {
            IDongleService dongle = m_Program.Dongle;
            Assert.True(dongle.RefreshDongleConnected());
            // The event is captured so the test can wait for the asynchronous Disconnected
            // notification rather than sleep.
            var removed = new ManualResetEventSlim();
            dongle.Disconnected += removed.Set;
            // Only the present flag in the state file is flipped, so every other line of the file
            // stays as it was.
            File.WriteAllText(m_Program.DongleState, File.ReadAllText(m_Program.DongleState).Replace("dongle.present=1", "dongle.present=0"));
            try
            {
                Assert.False(dongle.HasDongleConnected());
                Assert.False(dongle.RefreshDongleConnected());
                // Detection is given up to five seconds to raise Disconnected, and the assert
                // fails if it does not.
                Assert.True(removed.Wait(5000));
                Assert.False(dongle.IsWorkingDongleFirmware);
                Assert.Null(dongle.GetDongleVersion());
                Assert.Empty(dongle.GetAlarmSystems());
            }
            finally
            {
                dongle.Disconnected -= removed.Set;
                // The flag is restored in finally so that other tests sharing the fixture still
                // find the dongle present.
                File.WriteAllText(m_Program.DongleState, File.ReadAllText(m_Program.DongleState).Replace("dongle.present=0", "dongle.present=1"));
            }
        }

        [Theory]
        [InlineData(CommunicationType.Dongle, "XXXXXXXX12AB34", "1234", CommunicationUserType.Installer)]
        [InlineData(CommunicationType.Dongle, "XXXXXXXX12AB34", "5678", CommunicationUserType.MonitoringOperator)]
        [InlineData(CommunicationType.WebService, "TTV12AB34", "1234", CommunicationUserType.Installer)]
        [InlineData(CommunicationType.WebService, "TTV12AB34", "5678", CommunicationUserType.MonitoringOperator)]
        public void SessionIsRefusedWithAWrongCodeAndOpenedWithTheRightOne(CommunicationType type, string serialNumber, string accessCode, CommunicationUserType user)
        {
            // A wrong code is refused, the service stays disconnected, and Read without a session
            // returns null rather than throwing.
            var refused = m_Communication.Open(Codes("9999", serialNumber), type);
            Assert.False(refused.IsOpen);
            Assert.Equal(CommunicationSessionCode.IncorrectCode, refused.Code);
            Assert.Equal(CommunicationState.Disconnected, m_Communication.State);
            Assert.Null(m_Communication.Read(SYSTEM, TypeMemoryArea.UserParameters, 100, 20, 10));  // no session

            var events = new List<string>();
            // The handlers are attached only after the refused Open, so the list records just the
            // successful open and the close.
            m_Communication.Connected += () => events.Add("Connected");
            m_Communication.Disconnected += () => events.Add("Disconnected");
            var opened = m_Communication.Open(Codes(accessCode, serialNumber), type);
            Assert.True(opened.IsOpen);
            Assert.Equal(CommunicationSessionCode.Success, opened.Code);
            Assert.Equal(type, m_Communication.Type);
            Assert.Equal(user, m_Communication.UserTypeConnected);
            // A second Open on a live session does not reconnect; it reports
            // ConnectionAlreadyOpened.
            Assert.Equal(CommunicationSessionCode.ConnectionAlreadyOpened, m_Communication.Open(Codes(accessCode, serialNumber), type).Code);

            m_Communication.Close();
            Assert.Equal(CommunicationState.Disconnected, m_Communication.State);
            Assert.Equal(CommunicationType.None, m_Communication.Type);
            Assert.Equal(new[] { "Connected", "Disconnected" }, events);
        }

        [Theory]
        [InlineData(CommunicationType.Dongle, "XXXXXXXX12AB34")]
        [InlineData(CommunicationType.WebService, "TTV12AB34")]
        public void ZoneIsWrittenAndReadBackACommandSentAndTheDateSet(CommunicationType type, string serialNumber)
        {
            Assert.True(m_Communication.Open(Codes("1234", serialNumber), type).IsOpen);

            byte[] zone = m_Communication.Read(SYSTEM, TypeMemoryArea.UserParameters, 100, 20, 10).Data;
            Assert.Equal(128, zone.Length);
            // The byte cast wraps on overflow: 0xFB + 7 = 0x102 is stored as 0x02, so the byte
            // always changes and the read-back comparison is meaningful.
            zone[20] = (byte)(zone[20] + 7);
            Assert.Equal(ResultCommunicationCode.Done, m_Communication.Write(SYSTEM, TypeMemoryArea.UserParameters, zone, 100, 20, 10).Result.Code);
            var again = m_Communication.Read(SYSTEM, TypeMemoryArea.UserParameters, 100, 20, 10);
            Assert.Equal(ActionCommunicationStatus.Done, again.Status);
            Assert.Equal(zone, again.Data);
            // An area value with no TypeMemoryArea member gives a Failed result rather than an
            // exception.
            Assert.Equal(ResultCommunicationCode.Failed, m_Communication.Read(SYSTEM, (TypeMemoryArea)99, 100, 3, 10).Result.Code);

            var command = m_Communication.SendCommand("#2##");
            Assert.Equal(ResultCommunicationCode.Done, command.Result.Code);
            Assert.Equal("CMD_OK", command.StateCommand);

            var date = new DateTime(2031, 3, 4, 5, 6, 0);
            m_Communication.SetDate(date);
            // The two-minute window allows for the device clock moving on between SetDate and
            // GetDate.
            Assert.InRange(m_Communication.GetDate(), date.AddMinutes(-2), date.AddMinutes(2));
        }

        [Fact]
        public void WebServiceSessionLostIsAnUnexpectedDisconnection()
        {
            Assert.True(m_Communication.Open(Codes("1234", "TTV12AB34"), CommunicationType.WebService).IsOpen);
            // Restarting the web service drops the session held by the client, so each later call
            // throws UnexpectedDisconnectionException.
            m_Program.StartWebService();

            Assert.Throws<UnexpectedDisconnectionException>(() => m_Communication.Read(SYSTEM, TypeMemoryArea.UserParameters, 100, 20, 10));
            Assert.Throws<UnexpectedDisconnectionException>(() => m_Communication.GetDate());
            Assert.Throws<UnexpectedDisconnectionException>(() => m_Communication.SendCommand("#2##"));
        }

        [Fact]
        public void WebServiceAbortOfACommandDoesNotAbortTheNextRead()
        {
            // The communicator is built directly from the factory rather than taken from the
            // shared service, so it is closed in its own finally block.
            ICommunicator communicator = CommunicatorFactory.CreateCommunicator(CommunicatorType.WebService);
            Assert.True(communicator.Open(Codes("1234", "TTV12AB34")).IsOpen);
            try
            {
                // The handler empties the pending actions while the command is in progress, which
                // aborts that command.
                Action<IActionCommunicator> abort = a => communicator.ClearPendingActions();
                communicator.ActionInProgress += abort;
                communicator.Send(new SendCommandAction("#2##", 100, 20, 10));
                // The handler is removed before the read, so only the command is aborted and the
                // read is expected to complete with Done.
                communicator.ActionInProgress -= abort;
                Assert.Equal(ResultCode.Done, communicator.Send(new ReadAction((ushort)TypeMemoryArea.UserParameters, SYSTEM, 100, 20, 10)).Result.Code);
            }
            finally
            {
                communicator.Close();
            }
        }
    }
}
