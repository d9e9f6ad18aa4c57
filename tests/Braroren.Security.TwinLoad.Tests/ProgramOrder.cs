using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Braroren.Security.TwinLoad.Tests.ProgramOrder", "Braroren.Security.TwinLoad.Tests")]

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>
    /// Runs the collection that opens web-service sessions last: under Mono, once a System.Web.Services client
    /// exists, the configuration reads of the other classes' containers come back empty.
    /// </summary>
    public class ProgramOrder : ITestCollectionOrderer
    {
        public const string WEB_SERVICE_LAST = "Web service last";

        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == WEB_SERVICE_LAST).ThenBy(c => c.DisplayName);
        }
    }
}
