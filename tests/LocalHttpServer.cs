using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests
{
	/// <summary>
	/// テスト用の HTTP サーバー (127.0.0.1)。パスごとに応答を返します。
	///   /text         テキスト
	///   /data         Data の内容 (Range に対応)
	///   /slow         Data の内容を少しずつ送る
	///   その他         404
	/// </summary>
	public sealed class LocalHttpServer : IDisposable
	{
		/// <summary>
		/// 100000 bytes. The i / 256 term keeps the pattern from repeating every 256 bytes: byte 0
		/// is 0, byte 256 is (1792 + 1) mod 256 = 1.
		/// </summary>
		public static readonly byte[] Data = CreateData(100000);
		private readonly HttpListener _listener = new HttpListener();
		private int _running, _maxRunning;

		public LocalHttpServer()
		{
			Port = FreePort();
			_listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			_listener.Start();
			new Thread(Loop) { IsBackground = true }.Start();
		}

		public int Port { get; }
		public string Url(string path) { return "http://127.0.0.1:" + Port + path; }
		public string LastRange { get; private set; }
		/// <summary> 同時に処理した要求の最大数 </summary>
		public int MaxRunning { get { return _maxRunning; } }

		/// <summary>
		/// The port is free only when checked. Another process can take it before it is bound
		/// again.
		/// </summary>
		public static int FreePort()
		{
			var socket = new TcpListener(IPAddress.Loopback, 0);
			socket.Start();
			int port = ((IPEndPoint)socket.LocalEndpoint).Port;
			socket.Stop();
			return port;
		}

		private static byte[] CreateData(int length)
		{
			var data = new byte[length];
			for (int i = 0; i < length; i++)
				data[i] = (byte)(i * 7 + i / 256);
			return data;
		}

		private void Loop()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				// GetContext throws once Dispose closes the listener, which ends this thread.
				try { context = _listener.GetContext(); }
				catch (Exception) { return; }
				// Each request runs on a pool thread, so slow responses overlap and MaxRunning can
				// exceed 1.
				ThreadPool.QueueUserWorkItem(_ => Handle(context));
			}
		}

		private void Handle(HttpListenerContext context)
		{
			int running = Interlocked.Increment(ref _running);
			// The lock makes the read-compare-write of the maximum atomic across handlers.
			lock (this) _maxRunning = Math.Max(_maxRunning, running);
			try
			{
				var response = context.Response;
				switch (context.Request.Url.AbsolutePath)
				{
					case "/text":
						Thread.Sleep(200);
						byte[] text = Encoding.UTF8.GetBytes("こんにちは\nworld");
						response.ContentType = "text/plain; charset=utf-8";
						response.OutputStream.Write(text, 0, text.Length);
						break;
					case "/data":
						LastRange = context.Request.Headers["Range"];
						// Only the open-ended form is read: "bytes=7000-" drops its 6-character
						// prefix and gives start 7000.
						int start = LastRange == null ? 0 : int.Parse(LastRange.Substring(6).TrimEnd('-'));
						// With no Range, or a start of 0, the full body goes out with status 200.
						if (start > 0)
						{
							response.StatusCode = 206;
							response.AddHeader("Content-Range", string.Format("bytes {0}-{1}/{2}", start, Data.Length - 1, Data.Length));
						}
						response.ContentLength64 = Data.Length - start;
						response.OutputStream.Write(Data, start, Data.Length - start);
						break;
					case "/slow":
						response.ContentLength64 = Data.Length;
						// 100 chunks of 1000 bytes with 20 ms pauses take about 2 seconds.
						// Data.Length is a multiple of 1000, so the last Write stays in bounds.
						for (int i = 0; i < Data.Length; i += 1000)
						{
							response.OutputStream.Write(Data, i, 1000);
							response.OutputStream.Flush();
							Thread.Sleep(20);
						}
						break;
					default:
						response.StatusCode = 404;
						break;
				}
				response.Close();
			}
			catch (Exception)
			{
			}
			finally
			{
				// Runs even when the client drops the connection, so the running count falls back.
				Interlocked.Decrement(ref _running);
			}
		}

		public void Dispose()
		{
			_listener.Close();
		}
	}
}
