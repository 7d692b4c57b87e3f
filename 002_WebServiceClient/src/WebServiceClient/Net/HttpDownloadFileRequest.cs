using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    /// <summary>
    /// 応答の本文をファイルへダウンロードする要求です。開始位置 (既存ファイルの大きさ) からの再開ができます。
    /// </summary>
    [ComVisible(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    public class HttpDownloadFileRequest : HttpDownloadStreamRequest
    {
        private HttpDownloadFileBeginEventHandler _downloadFileBegin;
        private HttpDownloadFileProgressEventHandler _downloadFileProgress;
        private HttpDownloadFileCompletedEventHandler _downloadFileCompleted;

        public HttpDownloadFileRequest(AsyncRequestInfo initializer, SessionInfo sessionInfo) : base(initializer, sessionInfo) { }

        public HttpDownloadFileRequest(AsyncWebRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { }

        #region イベント
        public event HttpDownloadFileBeginEventHandler DownloadFileBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _downloadFileBegin += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _downloadFileBegin -= value; }
        }

        public event HttpDownloadFileProgressEventHandler DownloadFileProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _downloadFileProgress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _downloadFileProgress -= value; }
        }

        public event HttpDownloadFileCompletedEventHandler DownloadFileCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _downloadFileCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _downloadFileCompleted -= value; }
        }
        #endregion

        public override int TypeId
        {
            get { return 3; }
        }

        internal void SetParam(string url, string referer, string param, string path, long start, long length)
        {
            SetParam(url, referer, param, (Stream)null, start, length);
            _contents.Path = path ?? "";
        }

        protected override AsyncWebResponse CreateResponse()
        {
            return new HttpDownloadFileResponse(this, _response, _contents);
        }

        protected override void RequestWorker()
        {
            try
            {
                RaiseExceptionIfCancelled();
                // 再開する位置は既存のファイルの大きさを超えられません
                if (_contents.Start > 0 && (!File.Exists(_contents.Path) || new FileInfo(_contents.Path).Length < _contents.Start))
                    throw new IOResumeException();
                using (FileStream stream = StreamHelper.GetNtfsFileStream(_contents.Path, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    _contents.Stream = stream;
                    DownloadStream();
                }
            }
            catch (Exception ex)
            {
                throw new HttpDownloadFileException(ex);
            }
            finally
            {
                _contents.Stream = null;
            }
        }

        #region 通知
        protected override void OnDownloadBegin()
        {
            EventInvoke(_downloadFileBegin, new HttpDownloadFileBeginEventArgs(new HttpDownloadFileResponse(this, _response, _contents), _contents));
            _downloadFileBegin = null;
        }

        protected override void OnDownloadProgress()
        {
            EventInvoke(_downloadFileProgress, new HttpDownloadFileProgressEventArgs(new HttpDownloadFileResponse(this, _response, _contents), _contents));
        }

        protected override void OnDownloadCompleted()
        {
            EventInvoke(_downloadFileCompleted, new HttpDownloadFileCompletedEventArgs(new HttpDownloadFileResponse(this, _response, _contents), _contents));
            _downloadFileProgress = null;
            _downloadFileCompleted = null;
        }
        #endregion
    }
}
