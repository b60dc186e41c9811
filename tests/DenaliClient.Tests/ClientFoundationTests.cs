/*
 * Checks the client cache and log against settings made on a DenaliApplication, which a separately
 * created CacheHost and the static LogWriter then follow. The cache test stores, reads, hides per
 * user and cleans cached data. The log test changes the log settings three times and checks which
 * entries reach the file.
 */
using System;
using System.IO;
using System.Threading;
using NUnit.Framework;

namespace Elnerex.Denali.Client.Tests
{
	/// <summary>
	/// Runs the library's own CacheHostTests.
	/// </summary>
	public class LibraryCacheHostTests : CacheHostTests
	{
	}

	[TestFixture]
	public class CacheAndLogTests
	{
		private string _directory;

		[SetUp]
		public void SetUp()
		{
			// The N format gives 32 hex digits with no dashes; the folder itself is left for the
			// code under test to create.
			_directory = Path.Combine(Path.GetTempPath(), "denali-tests-" + Guid.NewGuid().ToString("N"));
		}

		[TearDown]
		public void TearDown()
		{
			// Directory.Delete throws on a missing folder, which is the case when a test failed
			// before writing.
			if (Directory.Exists(_directory))
			{
				Directory.Delete(_directory, true);
			}
		}

		[Test]
		public void CacheKeepsItemsBinariesAndInfoPerUserUntilCleaned()
		{
			new DenaliApplication().SetCacheDirectory(_directory);
			CacheHost cache = new CacheHost();
			Guid item = Guid.NewGuid();
			cache.SetDomainAndStabilityIds(Guid.NewGuid(), Guid.NewGuid());
			cache.SetUserId(1);
			cache.SetItem(item, "<map/>");
			cache.SetBinary("AB12", new byte[] { 1, 2, 3 });
			cache.SetInfo(item, CacheInfoKey.Weights, "w1;w2");

			Assert.AreEqual("<map/>", cache.GetItem(item));
			Assert.AreEqual(new byte[] { 1, 2, 3 }, File.ReadAllBytes(cache.GetExternalBinaryLocation("AB12")));
			Assert.AreEqual("w1;w2", cache.GetInfoByGuid(item, CacheInfoKey.Weights));
			// 14 bytes is a 2-byte UTF-16 mark plus 6 characters at 2 bytes each; the size is
			// looked up by the GUID in braces (B format).
			Assert.AreEqual(14, cache.GetItemSize(item.ToString("B")), "UTF-16 with its mark");

			cache.SetUserId(2);
			Assert.IsNull(cache.GetItem(item), "another user's cache");
			// For another user an item reads as null but info reads as an empty string.
			Assert.AreEqual(string.Empty, cache.GetInfoByGuid(item, CacheInfoKey.Weights));

			cache.SetUserId(1);
			cache.CleanCache();
			Assert.IsNull(cache.GetItem(item));
			Assert.IsFalse(cache.HasBinary("AB12"));
		}

		[Test]
		public void LogHonoursEnabledLevelAndCategories()
		{
			DenaliApplication application = new DenaliApplication();
			application.SetLogSettings(_directory, true, false, LogLevel.LogInfo,
				new StringList(new[] { "COM", "Cache" }), new StringList(new[] { "Cache" }));
			// Only this first entry passes: Debug is finer than Info, Cache is excluded even
			// though included, and XSLT is in neither list.
			DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "COM", () => "included entry");
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", () => "too detailed");
			DenaliApplication.LogWriter.Log(LogLevel.LogError, "Cache", () => "excluded category");
			DenaliApplication.LogWriter.Log(LogLevel.LogError, "XSLT", () => "not included");
			application.SetLogSettings(_directory, true, true, LogLevel.LogError, null, null);
			DenaliApplication.LogWriter.Log(LogLevel.LogError, "XSLT", () => "all included");
			application.SetLogSettings(_directory, false, true, LogLevel.LogDebug, null, null);
			DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM", () => "disabled");

			// Each line is trimmed so a trailing '\r' is ignored, and the comparison requires each
			// line to hold only the message.
			string log = File.ReadAllText(Path.Combine(_directory, LoggingHost.LogFileName));
			Assert.AreEqual(new[] { "included entry", "all included" },
				Array.ConvertAll(log.Trim().Split('\n'), line => line.Trim()));
		}
	}
}
