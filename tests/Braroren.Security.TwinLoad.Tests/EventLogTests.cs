using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.Services.EventLog;
using Braroren.Security.TwinLoad.Core.ViewModels.EventLog;
using Braroren.Security.TwinLoad.Core.ViewModels.TreeView;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The event-log module (019) as the installation workspace opens it: its device tree, then the
    /// alarm system's content page, whose loading dialog reads the event log through IEventLogService from the
    /// dongle stand-in (connected) or the database (consulted), decoded by EventLogInformationService; reload, export.</summary>
    public class EventLogTests : WorkspaceFixture
    {
        /// <summary>The stand-in's panel has the coded reference 0.</summary>
        private const string CONTENT = "EventLogContentView?addressinova=12AB34&devicetype=AlarmSystem&devicerefcode=0";

        /// <summary>Written oldest first: the one before the next to write is the newest (index 1). Type 60 has
        /// no meaning (the event is left out); month 13 is no date.</summary>
        private static readonly byte[][] EVENTS =
        {
            new byte[] { 24, 3, 13, 8, 0, 26, 0, 0, 0, 0 },
            new byte[] { 24, 13, 14, 8, 0, 27, 0, 0, 0, 0 },
            new byte[] { 24, 3, 14, 9, 0, 60, 0, 0, 0, 0 },
            new byte[] { 24, 3, 15, 9, 30, 0, 1, 2, 3, 4 }
        };

        private readonly IEventLogService m_EventLog;

        public EventLogTests(ProgramFixture program)
            : base(program)
        {
            m_EventLog = program.Resolve<IEventLogService>();
        }

        /// <summary>Event types and dates decode; the alarm system's type codes have no label (see the report).</summary>
        private static void AssertEvents(IEnumerable<EventLogSynthesisItem> items)
        {
            // EVENTS has four records and the newest, the last written, is index 1, so index 2 is
            // the type-60 record, which is left out, and 3 and 4 are the month-13 record and the
            // oldest one.
            Assert.Equal(new[] { 1, 3, 4 }, items.Select(i => i.Index));
            Assert.Equal(new byte[] { 0, 27, 26 }, items.Select(i => i.LogEvent.EventType));
            // The first five bytes give the date: 24, 3, 15, 9, 30 reads as 2024-03-15 09:30,
            // while the month-13 record has no date.
            Assert.Equal(new DateTime?[] { new DateTime(2024, 3, 15, 9, 30, 0), null, new DateTime(2024, 3, 13, 8, 0, 0) }, items.Select(i => i.Date));
        }

        [Fact]
        public void TreeShowsTheCurrentAlarmSystemSelectedWithItsContentPage()
        {
            Connect();

            dynamic menu = Navigate("MenuConfigurationInstallationRegion", "EventLogMenuView", 1);
            // Waits up to 10 seconds for the page opened by default to select a device.
            Assert.True(SpinWait.SpinUntil(() => menu.SelectedDevice != null, 10000));   // the default page opened

            HierarchicalNavigationLink alarmSystem = Assert.Single((IList<HierarchicalNavigationLink>)menu.FoundDevices);
            Assert.Equal(TreeViewNodeCategory.AlarmSystem, alarmSystem.Category);
            Assert.Equal(LocalizationStrings.AlarmSystem, alarmSystem.DefaultName);
            // The node's link is the same content page URL the other tests navigate to.
            Assert.Equal(CONTENT, alarmSystem.Link.PageUrl);
            Assert.True(alarmSystem.IsSelected);
            Assert.Same(alarmSystem, menu.SelectedDevice);
        }

        [Fact]
        public void EventsReadFromTheAlarmSystemAreShownDecodedThenTheSameWhenConsultedOffline()
        {
            InstallationBo installation = Connect();
            Zone(TypeMemoryArea.EventLog, z => Events(z, EVENTS));     // after the configuration's loading stored the log as it was

            dynamic page = Navigate("MainConfigurationRegion", CONTENT, 1);

            // The service stores the zone's bytes unchanged as the log for the address.
            Assert.Equal(Zone(TypeMemoryArea.EventLog), m_EventLog.GetEventLog(ADDRESS).Content);
            Assert.Equal(LoadingDevice.Loaded, page.Loading);
            AssertEvents(page.Items);

            Consult(installation);
            Assert.Null(m_EventLog.GetEventLog(ADDRESS));   // emptied at the disconnection
            page = Navigate("MainConfigurationRegion", CONTENT, 2);

            AssertEvents(page.Items);
            Assert.Equal(new[] { CustomDialogResult.Ok, CustomDialogResult.Ok }, Closed);

            // A log of version 000 holds no events; an area of another kind cannot be decoded.
            var decoding = m_Program.Resolve<IEventLogInformationService>();
            // A raw event-log area of version 0x0000 is turned into its versioned form for the
            // alarm system before decoding.
            MemoryAreaBo empty = m_Program.Resolve<IMemoryAreaFactoryService>().GetVersionedMemoryArea(TypeDevice.AlarmSystem, new MemoryAreaBo(Raw.Area(TypeMemoryArea.EventLog, 0x0000, 16)), TypeMemoryArea.EventLog, true);
            Assert.Equal(ValidityEventLog.Empty, decoding.ConvertToEventLogSynthesisViewModel(empty, TypeDevice.AlarmSystem, ADDRESS).Validity);
            // A user-parameters area is handed to the event-log decoder.
            Assert.Equal(ValidityEventLog.Unprocessable, decoding.ConvertToEventLogSynthesisViewModel(new MemoryAreaBo(Raw.Area(TypeMemoryArea.UserParameters, 0x0103, 128)), TypeDevice.AlarmSystem, ADDRESS).Validity);
        }

        [Fact]
        public void ReloadShowsTheLogAlreadyReadAndTheExportHoldsIt()
        {
            Zone(TypeMemoryArea.EventLog, z => Events(z, EVENTS));
            Connect();
            dynamic page = Navigate("MainConfigurationRegion", CONTENT, 1);
            Zone(TypeMemoryArea.EventLog, z => Events(z, EVENTS.Take(1).ToArray()));

            ((ICommand)page.UpdateCommand).Execute(null);

            dynamic reloaded = Shown("MainConfigurationRegion");
            // The reload shows a new page instance in the region.
            Assert.NotSame(page, reloaded);
            Assert.Single(Closed);   // no second reading
            AssertEvents(reloaded.Items);

            string file = Path.Combine(m_Program.DataDirectory, "log.xls");
            m_Program.Resolve<IExportEventLogService>().Export(ADDRESS, TypeDevice.AlarmSystem, 0, file, m_EventLog.GetEventLog(ADDRESS));

            ISheet sheet;
            // HSSFWorkbook reads the binary .xls format; the sheet is named Log.
            using (FileStream stream = File.OpenRead(file)) sheet = new HSSFWorkbook(stream).GetSheet("Log");
            Assert.Equal("Home", sheet.GetRow(0).GetCell(2).StringCellValue);
            // Column headings sit on row 12 and events start on row 13.
            Assert.Equal(new[] { EventLogResources.HeaderIndex, EventLogResources.HeaderDateTime, EventLogResources.HeaderEvent }, Enumerable.Range(0, 3).Select(c => sheet.GetRow(12).GetCell(c).StringCellValue));
            IList<EventLogSynthesisItem> items = reloaded.Items;
            // Exported indexes are numbered by row, 1 to 3, not the log's 1, 3 and 4.
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, Enumerable.Range(13, 3).Select(r => sheet.GetRow(r).GetCell(0).NumericCellValue));
            // Dated events are written as date cells, the undated one as its formatted text.
            Assert.Equal(items[0].Date, sheet.GetRow(13).GetCell(1).DateCellValue);
            Assert.Equal(items[1].FormattedDate, sheet.GetRow(14).GetCell(1).StringCellValue);
            Assert.Equal(items[2].Date, sheet.GetRow(15).GetCell(1).DateCellValue);
            // Nothing follows the three events.
            Assert.Null(sheet.GetRow(16));
        }

        [Fact]
        public void LogTheAlarmSystemCannotReadIsReportedAndOnNoRetryTheStoredOneIsShown()
        {
            Zone(TypeMemoryArea.EventLog, drop: true);
            Connect();
            // The user declines the retry offered after the error.
            m_Dialogs.Agree = false;

            dynamic page = Navigate("MainConfigurationRegion", CONTENT, 2);

            // The failed reading's dialog closes with Error, followed by one closing with Ok.
            Assert.Equal(new[] { CustomDialogResult.Error, CustomDialogResult.Ok }, Closed);
            Assert.Contains(EventLogResources.LoadingEventLog + ": " + EventLogResources.LoadingEventLogWithErrors, m_Dialogs.Shown);
            Assert.Null(m_EventLog.GetEventLog(ADDRESS));   // none stored
            // With no log stored, the page reports memory empty and the information as not
            // updated.
            Assert.Equal(LoadingDevice.UndoneEmptyMemory, page.Loading);
            Assert.Equal(string.Format(EventLogResources.InformationNotUpdated, EventLogResources.EventLogNotLoaded), page.InformationNotUpdated);
        }
    }
}
