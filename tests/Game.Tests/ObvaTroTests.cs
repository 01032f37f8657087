using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using ObvaTro;
using UnityEngine;
using Xunit;

// BundleManager is a MonoSingleton: once the engine destroys it, it can not be made again, so the engine is reset once
// for the class and each test starts from ClearManager.
[Collection("Engine")]
public class ObvaTroTests : IClassFixture<ObvaTroTests.CdnFolder>
{
	// A CDN folder served by file:// holding the bundle list and the bundles.
	public class CdnFolder : IDisposable
	{
		public readonly string dir = Directory.CreateTempSubdirectory("ObvaTroTests").FullName;

		public CdnFolder()
		{
			UnityEngine.Engine.Reset();
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}
	}

	readonly string dir;

	public ObvaTroTests(CdnFolder folder)
	{
		dir = folder.dir;
	}

	void ServeList(string listJson)
	{
		File.WriteAllText(Path.Combine(dir, BundleSettings.Load().bundleListFileName), listJson);
		BundleManager.ClearManager();
		BundleManager.customDownloadURL = "file://" + dir;
	}

	static void StepUntil(Func<bool> done)
	{
		for (int i = 0; i < 20 && !done(); i++)
		{
			UnityEngine.Engine.Step();
		}
		Assert.False(BundleManager.isError, BundleManager.error);
		Assert.True(done());
	}

	[Fact]
	public void EmptyBundleListInitializesAtOnce()
	{
		ServeList("{\"bundles\":[]}");
		BundleManager.InitManager();
		StepUntil(() => BundleManager.isReadyPredownload);
		Assert.Equal(0, BundleManager.Instance.maxPreloadCount);
		BundleManager.Instance.StartPredownload();
		Assert.True(BundleManager.isInitialized);
		BundleManager.ClearManager();
	}

	// The listed bundle is not cached (fresh hash), so it is fetched into the cache and then loads by name.
	[Fact]
	public void OneBundleIsFetchedThenLoads()
	{
		MemoryStream zip = new MemoryStream();
		using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
		using (Stream entry = archive.CreateEntry("assets/hello.txt").Open())
		{
			entry.Write(Encoding.UTF8.GetBytes("hi"));
		}
		byte[] bundle = zip.ToArray();
		ServeList("{\"bundles\":[{\"name\":\"testbundle\",\"size\":" + bundle.Length + ",\"hash\":\"" + Guid.NewGuid() + "\"}]}");
		File.WriteAllBytes(Path.Combine(dir, "testbundle"), bundle);

		BundleManager.InitManager();
		StepUntil(() => BundleManager.isReadyPredownload);
		Assert.Equal(1, BundleManager.Instance.maxPreloadCount);
		Assert.Equal(bundle.Length, BundleManager.Instance.totalPreloadSize);
		Assert.Null(BundleManager.LoadBundle("testbundle"));

		BundleManager.Instance.StartPredownload();
		StepUntil(() => BundleManager.isInitialized);
		Assert.Equal(1, BundleManager.Instance.curPreloadCount);
		Assert.Equal("hi", BundleManager.LoadBundle("testbundle").LoadAsset<TextAsset>("hello").text);
		BundleManager.UnloadBundle("testbundle");
		BundleManager.ClearManager();
	}

	// One '/' between base and file; with no URL from the account server the settings' downloadURL is the base.
	[Fact]
	public void DownloadUrlJoinsWithOneSlash()
	{
		BundleSettings settings = BundleSettings.Load();
		string oldCustom = BundleManager.customDownloadURL, oldUrl = settings.downloadURL;
		try
		{
			BundleManager.customDownloadURL = "http://cdn.example/patch/";
			Assert.Equal("http://cdn.example/patch/Version.txt", BundleManager.GetDownloadUrl("/Version.txt"));
			BundleManager.customDownloadURL = "http://cdn.example/patch";
			Assert.Equal("http://cdn.example/patch/Version.txt", BundleManager.GetDownloadUrl("Version.txt"));
			BundleManager.customDownloadURL = "";
			settings.downloadURL = "http://base.example";
			Assert.Equal("http://base.example/Version.txt", BundleManager.GetDownloadUrl("Version.txt"));
		}
		finally
		{
			BundleManager.customDownloadURL = oldCustom;
			settings.downloadURL = oldUrl;
		}
	}

	// A fresh IV each time, so equal texts encrypt differently, yet both decrypt back.
	[Fact]
	public void AesRoundTrips()
	{
		string a = AesEncryptor.Encrypt("로그인 type 3");
		string b = AesEncryptor.Encrypt("로그인 type 3");
		Assert.NotEqual(a, b);
		Assert.Equal("로그인 type 3", AesEncryptor.DecryptString(a));
		Assert.Equal("로그인 type 3", AesEncryptor.DecryptString(b));
	}

	// Kept encrypted in PlayerPrefs; a missing key or a value that does not decrypt gives the default.
	[Fact]
	public void EncryptPrefsRoundTrips()
	{
		string key = "ObvaTroTests." + Guid.NewGuid().ToString("N");
		try
		{
			EncryptPrefs.SetInt(key, 42);
			EncryptPrefs.Save();
			Assert.NotEqual("42", PlayerPrefs.GetString(key));
			Assert.Equal(42, EncryptPrefs.GetInt(key, 7));
			PlayerPrefs.SetString(key, "not encrypted");
			Assert.Equal(7, EncryptPrefs.GetInt(key, 7));
			Assert.Equal(7, EncryptPrefs.GetInt(key + ".missing", 7));
		}
		finally
		{
			PlayerPrefs.DeleteKey(key);
		}
	}
}
