using System;
using System.Runtime.InteropServices;
using System.Web;
using System.IO;

namespace WebServiceClient
{
   /// <summary>
   /// ストリーム操作に関する機能を提供します。
   /// </summary>
   [System.Runtime.InteropServices.ComVisible(false)]
   public static class StreamHelper
   {
      /// <summary>
      /// The copy buffer size. It is also the FileStream buffer size whenever bufferSize is zero or
      /// negative.
      /// </summary>
      private const int BlockSize = 4096;

      /// <summary>
      /// 指定したパスにファイルを作成し、作成済みのファイルストリームを開きます。
      /// </summary>
      /// <param name="createPath">作成するファイルのパスを指定します。</param>
      /// <param name="sourcePath">作成ファイルにコピーするファイルのパスを指定します。</param>
      /// <param name="closeOnDelete">ファイルストリームを閉じると同時に、ファイルを削除するかどうかを指定します。</param>
      /// <returns>新規ファイルストリーム</returns>
      /// <exception cref="System.IO.IOException">I/O エラーが発生しました。</exception>
      /// <exception cref="System.Security.SecurityException">呼び出し元に必要なアクセス許可がありません。</exception>
      public static FileStream CreateFile(string createPath, string sourcePath, bool closeOnDelete)
      {
         // A null or empty path is rejected before any file is created.
         if( createPath == null || createPath == "" ) { throw new FileExistsException(); }
         // With DeleteOnClose, closing the returned stream removes the file, so the caller's
         // ownership of the stream decides the file's lifetime.
         var options = closeOnDelete ? FileOptions.DeleteOnClose | FileOptions.SequentialScan : FileOptions.SequentialScan;
         var create = GetNtfsFileStream(createPath, FileMode.Create, FileAccess.Write, FileShare.Read, BlockSize, options);
         // With no source, the new file is returned empty.
         if( sourcePath == null || sourcePath == "" ) { return create; }
         try {
            using( var source = GetNtfsFileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read, BlockSize, FileOptions.SequentialScan) ) {
               // keepPosition is true, so the returned stream sits back at the start of the copied
               // data.
               CopyStream(source, create, -1, true); // EndOfStreamExceptionが出るので-1を指定
            }
         }
         catch { /* 例外が起きた場合はファイルストリームを閉じてから再スローする */
            // The new stream is closed before rethrowing so its handle is not left open. With
            // DeleteOnClose, this also removes the partial file.
            create.Close();
            throw;
         }
         return create;
      }


      /// <summary>
      /// 指定したストリームからストリームへデータをコピーします。
      /// </summary>
      /// <param name="source">コピー元のストリームを指定します。</param>
      /// <param name="destination">コピー先のストリームを指定</param>
      /// <param name="size">読み取りに最大何バイトを使用するか指定します。既定値は -1 です。</param>
      /// <param name="keepPosition">コピーが完了した時点の位置を維持するかどうか</param>
      /// <returns>実際にコピーされたバイト数</returns>
      public static long CopyStream(Stream source, Stream destination, long size, bool keepPosition) // .NET 4.0 定義済
      {
         var buffer = new byte[BlockSize];
         var available = 0; // ソースから読み込めたサイズ
         var total = 0L;    // 実際にコピーされたサイズ
         // Both streams must report Position, even when keepPosition is false.
         var srcpos = source.Position;
         var dstpos = destination.Position;

         // 指定されたサイズ分またはソースから取得できなくなるまでループ
         do {
            // A negative size means no limit. Otherwise each read takes at most BlockSize bytes.
            // Example: size 10000 reads 4096, 4096, then 1808, after which size reaches 0 and the
            // loop stops.
            available = size < 0 || size > BlockSize ? BlockSize : (int)size;
            available = source.Read(buffer, 0, available);
            if( available > 0 ) {
               destination.Write(buffer, 0, available);
               total += available;
               // -1 を使うと End of Stream 出るので回避
               if( size > 0 ) { size -= available; }
            }
         }
         while( available > 0 && size != 0 );

         // キープフラグがONならコピー前の位置を指定
         if( keepPosition ) {
            if( source.CanSeek ) { source.Position = srcpos; }
            if( destination.CanSeek ) { destination.Position = dstpos; }
         }

         // When size is 0 or more, the result never exceeds it.
         return total;
      }

