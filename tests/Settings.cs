using WebServiceClient;
using WebServiceClient.Net;
using WebServiceClient.NicoVideo;

// Mono はモジュール初期化子の間も他のスレッドのテストを止めないため、テスト クラスを並列に実行しません。
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// The compiler recognises module initializers by this attribute's full name, so a local
	/// definition is enough.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

namespace Tests
{
	internal static class Settings
	{
		/// <summary>
		/// Tests.dll.config の設定を、テストが始まる前に読ませます。
		/// Mono の System.Web (HttpUtility) は一度使われると構成システムを置き換え、
		/// xunit のアプリケーション ドメインでは以後 appSettings を読めなくなるためです。
		/// </summary>
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void ReadBeforeSystemWeb()
		{
			// Each call only touches a type that reads the configuration. The results are thrown
			// away.
			new NicoUrl(LocaleCode.Default).TopPage.ToString();
			new MSIECookie(false).Dispose();
			IECacheHelper.GetUrlCacheEntryInfo("");
		}
	}
}
