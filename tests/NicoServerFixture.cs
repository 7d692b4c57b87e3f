using System;
using System.IO;
using NicoServer;
using WebServiceClient.NicoVideo;
using Xunit;

namespace Tests
{
	/// <summary>
	/// ニコニコ動画のスタンドイン (stubs/NicoServer) を 127.0.0.1:18080 (App.config の NicoUrl.BaseAddress) で起動します。
	/// </summary>
	public sealed class NicoServerFixture : IDisposable
	{
		public const int Port = 18080;
		private readonly NicoSiteServer _server;

		public NicoServerFixture()
		{
			DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
			_server = new NicoSiteServer(DataFolder);
			_server.Start(Port);
		}

		public string DataFolder { get; }

		/// <summary>
		/// 待ち時間のないクライアントを、ログインしていない状態で取得します。
		/// </summary>
		public static NicoApiClient NewClient()
		{
			// Disposes the shared instance an earlier test left, then reads Instance again.
			NicoApiClient.Instance.Dispose();
			NicoApiClient client = NicoApiClient.Instance;
			// Zero waits keep the tests from pausing between tasks and requests.
			client.SetTaskWaitTimeAll(0);
			client.SetRequestWaitTimeAll(0);
			client.Interval = 0;
			return client;
		}

		public void Dispose()
		{
			NicoApiClient.Instance.Dispose();
			_server.Stop();
		}
	}

	/// <summary>
	/// Test classes in this collection share one running server and never start a second one on the
	/// same port.
	/// </summary>
	[CollectionDefinition("NicoServer")]
	public class NicoServerCollection : ICollectionFixture<NicoServerFixture>
	{
	}
}