      /// <summary>
      /// 指定したファイルにアクセスするための <see cref="System.IO.FileStream"/> を初期化します。
      /// </summary>
      /// <param name="path">絶対パスで開くファイルへのパスを指定します。</param>
      /// <param name="mode">ファイルを開く方法を指示します。</param>
      /// <returns><paramref name="path"/> で指定されたパスを使用して <see cref="System.IO.FileStream"/> クラスの新しいインスタンス</returns>
      public static FileStream GetNtfsFileStream(string path, FileMode mode)
      {
         return GetNtfsFileStream(path, mode, FileAccess.ReadWrite, FileShare.None, 0, FileOptions.None);
      }

      /// <summary>
      /// 指定したファイルへの指定したアクセス権に必要なプロパティを使用して <see cref="System.IO.FileStream"/> を初期化します。
      /// </summary>
      /// <param name="path">絶対パスで開くファイルへのパスを指定します。</param>
      /// <param name="mode">ファイルを開く方法を指示します。</param>
      /// <param name="access"><see cref="System.IO.FileStream"/> オブジェクトにファイルへのアクセス方法を指示します。既定値は、<see cref="System.IO.FileAccess.ReadWrite"/> です。</param>
      /// <returns><see cref="System.IO.FileStream"/> クラスの新しいインスタンス</returns>
      public static FileStream GetNtfsFileStream(string path, FileMode mode, FileAccess access)
      {
         return GetNtfsFileStream(path, mode, access, FileShare.None, 0, FileOptions.None);
      }

      /// <summary>
      /// 指定したファイルへの指定したアクセス権に必要なプロパティと、アクセス中ファイルを他の <see cref="System.IO.FileStream"/> で別のプロセスが共有する方法を使用して、<see cref="System.IO.FileStream"/> を初期化します。
      /// </summary>
      /// <param name="path">絶対パスで開くファイルへのパスを指定します。</param>
      /// <param name="mode">ファイルを開く方法を指示します。</param>
      /// <param name="access"><see cref="System.IO.FileStream"/> オブジェクトにファイルへのアクセス方法を指示します。既定値は、<see cref="System.IO.FileAccess.ReadWrite"/> です。</param>
      /// <param name="share"><see cref="System.IO.FileStream"/> オブジェクトによって所有されたファイルにおいて実行される共有のタイプを指定します。</param>
      /// <returns><see cref="System.IO.FileStream"/> クラスの新しいインスタンス</returns>
      public static FileStream GetNtfsFileStream(string path, FileMode mode, FileAccess access, FileShare share)
      {
         return GetNtfsFileStream(path, mode, access, share, 0, FileOptions.None);
      }

