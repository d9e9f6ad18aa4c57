/*
 * Checks three Core services resolved from the program fixture: the culture change with its
 * published event, the Windows Firewall state read through the HNetCfg COM manager, and the
 * database version update driven by an XML script file. The culture and firewall tests change
 * thread or machine state and set it back in finally blocks. The update test works in a folder
 * under the data directory, makes it the current directory only while the service runs, and then
 * reads the results straight from the SQL Server Compact file.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Braroren.Security.TwinLoad.Core.Services.Data;
using Braroren.Security.TwinLoad.Core.Services.Firewall;
using Braroren.Security.TwinLoad.Core.Services.Localization;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>Core's services (020) as the program's bootstrapper registers them: culture, firewall, database update.</summary>
    public class CoreTests : IClassFixture<ProgramFixture>
    {
        private readonly ProgramFixture m_Program;

        public CoreTests(ProgramFixture program)
        {
            m_Program = program;
        }

        [Fact]
        public void CultureChangeIsPublishedAndResourcesAnswerInIt()
        {
            var localization = m_Program.Resolve<ILocalizationService>();
            // Both the culture and the UI culture are saved because ChangeCulture sets the
            // thread's UI culture and the finally block restores both.
            CultureInfo published = null, culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            var changed = m_Program.Resolve<IEventAggregator>().GetEvent<CultureInfoChangedEvent>();
            SubscriptionToken token = changed.Subscribe(c => published = c);
            try
            {
                localization.ChangeCulture(localization.AvailableCultures.Single(c => c.Name == "de-DE"));

                // The event carries the new culture to its subscribers.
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
            // This expects the firewall of the machine running the tests to be off to begin with.
            Assert.False(firewall.IsFirewallEnabled());
            Assert.False(firewall.TwinLoadUPnPDiscoveryPortOpened());

            // HNetCfg.FwMgr is the Windows Firewall manager's COM class; switching its current
            // profile on lets the service be checked against the real state.
            var manager = (NetFwTypeLib.INetFwMgr)Activator.CreateInstance(Type.GetType("HNetCfg.FwMgr, HNetCfg"));
            manager.LocalPolicy.CurrentProfile.FirewallEnabled = true;
            try
            {
                Assert.True(firewall.IsFirewallEnabled());
            }
            finally
            {
                // The profile is switched off again even if the assertion fails.
                manager.LocalPolicy.CurrentProfile.FirewallEnabled = false;
            }
        }

        [Fact]
        public void DatabaseIsBroughtToTheVersionsAboveItsOwnNewestFirst()
        {
            string work = Path.Combine(m_Program.DataDirectory, "update"), database = Path.Combine(m_Program.DataDirectory, "Database.sdf");
            Directory.CreateDirectory(work);
            // The schema is copied next to the script file so both are found in the same folder.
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
                // The service is given the database path under the DataSource key.
                m_Program.Resolve<IDatabaseUpdateService>().UpdateDatabaseVersion(new Dictionary<string, string> { { "DataSource", database } });
            }
            finally
            {
                Environment.CurrentDirectory = directory;
            }

            using (var connection = new SqlCeConnection("Data Source='" + database + "'"))
            {
                connection.Open();
                // The stored version becomes the highest one applied.
                Assert.Equal("1.2.0.0", new SqlCeCommand("SELECT BaseVersion FROM PARAMETERSOFT", connection).ExecuteScalar());
                Assert.Equal(2, Convert.ToInt32(new SqlCeCommand("SELECT MAX(Id) FROM CHECKS", connection).ExecuteScalar()));
            }
        }
    }
}
