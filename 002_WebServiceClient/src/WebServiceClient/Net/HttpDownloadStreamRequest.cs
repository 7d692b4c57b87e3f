using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    /// <summary>
    /// 応答の本文をストリームへダウンロードする要求です。開始位置からの再開ができます。
    /// </summary>
    [ComVisible(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    public class HttpDownloadStreamRequest : AsyncHttpRequest
    {
        #region フィールド
        protected InternalContents _contents;
        private HttpDownloadStreamBeginEventHandler _downloadStreamBegin;
        private HttpDownloadStreamProgressEventHandler _downloadStreamProgress;
        private HttpDownloadStreamCompletedEventHandler _downloadStreamCompleted;
        #endregion

        public HttpDownloadStreamRequest(AsyncRequestInfo initializer, SessionInfo sessionInfo) : base(initializer, sessionInfo) { }

        public HttpDownloadStreamRequest(AsyncWebRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { }

        public override void Dispose()
        {
            if (!_disposing)
            {
                lock (_syncTask)
                {
                    _contents = null;
                    base.Dispose();
                }
            }
        }

        #region イベント
        public event HttpDownloadStreamBeginEventHandler DownloadStreamBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _downloadStreamBegin += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _downloadStreamBegin -= value; }
        }

        public event HttpDownloadStreamProgressEventHandler DownloadStreamProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _downloadStreamProgress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _downloadStreamProgress -= value; }
        }

        public event HttpDownloadStreamCompletedEventHandler DownloadStreamCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _downloadStreamCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _downloadStreamCompleted -= value; }
        }
        #endregion

        public override int TypeId
        {
            get { return 2; }
        }

        internal void SetParam(string url, string referer, string param, Stream stream, long start, long length)
        {
            _contents = new InternalContents(url, referer, param, stream, start, length);
        }

        internal override AsyncWebResponse GetResponse()
        {
            if (_contents == null) { throw new InvalidOperationException(); }
            return base.GetResponse();
        }

        internal override void BeginGetResponse()
        {
            if (_contents == null) { throw new InvalidOperationException(); }
            base.BeginGetResponse();
        }

        protected override AsyncWebResponse CreateResponse()
        {
            return new HttpDownloadStreamResponse(this, _response, _contents);
        }

        protected override void RequestWorker()
        {
            try
            {
                RaiseExceptionIfCancelled();
                DownloadStream();
            }
            catch (Exception ex)
            {
                throw new HttpDownloadStreamException(ex);
            }
        }

        /// <summary>
        /// 要求を送信し、応答の本文を開始位置からストリームへ書き込みます。
        /// </summary>
        protected void DownloadStream()
        {
            _contents.Analyzer = _requestInfo.FormatAnalyzer ?? FormatAnalyzer.DefaultAnalyzer;
            HttpGetResponse(_contents.Url, _contents.Referer, _contents.Param, _contents.Start, _contents.Length);
            // 範囲指定が受け付けられなかった場合は先頭からダウンロードし直します
            HttpWebResponse http = _response as HttpWebResponse;
            if (_contents.Start > 0 && http != null && http.StatusCode != HttpStatusCode.PartialContent)
                _contents.Start = 0;
            _contents.Size = _response.ContentLength < 0 ? -1 : _contents.Start + _response.ContentLength;
            _contents.Download = _contents.Start;
            AnalyzeFormat();
            OnDownloadBegin();
            RaiseExceptionIfCancelled();
            GetResponseStream(_contents.Stream, _contents.Start, _contents.Length > 0 ? _contents.Length : -1);
            if (_contents.Size < 0)
                _contents.Size = _contents.Download;
            AnalyzeFormat();
        }

        /// <summary>
        /// 書き込み済みのデータの先頭から形式を調べます。
        /// </summary>
        private void AnalyzeFormat()
        {
            Stream stream = _contents.Stream;
            if (stream.CanSeek && stream.CanRead && stream.Length > 0)
            {
                long position = stream.Position;
                byte[] head = new byte[16];
                stream.Position = 0;
                int count = stream.Read(head, 0, head.Length);
                stream.Position = position;
                _contents.Analyzer = _contents.Analyzer.Analyze(head, count);
            }
        }

        #region 通知
        protected virtual void OnDownloadBegin()
        {
            var args = new HttpDownloadStreamBeginEventArgs(new HttpDownloadStreamResponse(this, _response, _contents), _contents);
            EventInvoke(_downloadStreamBegin, args);
            _downloadStreamBegin = null;
        }

        protected virtual void OnDownloadProgress()
        {
            var args = new HttpDownloadStreamProgressEventArgs(new HttpDownloadStreamResponse(this, _response, _contents), _contents);
            EventInvoke(_downloadStreamProgress, args);
        }

        protected virtual void OnDownloadCompleted()
        {
            var args = new HttpDownloadStreamCompletedEventArgs(new HttpDownloadStreamResponse(this, _response, _contents), _contents);
            EventInvoke(_downloadStreamCompleted, args);
            _downloadStreamProgress = null;
            _downloadStreamCompleted = null;
        }

        protected override void OnAsyncProgress(AsyncWebRequest request, long download, long milliseconds)
        {
            if (request == this)
            {
                _contents.Download = download;
                _contents.Milliseconds = milliseconds;
                base.OnAsyncProgress(request, download, milliseconds);
                OnDownloadProgress();
                return;
            }
            base.OnAsyncProgress(request, download, milliseconds);
        }

        protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
        {
            if (request == this)
            {
                lock (_syncTask)
                {
                    CloseResponse();
                    OnDownloadCompleted();
                    base.OnAsyncCompleted(request, _response, args);
                }
                return;
            }
            base.OnAsyncCompleted(request, response, args);
        }
        #endregion

        #region 入れ子：ダウンロード情報
        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        protected internal class InternalContents : HttpDownloadFileContents
        {
            public InternalContents(string url, string referer, string param, Stream stream, long start, long length)
            {
                _url = url ?? "";
                _referer = referer ?? "";
                _param = param ?? "";
                _stream = stream;
                _start = start;
                _length = length;
            }

            private readonly long _length;

            public new Stream Stream
            {
                get { return _stream; }
                set { _stream = value; }
            }

            public new string Path
            {
                get { return _path; }
                set { _path = value; }
            }

            public long Start
            {
                get { return _start; }
                set { _start = value; }
            }

            public long Length
            {
                get { return _length; }
            }

            public new long Size
            {
                get { return _size; }
                set { _size = value; }
            }

            public new long Download
            {
                get { return _download; }
                set { _download = value; }
            }

            public new long Milliseconds
            {
                get { return _milliseconds; }
                set { _milliseconds = value; }
            }

            public IFormatAnalyzer Analyzer
            {
                get { return _analyzer; }
                set { _analyzer = value; }
            }
        }
        #endregion
    }
}