      /// <summary>
      /// 指定したファイルへの指定したアクセス権に必要なプロパティと、アクセス中ファイルを他の <see cref="System.IO.FileStream"/> で別のプロセスが共有する方法およびバッファサイズを使用して、<see cref="System.IO.FileStream"/> を初期化します。
      /// </summary>
      /// <param name="path">絶対パスで開くファイルへのパスを指定します。</param>
      /// <param name="mode">ファイルを開く方法を指示します。</param>
      /// <param name="access"><see cref="System.IO.FileStream"/> オブジェクトにファイルへのアクセス方法を指示します。既定値は、<see cref="System.IO.FileAccess.ReadWrite"/> です。</param>
      /// <param name="share"><see cref="System.IO.FileStream"/> オブジェクトによって所有されたファイルにおいて実行される共有のタイプを指定します。既定値は、<see cref="System.IO.FileShare.None"/> です。</param>
      /// <param name="bufferSize">バッファサイズを 1 以上の値で指定します。既定値は 0 です。</param>
      /// <returns><see cref="System.IO.FileStream"/> クラスの新しいインスタンス</returns>
      public static FileStream GetNtfsFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize)
      {
         return GetNtfsFileStream(path, mode, access, share, bufferSize, FileOptions.None);
      }

      /// <summary>
      /// 指定したファイルへの指定したアクセス権に必要なプロパティと、アクセス中ファイルを他の <see cref="System.IO.FileStream"/> で別のプロセスが共有する方法およびバッファサイズ、非同期または同期を指示して、<see cref="System.IO.FileStream"/> を初期化します。
      /// </summary>
      /// <param name="path">絶対パスで開くファイルへのパスを指定します。</param>
      /// <param name="mode">ファイルを開く方法を指示します。</param>
      /// <param name="access"><see cref="System.IO.FileStream"/> オブジェクトにファイルへのアクセス方法を指示します。既定値は、<see cref="System.IO.FileAccess.ReadWrite"/> です。</param>
      /// <param name="share"><see cref="System.IO.FileStream"/> オブジェクトによって所有されたファイルにおいて実行される共有のタイプを指定します。</param>
      /// <param name="bufferSize">バッファサイズを 1 以上の値で指定します。既定値は 0 です。</param>
      /// <param name="useAsync">非同期 (true) または同期 (false) でハンドルを開くか。</param>
      /// <returns><see cref="System.IO.FileStream"/> クラスの新しいインスタンス</returns>
      public static FileStream GetNtfsFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, bool useAsync)
      {
         return GetNtfsFileStream(path, mode, access, share, bufferSize, useAsync ? FileOptions.Asynchronous : FileOptions.None);
      }

      /// <summary>
      /// 指定したファイルへの指定したアクセス権に必要なプロパティと、アクセス中ファイルを他の <see cref="System.IO.FileStream"/> で別のプロセスが共有する方法およびバッファサイズ、ファイルのオプションを指示して、<see cref="System.IO.FileStream"/> を初期化します。
      /// </summary>
      /// <param name="path">絶対パスで開くファイルへのパスを指定します。</param>
      /// <param name="mode">ファイルを開く方法を指示します。</param>
      /// <param name="access"><see cref="System.IO.FileStream"/> オブジェクトにファイルへのアクセス方法を指示します。既定値は、<see cref="System.IO.FileAccess.ReadWrite"/> です。</param>
      /// <param name="share"><see cref="System.IO.FileStream"/> オブジェクトによって所有されたファイルにおいて実行される共有のタイプを指定します。既定値は、<see cref="System.IO.FileShare.None"/> です。</param>
      /// <param name="bufferSize">バッファサイズを 1 以上の値で指定します。既定値は 0 です。</param>
      /// <param name="options">追加のファイルのオプションを指示します。</param>
      /// <returns><see cref="System.IO.FileStream"/> クラスの新しいインスタンス</returns>
      /// <exception cref="System.IO.IOException">ファイルを開けませんでした。</exception>
      public static FileStream GetNtfsFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options)
      {
         // Paths not starting with a backslash get the \\?\ prefix, which lifts the Win32 path
         // length limit and turns off path normalization, so they must be absolute. UNC or
         // already-prefixed paths pass through unchanged, and an empty path gets no prefix.
         var prefix = ((path.Length > 0 && path[0] != '\\') ? @"\\?\" : "");
         var handle = Windows.NativeMethods.CreateFile(prefix + path, Windows.ApiHelper.EnumConvert(access), Windows.ApiHelper.EnumConvert(share), 0,
               Windows.ApiHelper.EnumConvert(mode), Windows.ApiHelper.EnumConvert(options), IntPtr.Zero);
         // The last Win32 error is read right away, before another call can overwrite it.
         if( handle.IsInvalid ) {
            throw new IOException(Windows.WinError.ToString(Marshal.GetLastWin32Error()));
         }

         // FileStream's isAsync flag must match the Asynchronous option the handle was opened
         // with.
         var isAsync = (options & FileOptions.Asynchronous) != 0;
         // A bufferSize of zero or less falls back to BlockSize.
         if( bufferSize > 0 ) { return new FileStream(handle, access, bufferSize, isAsync); }
         return new FileStream(handle, access, BlockSize, isAsync);
      }


      /// <summary>
      /// 指定したストリームを削除します。
      /// </summary>
      /// <param name="path">ストリームを削除するファイルまたはディレクトリのパスを指定します。</param>
      public static void DeleteNtfsStream(string path)
      {
         // The \\?\ prefix is always added here, so path must be an absolute drive path without a
         // prefix of its own.
         if( !Windows.NativeMethods.DeleteFile(@"\\?\" + path) ) {
            throw new IOException(Windows.WinError.ToString(Marshal.GetLastWin32Error()));
         }
      }

   }
}
