using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("DataTransport.Tests.WizardFirstOrderer", "Tests")]

namespace DataTransport.Tests
{
    /// <summary>
    /// Runs the wizard's collection first: under Mono the WCF client's configuration is read
    /// reliably only before the other tests have run in the process.
    /// </summary>
    public class WizardFirstOrderer : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == "Wizard" ? 0 : 1).ThenBy(c => c.DisplayName);
        }
    }
}
