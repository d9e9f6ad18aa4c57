using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
using Braroren.Security.TwinLoad.Core.Services.EventLog;
using Braroren.Security.TwinLoad.Core.ViewModels.EventLog;
using Braroren.Security.TwinLoad.Core.ViewModels.TreeView;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The installation workspace of the module tests: the user at the dialogs, the workspace's regions (its
    /// XAML is not loaded), the dongle stand-in's zones of the alarm system (12AB34) and the program's navigation.</summary>
    public abstract class WorkspaceFixture : IClassFixture<ProgramFixture>, IDisposable
    {
        protected const string SERIAL = "XXXXXXXX12AB34", ADDRESS = "12AB34";
        private static readonly string[] REGIONS = { "MenuConfigurationInstallationRegion", "MainConfigurationRegion" };
        protected readonly ProgramFixture m_Program;
        protected readonly TestDialogs m_Dialogs;
        private readonly int m_ClosedBefore;

        protected WorkspaceFixture(ProgramFixture program)
        {
            m_Program = program;
            foreach (string name in REGIONS) program.Resolve<IRegionManager>().Regions.Add(new SingleActiveRegion { Name = name });
            m_Dialogs = TestDialogs.Use(program.Container);
            m_ClosedBefore = m_Dialogs.Closed.Length;
        }

        public void Dispose()
        {
            m_Program.Resolve<IConnectionService>().Disconnect();
            foreach (string name in REGIONS) m_Program.Resolve<IRegionManager>().Regions.Remove(name);
            var installations = m_Program.Resolve<IInstallationService>();
            foreach (InstallationBo installation in installations.FindAll()) installations.Remove(installation);
            File.Delete(Path.Combine(m_Program.DataDirectory, "TwinDongle.state"));   // the stand-in's defaults again
        }

        /// <summary>The results the module dialogs of this test closed with.</summary>
        protected CustomDialogResult[] Closed
        {
            get { return m_Dialogs.Closed.Skip(m_ClosedBefore).ToArray(); }
        }

        /// <summary>The dongle stand-in's zone of the alarm system, changed by edit or dropped (then it can't be read).</summary>
        protected byte[] Zone(TypeMemoryArea id, Action<byte[]> edit = null, bool drop = false)
        {
            string state = Path.Combine(m_Program.DataDirectory, "TwinDongle.state"), key = "zone." + ADDRESS + "." + (int)id + "=";
            m_Program.Resolve<IDongleService>().HasDongleConnected();     // the stand-in writes its state at its first call
            List<string> lines = File.ReadAllLines(state).ToList();
            int at = lines.FindIndex(l => l.StartsWith(key));
            string hex = lines[at].Substring(key.Length);
            byte[] zone = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            if (edit != null || drop)
            {
                edit?.Invoke(zone);
                lines[at] = key + BitConverter.ToString(zone).Replace("-", "");
                if (drop) lines.RemoveAt(at);
                File.WriteAllLines(state, lines);
            }
            return zone;
        }

        /// <summary>Events of 10 bytes (year, month, day, hour, minute, type, 4 infos) from byte 20, after their
        /// count and the index of the next one to write (big-endian) at 16 and 18.</summary>
        protected static void Events(byte[] zone, params byte[][] events)
        {
            zone[17] = zone[19] = (byte)events.Length;
            for (int i = 0; i < events.Length; i++) Array.Copy(events[i], 0, zone, 20 + i * 10, 10);
        }

        /// <summary>A new installation connected through the dongle, its configuration loaded.</summary>
        protected InstallationBo Connect()
        {
            Assert.True(m_Program.Resolve<IConnectionService>().ConnectToNewInstallation(new InstallationBo("Home", SERIAL, "1234", true), CommunicationType.Dongle).IsOpen);
            m_Program.Resolve<IConfigurationService>().LoadConfiguration();
            return m_Program.Resolve<IInstallationService>().FindAll().Single();
        }

        /// <summary>Disconnects, then consults the installation from the database.</summary>
        protected void Consult(InstallationBo installation)
        {
            m_Program.Resolve<IConnectionService>().Disconnect();
            m_Program.Resolve<IConfigurationService>().ConsultConfiguration(installation);
        }

        /// <summary>The view model of the view the region shows once navigated to the Uri and the module's loading
        /// dialogs, if any, closed (closed: how many have closed since the test began).</summary>
        protected dynamic Navigate(string region, string uri, int closed)
        {
            NavigationResult result = null;
            m_Program.Resolve<IRegionManager>().RequestNavigate(region, new Uri(uri, UriKind.Relative), r => result = r);
            Assert.True(result.Result, result.Error?.ToString());
            TestDialogs.Wait(() => Closed.Length == closed);
            return Shown(region);
        }

        /// <summary>The view model of the view the region shows, once the work queued for the UI is done.</summary>
        protected dynamic Shown(string region)
        {
            for (int i = 0; i < 3; i++) Application.Current.Dispatcher.Invoke(new Action(() => { }));
            return ((FrameworkElement)m_Program.Resolve<IRegionManager>().Regions[region].ActiveViews.Single()).DataContext;
        }
    }

    /// <summary>The after-sales module (001) as the installation workspace opens it: its tree, then the alarm
    /// system's page, whose loading dialog reads the after-sales areas through IAfterSalesServiceService from the
    /// dongle stand-in (connected) or the database (consulted); the debug event log exported.</summary>
    public class AfterSalesTests : WorkspaceFixture
    {
        private static readonly TypeMemoryArea[] AREAS = { TypeMemoryArea.AfterSalesService, TypeMemoryArea.EventLogDebug, TypeMemoryArea.Stack };
        private readonly IAfterSalesServiceService m_AfterSales;

        public AfterSalesTests(ProgramFixture program)
            : base(program)
        {
            m_AfterSales = program.Resolve<IAfterSalesServiceService>();
        }

        /// <summary>The alarm system's page as its tree node opens it, once its areas are shown.</summary>
        private dynamic Page(int closed)
        {
            dynamic page = Navigate("MainConfigurationRegion", "AfterSalesServiceAlarmSystemView?addressinova=" + ADDRESS, closed);
            Assert.True(SpinWait.SpinUntil(() => !page.IsBusy, 10000));
            return page;
        }

        /// <summary>After-sales counters, a stack of two measures, one hand-badge record and a debug event.</summary>
        private void FillAlarmSystem(bool firmware5)
        {
            Zone(TypeMemoryArea.AfterSalesService, z => { z[16] = 0x2C; z[17] = 0x01; z[18] = 7; });
            Zone(TypeMemoryArea.Stack, z => { z[16] = z[18] = 2; Array.Copy(new byte[] { 80, 25, 64, 16, 81, 26, 65, 17 }, 0, z, 20, 8); });
            Zone(TypeMemoryArea.HandBadge, z => { z[17] = 1; Array.Copy(new byte[] { 24, 3, 15, 9, 30, 5, 1, 2, 40 }, 0, z, 18, 9); });
            Zone(TypeMemoryArea.EventLogDebug, z => Events(z, new byte[] { 24, 3, 15, 9, 30, (byte)AlarmSystemEventLogEventType.jdbINFO_DEBUG, 99, 2, 3, 4 }));
            if (firmware5) Zone(TypeMemoryArea.FactoryOptions, z => { z[0x10] = 5; z[0x11] = z[0x12] = 0; });
        }

        [Fact]
        public void TreeShowsTheInstallationWithItsAlarmSystemSelectedAndFindsItByItsWholeId()
        {
            InstallationBo installation = Connect();

            dynamic menu = Navigate("MenuConfigurationInstallationRegion", "AfterSalesServiceMenuView?installationid=" + installation.Id, 1);
            Assert.True(SpinWait.SpinUntil(() => menu.SelectedDevice != null, 10000));   // the default page opened

            HierarchicalNavigationLink root = Assert.Single((IList<HierarchicalNavigationLink>)menu.FoundDevices);
            Assert.Equal(TreeViewNodeCategory.Installation, root.Category);
            Assert.Equal("Home", root.DisplayName);
            HierarchicalNavigationLink alarmSystem = Assert.Single(root.Children);
            Assert.Equal(ADDRESS, alarmSystem.DeviceId);
            Assert.Equal("AfterSalesServiceAlarmSystemView?addressinova=" + ADDRESS, alarmSystem.Link.PageUrl);
            Assert.True(alarmSystem.IsSelected);
            Assert.Same(alarmSystem, menu.SelectedDevice);

            // A device screen asks the tree to show a device: only its whole id finds it.
            menu.SelectedDevice = null;
            var request = m_Program.Resolve<IEventAggregator>().GetEvent<DeviceNavigationRequestEvent>();
            request.Publish(Tuple.Create((int)TreeViewNodeCategory.AlarmSystem, "X2AB34"));
            Assert.Null(menu.SelectedDevice);
            request.Publish(Tuple.Create((int)TreeViewNodeCategory.AlarmSystem, ADDRESS));
            Assert.Same(alarmSystem, menu.SelectedDevice);
        }

        [Fact]
        public void AreasAreReadFromTheAlarmSystemThenConsultedFromTheDatabaseWithoutHandBadgesBeforeFirmware5()
        {
            InstallationBo installation = Connect();
            FillAlarmSystem(false);     // after the configuration's loading stored the areas as they were

            Assert.Equal(LoadingDevice.Loaded, Page(1).Loading);

            IList<MemoryAreaBo> read = m_AfterSales.GetAfterSalesServiceMemoryAreas(TypeDevice.AlarmSystem, ADDRESS);
            Assert.Equal(AREAS, read.Select(a => a.Header.Type).ToArray());
            Assert.All(read, a => Assert.True(a.Loaded));
            Assert.All(read, a => Assert.Equal(Zone(a.Header.Type), a.Content));
            Assert.Equal(300, Assert.IsType<MemoryAreaAlarmSystemAfterSalesService107Bo>(read[0]).CounterDays);

            Consult(installation);
            Assert.Null(m_AfterSales.GetAfterSalesServiceMemoryAreas(TypeDevice.AlarmSystem, ADDRESS));   // emptied at the disconnection
            Page(2);

            IList<MemoryAreaBo> stored = m_AfterSales.GetAfterSalesServiceMemoryAreas(TypeDevice.AlarmSystem, ADDRESS);
            Assert.Equal(read.Select(a => a.Content), stored.Select(a => a.Content));
            Assert.Equal(7, ((MemoryAreaAlarmSystemAfterSalesService107Bo)stored[0]).CounterPower);
            Assert.Equal(new[] { CustomDialogResult.Ok, CustomDialogResult.Ok }, Closed);
        }

        [Fact]
        public void AlarmSystemPageShowsTheStackHandBadgesAndDebugEventsReadAndTheExportWritesThem()
        {
            FillAlarmSystem(true);
            Connect();

            dynamic page = Page(1);

            Assert.Equal(LoadingDevice.Loaded, page.Loading);
            Assert.Equal(new[] { 80, 25, 64, 16, 81, 26, 65, 17 }, ((IEnumerable<dynamic>)page.StackDataContext.Items)
                .SelectMany(i => new int[] { i.StackMeasureMax, i.TemperatureMeasureMax, i.StackMeasureMin, i.TemperatureMeasureMin }));
            dynamic badge = Assert.Single((IEnumerable<dynamic>)page.HandBadgeDataContext.Items);
            Assert.Equal(new DateTime(2024, 3, 15, 9, 30, 5), badge.Date);
            Assert.Equal(2, badge.NumberHandBadge);
            Assert.Equal(40, badge.RssiLevel);
            IList<EventLogSynthesisItem> debug = page.EventLogDebugDataContext.Items;
            EventLogSynthesisItem item = Assert.Single(debug);
            Assert.Equal(new DateTime(2024, 3, 15, 9, 30, 0), item.Date);
            Assert.Equal(new[] { "2", "3", "4" }, item.Description.Split('\n').Select(l => l.Trim()));   // an unknown debug sub-type: its raw infos

            // The debug log's export (the page's command asks for the file name first).
            string file = Path.Combine(m_Program.DataDirectory, "debug.xls");
            MemoryAreaBo area = m_AfterSales.GetAfterSalesServiceMemoryAreas(TypeDevice.AlarmSystem, ADDRESS).Single(a => a.Header.Type == TypeMemoryArea.EventLogDebug);
            m_Program.Resolve<IExportEventLogService>().Export(ADDRESS, TypeDevice.AlarmSystem, 0, file, area, true);

            ISheet sheet;
            using (FileStream stream = File.OpenRead(file)) sheet = new HSSFWorkbook(stream).GetSheet("Log");
            Assert.Equal(1.0, sheet.GetRow(13).GetCell(0).NumericCellValue);
            Assert.Equal(item.Date, sheet.GetRow(13).GetCell(1).DateCellValue);
            Assert.Equal(item.Description, sheet.GetRow(13).GetCell(4).StringCellValue);
            Assert.Null(sheet.GetRow(14));
        }

        [Fact]
        public void AreaTheAlarmSystemCannotReadIsReportedAndOnNoRetryTheStoredAreasAreShownAsNotUpdated()
        {
            Zone(TypeMemoryArea.Stack, drop: true);
            Connect();
            m_Dialogs.Agree = false;

            dynamic page = Page(2);

            Assert.Equal(new[] { CustomDialogResult.Error, CustomDialogResult.Ok }, Closed);
            Assert.Contains(LocalizationStrings.Loading + ": " + LocalizationStrings.LoadingWithErrors, m_Dialogs.Shown);
            // What the configuration's loading stored (the stack is not), as stored.
            IList<MemoryAreaBo> stored = m_AfterSales.GetAfterSalesServiceMemoryAreas(TypeDevice.AlarmSystem, ADDRESS);
            Assert.Equal(AREAS.Take(2).ToArray(), stored.Select(a => a.Header.Type).ToArray());
            Assert.All(stored, a => Assert.False(a.Loaded));
            Assert.Equal(LoadingDevice.PartiallyLoaded, page.Loading);
            Assert.NotNull(page.InformationNotUpdated);
        }
    }
}
