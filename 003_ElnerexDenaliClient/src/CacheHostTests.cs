/*
 * Runs CacheHost through one round trip with fresh Guids: set the domain, stability and user ids,
 * store and read back a string item, then clean the cache.
 */
using System;
using NUnit.Framework;

namespace Elnerex.Denali.Client
{
    [TestFixture]
    public class CacheHostTests
    {
        [SetUp]
        public void SetUp()
        {
        }
        
        [TearDown]
        public void TearDown()
        {
        }
        
        [Test]
        public void CacheHostTest()
        {
            CacheHost cacheHost = new CacheHost();

            Guid domainId = Guid.NewGuid();
            Guid stabilityId = Guid.NewGuid();
            Guid itemKey = Guid.NewGuid();
            string itemValue = "inconceivable";
            int userId = 42;

            cacheHost.SetDomainAndStabilityIds(domainId, stabilityId);
            cacheHost.SetUserId(userId);
            cacheHost.SetItem(itemKey, itemValue);
            // The value read back is not checked, so the test passes as long as no call throws.
            cacheHost.GetItem(itemKey);
            cacheHost.CleanCache();
        }
    }
}
