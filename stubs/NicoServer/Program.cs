// Stand-in for the niconico site (ニコニコ動画) for local runs and tests: the console program (mono NicoServer.exe <port> [dataFolder]).
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace NicoServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port) || port < 0 || port > 65535)
			{
				Console.Error.WriteLine("usage: mono NicoServer.exe <port> [dataFolder]");
				return 2;
			}
			string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

			using (var server = new NicoSiteServer(data))
			{
				server.Start(port);
				Console.WriteLine("listening on " + server.BaseAddress);
				Console.Out.Flush();

				// 標準入力が閉じるまで待つ。/dev/null (バックグラウンド起動) なら kill されるまで待つ。
				if (StdinIsDevNull())
					Thread.Sleep(Timeout.Infinite);
				while (Console.In.ReadLine() != null)
				{
				}
			}
			return 0;
		}

		[DllImport("libc", SetLastError = true)]
		static extern int readlink(string path, byte[] buf, int size);

		static bool StdinIsDevNull()
		{
			try
			{
				var buf = new byte[256];
				int n = readlink("/proc/self/fd/0", buf, buf.Length);
				return n > 0 && Encoding.ASCII.GetString(buf, 0, n) == "/dev/null";
			}
			catch (Exception)
			{
				return false;	// Windows など
			}
		}
	}
}
