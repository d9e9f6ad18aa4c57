using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.Services.Data;
using Braroren.Security.TwinLoad.Core.Services.EventLog;
using Braroren.Security.TwinLoad.Core.Services.Firewall;
using Braroren.Security.TwinLoad.Core.Services.Localization;
using Braroren.Security.TwinLoad.Core.ViewModels.EventLog;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>[K] Core's services (020) as the program's bootstrapper (localization, firewall, database update) and
    /// the event-log module (decoding, export) register them: event log, culture, firewall, database update.</summary>
    public class CoreTests : IClassFixture<ProgramFixture>
    {
        private readonly ProgramFixture m_Program;

        public CoreTests(ProgramFixture program)
        {
            m_Program = program;
        }

        /// <summary>An alarm-system event log (descriptor 0x0106): 3 events (yy, mm, dd, hh, mi, type, 4 infos), the next goes to slot 3.</summary>
        private MemoryAreaBo EventLog()
        {
            byte[] bytes = Raw.Area(TypeMemoryArea.EventLog, 0x0106, 1020);
            bytes[17] = 3;
            bytes[19] = 3;
            new byte[] { 24, 3, 15, 9, 30, 0, 0, 0, 0, 0, 24, 3, 15, 10, 5, 41, 0, 0, 0, 0, 24, 3, 16, 8, 0, 26 }.CopyTo(bytes, 20);
            return m_Program.Resolve<IMemoryAreaFactoryService>().GetVersionedMemoryArea(TypeDevice.AlarmSystem, new MemoryAreaBo(bytes), TypeMemoryArea.EventLog, true);
        }

        [Fact]
        public void EventLogIsDecodedIntoDatedItemsNewestFirst()
        {
            EventLogSynthesisViewModel synthesis = m_Program.Resolve<IEventLogInformationService>().ConvertToEventLogSynthesisViewModel(EventLog(), TypeDevice.AlarmSystem, "12AB34");

            Assert.Equal(ValidityEventLog.Valid, synthesis.Validity);
            Assert.Equal(new[] { 1, 2, 3 }, synthesis.Items.Select(i => i.Index));
            Assert.Equal(new DateTime?[] { new DateTime(2024, 3, 16, 8, 0, 0), new DateTime(2024, 3, 15, 10, 5, 0), new DateTime(2024, 3, 15, 9, 30, 0) }, synthesis.Items.Select(i => i.Date));
        }

        [Fact]
        public void EventLogWithoutEventsIsEmptyAndAnotherAreaUnprocessable()
        {
            var service = m_Program.Resolve<IEventLogInformationService>();
            MemoryAreaBo empty = m_Program.Resolve<IMemoryAreaFactoryService>().GetVersionedMemoryArea(TypeDevice.AlarmSystem, new MemoryAreaBo(Raw.Area(TypeMemoryArea.EventLog, 0x0000, 16)), TypeMemoryArea.EventLog, true);

            Assert.Equal(ValidityEventLog.Empty, service.ConvertToEventLogSynthesisViewModel(empty, TypeDevice.AlarmSystem, "12AB34").Validity);
            Assert.Equal(ValidityEventLog.Unprocessable, service.ConvertToEventLogSynthesisViewModel(new MemoryAreaBo(Raw.Area(TypeMemoryArea.UserParameters, 0x0103, 128)), TypeDevice.AlarmSystem, "12AB34").Validity);
        }

        [Fact]
        public void EventLogIsExportedToAWorkbookWithOneRowPerEvent()
        {
            string file = Path.Combine(m_Program.DataDirectory, "EventLog.xls");
            MemoryAreaBo eventLog = EventLog();

            m_Program.Resolve<IExportEventLogService>().Export("12AB34", TypeDevice.AlarmSystem, 0, file, eventLog);

            ISheet sheet;
            using (var stream = File.OpenRead(file)) sheet = new HSSFWorkbook(stream).GetSheet("Log");
            IRow header = sheet.GetRow(12);
            Assert.Equal(new[] { EventLogResources.HeaderIndex, EventLogResources.HeaderDateTime, EventLogResources.HeaderEvent }, Enumerable.Range(0, 3).Select(c => header.GetCell(c).StringCellValue));
            var dates = m_Program.Resolve<IEventLogInformationService>().ConvertToEventLogSynthesisViewModel(eventLog, TypeDevice.AlarmSystem, "12AB34").Items.Select(i => i.Date.Value);
            Assert.Equal(12 + 3, sheet.LastRowNum);
            Assert.Equal(new double[] { 1, 2, 3 }, Enumerable.Range(13, 3).Select(r => sheet.GetRow(r).GetCell(0).NumericCellValue));
            Assert.Equal(dates, Enumerable.Range(13, 3).Select(r => sheet.GetRow(r).GetCell(1).DateCellValue));
        }

        [Fact]
        public void CultureChangeIsPublishedAndResourcesAnswerInIt()
        {
            var localization = m_Program.Resolve<ILocalizationService>();
            CultureInfo published = null, culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            var changed = m_Program.Resolve<IEventAggregator>().GetEvent<CultureInfoChangedEvent>();
            SubscriptionToken token = changed.Subscribe(c => published = c);
            try
            {
                localization.ChangeCulture(localization.AvailableCultures.Single(c => c.Name == "de-DE"));

                Assert.Equal("de-DE", published.Name);
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
                // No German resources ship: the neutral ones answer.
                Assert.NotEmpty(EventLogResources.HeaderEvent);
                Assert.Equal(EventLogResources.ResourceManager.GetString("HeaderEvent", CultureInfo.InvariantCulture), EventLogResources.HeaderEvent);
            }
            finally
            {
                changed.Unsubscribe(token);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }

        [Fact]
        public void FirewallOffHasNoDiscoveryPortOpenedAndIsSeenWhenSwitchedOn()
        {
            var firewall = m_Program.Resolve<IFirewallManagerService>();
            Assert.False(firewall.IsFirewallEnabled());
            Assert.False(firewall.TwinLoadUPnPDiscoveryPortOpened());

            var manager = (NetFwTypeLib.INetFwMgr)Activator.CreateInstance(Type.GetType("HNetCfg.FwMgr, HNetCfg"));
            manager.LocalPolicy.CurrentProfile.FirewallEnabled = true;
            try
            {
                Assert.True(firewall.IsFirewallEnabled());
            }
            finally
            {
                manager.LocalPolicy.CurrentProfile.FirewallEnabled = false;
            }
        }

        [Fact]
        public void DatabaseIsBroughtToTheVersionsAboveItsOwnNewestFirst()
        {
            string work = Path.Combine(m_Program.DataDirectory, "update"), database = Path.Combine(m_Program.DataDirectory, "Database.sdf");
            Directory.CreateDirectory(work);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UPDATE_DATABASE.xsd"), Path.Combine(work, "UPDATE_DATABASE.xsd"));
            File.WriteAllText(Path.Combine(work, "UPDATE_DATABASE.xml"), @"<DatabaseScripts xmlns=""urn:DatabaseScriptsSchema"">
  <Version id=""1.2.0.0""><Update><Sql>INSERT INTO CHECKS (Id) VALUES (2)</Sql></Update><Rollback><Sql>DELETE FROM CHECKS WHERE Id = 2</Sql></Rollback></Version>
  <Version id=""1.1.0.0""><Update><Sql>CREATE TABLE CHECKS (Id INT NOT NULL)</Sql></Update><Rollback><Sql>DROP TABLE CHECKS</Sql></Rollback></Version>
  <Version id=""1.0.0.0""><Update><Sql>NOT SQL</Sql></Update><Rollback><Sql>NOT SQL</Sql></Rollback></Version>
</DatabaseScripts>");
            string directory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = work;       // the service reads the update files from the working folder
            try
            {
                m_Program.Resolve<IDatabaseUpdateService>().UpdateDatabaseVersion(new Dictionary<string, string> { { "DataSource", database } });
            }
            finally
            {
                Environment.CurrentDirectory = directory;
            }

            using (var connection = new SqlCeConnection("Data Source='" + database + "'"))
            {
                connection.Open();
                Assert.Equal("1.2.0.0", new SqlCeCommand("SELECT BaseVersion FROM PARAMETERSOFT", connection).ExecuteScalar());
                Assert.Equal(2, Convert.ToInt32(new SqlCeCommand("SELECT MAX(Id) FROM CHECKS", connection).ExecuteScalar()));
            }
        }
    }
}
