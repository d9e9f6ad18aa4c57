using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    public class SmokeTests : IClassFixture<ProgramFixture>
    {
        private readonly ProgramFixture m_Program;
        public SmokeTests(ProgramFixture program) { m_Program = program; }

        [Fact]
        public void FreshDatabaseHasNoInstallation()
        {
            Assert.Empty(m_Program.Resolve<IInstallationService>().FindAll());
        }
    }
}
