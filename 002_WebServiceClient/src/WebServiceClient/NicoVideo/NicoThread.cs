using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using WebServiceClient.Collections;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// ニコ動コメントスレッド。
    /// かんたんコメント(フォーク)、コメント、オプション、ニコスクリプトの各スレッドをまとめて保持します。
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(INicoThread))]
    [DebuggerDisplay("VideoId = {VideoId}, Comments = {CommentCount}, Fork = {ForkCount}, Optional = {OptionalCount}, NicoScript = {NicoScriptCount}")]
    public class NicoThread : INicoThread
    {
        #region 変数

        /// <summary>
        /// 動画ID(view_counter 要素の id)。
        /// </summary>
        protected string _videoId;

        /// <summary>
        /// 動画再生数。
        /// </summary>
        protected int _viewCount;

        /// <summary>
        /// マイリスト数。
        /// </summary>
        protected int _mylistCount;

        /// <summary>
        /// フォークスレッド(投稿者コメント)。
        /// </summary>
        private readonly ThreadEntry _forkThread;

        /// <summary>
        /// コメントスレッド。
        /// </summary>
        private readonly ThreadEntry _commentThread;

        /// <summary>
        /// オプショナルスレッド。
        /// </summary>
        private readonly ThreadEntry _optionalThread;

        /// <summary>
        /// ニコスクリプトスレッド。
        /// </summary>
        private readonly ThreadEntry _scriptThread;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// メッセージサーバーの応答からスレッドを読み込みます。
        /// </summary>
        /// <param name="ms">応答(packet 要素)を読み込むストリーム。閉じません</param>
        /// <param name="threadId">コメントスレッドのID。どれにも当たらないスレッドはコメントスレッドになります</param>
        /// <param name="optionalId">オプショナルスレッドのID。無ければ空文字列</param>
        /// <param name="nicosId">ニコスクリプトスレッドのID。無ければ空文字列</param>
        public NicoThread(Stream ms, string threadId, string optionalId, string nicosId)
            : this()
        {
            Load(ms, optionalId ?? "", nicosId ?? "");
        }

        /// <summary>
        /// SaveThreadXml で保存したコメントログを読み込みます。
        /// </summary>
        /// <param name="path">コメントログのパス</param>
        public NicoThread(string path)
            : this()
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Load(stream, "", "");
            }
        }

        /// <summary>
        /// 空のスレッドを初期化します。
        /// </summary>
        private NicoThread()
        {
            DateTime now = DateTime.Now;

            _videoId = "";
            _forkThread = new ThreadEntry(NicoThreadType.Fork, now);
            _commentThread = new ThreadEntry(NicoThreadType.Comment, now);
            _optionalThread = new ThreadEntry(NicoThreadType.Optional, now);
            _scriptThread = new ThreadEntry(NicoThreadType.NicoScript, now);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 動画ID。
        /// </summary>
        public string VideoId
        {
            get
            {
                return _videoId;
            }
        }

        /// <summary>
        /// 動画再生数。
        /// </summary>
        public int ViewCount
        {
            get
            {
                return _viewCount;
            }
        }

        /// <summary>
        /// マイリスト数。
        /// </summary>
        public int MylistCount
        {
            get
            {
                return _mylistCount;
            }
        }

        /// <summary>
        /// フォークスレッド(投稿者コメント)。
        /// </summary>
        public NicoThreadEntry ForkThread
        {
            get
            {
                return _forkThread;
            }
        }

        /// <summary>
        /// コメントスレッド。
        /// </summary>
        public NicoThreadEntry CommentThread
        {
            get
            {
                return _commentThread;
            }
        }

        /// <summary>
        /// オプショナルスレッド。
        /// </summary>
        public NicoThreadEntry OptionalThread
        {
            get
            {
                return _optionalThread;
            }
        }

        /// <summary>
        /// ニコスクリプトスレッド。
        /// </summary>
        public NicoThreadEntry ScriptThread
        {
            get
            {
                return _scriptThread;
            }
        }

        /// <summary>
        /// フォークスレッドのコメント数。
        /// </summary>
        public int ForkCount
        {
            get
            {
                return _forkThread.Comments.Count;
            }
        }

        /// <summary>
        /// コメントスレッドのコメント数。
        /// </summary>
        public int CommentCount
        {
            get
            {
                return _commentThread.Comments.Count;
            }
        }

        /// <summary>
        /// オプショナルスレッドのコメント数。
        /// </summary>
        public int OptionalCount
        {
            get
            {
                return _optionalThread.Comments.Count;
            }
        }

        /// <summary>
        /// ニコスクリプトスレッドのコメント数。
        /// </summary>
        public int NicoScriptCount
        {
            get
            {
                return _scriptThread.Comments.Count;
            }
        }

        /// <summary>
        /// 全スレッド(フォーク、コメント、オプション、ニコスクリプトの順)。
        /// </summary>
        private ThreadEntry[] Entries
        {
            get
            {
                return new ThreadEntry[] { _forkThread, _commentThread, _optionalThread, _scriptThread };
            }
        }

        #endregion

        #region 読み込み

        /// <summary>
        /// packet 要素を読み込み、各スレッドに振り分けます。
        /// </summary>
        /// <param name="stream">読み込むストリーム</param>
        /// <param name="optionalId">オプショナルスレッドのID</param>
        /// <param name="nicosId">ニコスクリプトスレッドのID</param>
        private void Load(Stream stream, string optionalId, string nicosId)
        {
            GetCommentXml packet = GetCommentXml.Load(stream);
            DateTime now = DateTime.Now;

            // 直前の thread 要素のスレッド
            ThreadEntry current = null;

            foreach (object item in packet.Items)
            {
                GetCommentXml.ThreadXml thread = item as GetCommentXml.ThreadXml;
                if (thread != null)
                {
                    current = GetEntry(GetThreadType(thread, optionalId, nicosId));
                    current.SetThread(thread, now);
                    continue;
                }

                GetCommentXml.ViewCounterXml counter = item as GetCommentXml.ViewCounterXml;
                if (counter != null)
                {
                    if (_videoId == "")
                    {
                        _videoId = counter.Id ?? "";
                    }
                    _viewCount = Math.Max(_viewCount, counter.Video);
                    _mylistCount = Math.Max(_mylistCount, counter.Mylist);
                    continue;
                }

                GetCommentXml.ChatXml chat = item as GetCommentXml.ChatXml;
                if (chat != null)
                {
                    FindEntry(chat.ThreadId ?? "", chat.Fork == "1", current, now).AddChat(chat);
                    continue;
                }

                GetCommentXml.ButtonXml button = item as GetCommentXml.ButtonXml;
                if (button != null)
                {
                    FindEntry(button.ThreadId ?? "", null, current, now).AddButton(button);
                }
            }

            // 動画情報は応答全体で共通
            foreach (ThreadEntry entry in Entries)
            {
                if (entry.IsPresent)
                {
                    entry.SetVideo(_videoId, _viewCount, _mylistCount);
                }
            }
        }

        /// <summary>
        /// thread 要素の振り分け先を決めます。
        /// 保存したコメントログは type 属性、サーバーの応答は fork 属性とスレッドIDで決めます。
        /// </summary>
        /// <param name="thread">thread 要素</param>
        /// <param name="optionalId">オプショナルスレッドのID</param>
        /// <param name="nicosId">ニコスクリプトスレッドのID</param>
        /// <returns>スレッドの種類</returns>
        private static NicoThreadType GetThreadType(GetCommentXml.ThreadXml thread, string optionalId, string nicosId)
        {
            NicoThreadType type;
            if (!string.IsNullOrEmpty(thread.Type) && Enum.TryParse(thread.Type, out type))
            {
                switch (type)
                {
                    case NicoThreadType.Fork:
                    case NicoThreadType.Comment:
                    case NicoThreadType.Optional:
                    case NicoThreadType.NicoScript:
                        return type;
                }
            }

            if (thread.Fork == "1")
            {
                return NicoThreadType.Fork;
            }
            if (optionalId != "" && thread.Thread == optionalId)
            {
                return NicoThreadType.Optional;
            }
            if (nicosId != "" && thread.Thread == nicosId)
            {
                return NicoThreadType.NicoScript;
            }
            return NicoThreadType.Comment;
        }

        /// <summary>
        /// 種類に対応するスレッドを取得します。
        /// </summary>
        /// <param name="type">スレッドの種類(単一のフラグ)</param>
        /// <returns>スレッド</returns>
        private ThreadEntry GetEntry(NicoThreadType type)
        {
            switch (type)
            {
                case NicoThreadType.Fork:
                    return _forkThread;
                case NicoThreadType.Optional:
                    return _optionalThread;
                case NicoThreadType.NicoScript:
                    return _scriptThread;
                default:
                    return _commentThread;
            }
        }

        /// <summary>
        /// コメントやボタンの属するスレッドを、スレッドIDとフォーク属性で探します。
        /// 候補が複数あれば直前の thread 要素のスレッドを選びます。
        /// </summary>
        /// <param name="threadId">スレッドID</param>
        /// <param name="fork">フォーク属性。ボタンのように属性が無い場合は null</param>
        /// <param name="current">直前の thread 要素のスレッド</param>
        /// <param name="now">読み込み時刻</param>
        /// <returns>スレッド</returns>
        private ThreadEntry FindEntry(string threadId, bool? fork, ThreadEntry current, DateTime now)
        {
            ThreadEntry found = null;
            foreach (ThreadEntry entry in Entries)
            {
                if (entry.IsPresent
                    && entry.ThreadId == threadId
                    && (fork == null || fork.Value == (entry.NicoThreadType == NicoThreadType.Fork)))
                {
                    if (entry == current)
                    {
                        return entry;
                    }
                    if (found == null)
                    {
                        found = entry;
                    }
                }
            }

            // 対応する thread 要素が無い場合
            if (found == null)
            {
                found = (fork == true) ? _forkThread : _commentThread;
                found.Prepare(threadId, now);
            }
            return found;
        }

        #endregion

        #region 日時

        /// <summary>
        /// 過去に向かってコメントを取得するための基準日時(最も古いコメントの投稿日時)を取得します。
        /// コメント、オプション、ニコスクリプト、フォークの順に、コメントのある最初のスレッドで調べます。
        /// </summary>
        /// <returns>最も古いコメントの投稿日時。コメントが無い場合は DateTime.MinValue</returns>
        public DateTime GetFirstDate()
        {
            NicoCommentEntries comments = GetDateComments();
            if (comments == null)
            {
                return DateTime.MinValue;
            }

            DateTime result = DateTime.MaxValue;
            foreach (NicoCommentEntry c in comments.Values)
            {
                if (c.Date < result)
                {
                    result = c.Date;
                }
            }
            return result;
        }

        /// <summary>
        /// 現在に向かってコメントを取得するための基準日時を取得します。
        /// GetFirstDate と同じスレッドで、番号が resFrom 以下のコメントのうち最も新しい投稿日時を返します。
        /// </summary>
        /// <param name="resFrom">コメント番号の上限。0 以下なら上限なし</param>
        /// <returns>最も新しいコメントの投稿日時。コメントが無い場合は DateTime.MinValue</returns>
        public DateTime GetLastDate(int resFrom)
        {
            NicoCommentEntries comments = GetDateComments();
            if (comments == null)
            {
                return DateTime.MinValue;
            }

            DateTime result = DateTime.MinValue;
            foreach (NicoCommentEntry c in comments.Values)
            {
                if ((resFrom <= 0 || c.No <= resFrom) && c.Date > result)
                {
                    result = c.Date;
                }
            }
            return result;
        }

        /// <summary>
        /// 基準日時を調べるスレッドのコメントを取得します。
        /// </summary>
        /// <returns>コメント。どのスレッドにも無い場合は null</returns>
        private NicoCommentEntries GetDateComments()
        {
            foreach (ThreadEntry entry in new ThreadEntry[] { _commentThread, _optionalThread, _scriptThread, _forkThread })
            {
                if (entry.Comments.Count > 0)
                {
                    return entry.Comments;
                }
            }
            return null;
        }

        #endregion

        #region 結合

        /// <summary>
        /// スレッドを結合します(ThreadMargeOptions.Auto)。
        /// </summary>
        /// <param name="thread">結合データ</param>
        /// <returns>各スレッドで追加されたデータ数の最大値</returns>
        public int Merge(NicoThread thread)
        {
            return Merge(thread, ThreadMargeOptions.Auto);
        }

        /// <summary>
        /// 種類ごとにスレッドを結合します。同じ番号のコメントとボタンは追加しません。
        /// 結合先にまだ無いスレッドは、結合データのスレッドをそのまま取り込みます。
        /// </summary>
        /// <param name="thread">結合データ</param>
        /// <param name="option">書き込み処理オプション</param>
        /// <returns>各スレッドで追加されたデータ数の最大値。追加が無い場合は 0</returns>
        public int Merge(NicoThread thread, ThreadMargeOptions option)
        {
            if (thread == null)
            {
                throw new ArgumentNullException("thread");
            }
            if (thread == this)
            {
                return 0;
            }

            if (_videoId == "")
            {
                _videoId = thread._videoId;
            }
            _viewCount = Math.Max(_viewCount, thread._viewCount);
            _mylistCount = Math.Max(_mylistCount, thread._mylistCount);

            int added = 0;
            added = Math.Max(added, MergeEntry(_forkThread, thread._forkThread, option));
            added = Math.Max(added, MergeEntry(_commentThread, thread._commentThread, option));
            added = Math.Max(added, MergeEntry(_optionalThread, thread._optionalThread, option));
            added = Math.Max(added, MergeEntry(_scriptThread, thread._scriptThread, option));
            return added;
        }

        /// <summary>
        /// 同じ種類のスレッドを結合します。
        /// </summary>
        /// <param name="entry">結合先</param>
        /// <param name="other">結合データ</param>
        /// <param name="option">書き込み処理オプション</param>
        /// <returns>追加されたデータ数</returns>
        private static int MergeEntry(ThreadEntry entry, ThreadEntry other, ThreadMargeOptions option)
        {
            // 応答に無かったスレッドは空のまま(チケットなどを上書きしない)
            if (!other.IsPresent)
            {
                return 0;
            }
            if (!entry.IsPresent)
            {
                return entry.Adopt(other);
            }

            // view_counter の無いスレッド(フォークスレッドだけの応答や保存など)は、
            // スレッドIDが同じなら同じ動画のスレッドとして結合
            if (option == ThreadMargeOptions.Auto
                && entry.ThreadId == other.ThreadId
                && (entry.VideoId == "" || other.VideoId == ""))
            {
                if (entry.VideoId == "")
                {
                    entry.SetVideo(other.VideoId, entry.ViewCount, entry.MylistCount);
                }
                option = ThreadMargeOptions.SameThread;
            }
            return entry.Merge(other, option);
        }

        #endregion

        #region 並べ替え

        /// <summary>
        /// 全スレッドのコメントを並べ替えます。
        /// </summary>
        /// <param name="comparison">比較メソッド</param>
        public void SortComment(Comparison<IKeyValuePair<int, NicoCommentEntry>> comparison)
        {
            if (comparison == null)
            {
                throw new ArgumentNullException("comparison");
            }
            foreach (ThreadEntry entry in Entries)
            {
                entry.Comments.Sort(comparison);
            }
        }

        /// <summary>
        /// 全スレッドのコメントを特定の順番で並べ替えます。
        /// </summary>
        /// <param name="sort">並び替え種別</param>
        public void SortComment(NicoCommentSort sort)
        {
            switch (sort)
            {
                case NicoCommentSort.NoDesc:
                    SortComment(delegate(IKeyValuePair<int, NicoCommentEntry> x, IKeyValuePair<int, NicoCommentEntry> y) { return y.Value.No.CompareTo(x.Value.No); });
                    break;
                case NicoCommentSort.PositonAsc:
                    SortComment(delegate(IKeyValuePair<int, NicoCommentEntry> x, IKeyValuePair<int, NicoCommentEntry> y) { return x.Value.Position.CompareTo(y.Value.Position); });
                    break;
                case NicoCommentSort.PositonDesc:
                    SortComment(delegate(IKeyValuePair<int, NicoCommentEntry> x, IKeyValuePair<int, NicoCommentEntry> y) { return y.Value.Position.CompareTo(x.Value.Position); });
                    break;
                case NicoCommentSort.DateAsc:
                    SortComment(delegate(IKeyValuePair<int, NicoCommentEntry> x, IKeyValuePair<int, NicoCommentEntry> y) { return x.Value.Date.CompareTo(y.Value.Date); });
                    break;
                case NicoCommentSort.DateDesc:
                    SortComment(delegate(IKeyValuePair<int, NicoCommentEntry> x, IKeyValuePair<int, NicoCommentEntry> y) { return y.Value.Date.CompareTo(x.Value.Date); });
                    break;
                default:
                    SortComment(delegate(IKeyValuePair<int, NicoCommentEntry> x, IKeyValuePair<int, NicoCommentEntry> y) { return x.Value.No.CompareTo(y.Value.No); });
                    break;
            }
        }

        /// <summary>
        /// 全スレッドのボタンを並べ替えます。
        /// </summary>
        /// <param name="comparison">比較メソッド</param>
        public void SortButton(Comparison<IKeyValuePair<int, NicoButtonEntry>> comparison)
        {
            if (comparison == null)
            {
                throw new ArgumentNullException("comparison");
            }
            foreach (ThreadEntry entry in Entries)
            {
                entry.Buttons.Sort(comparison);
            }
        }

        /// <summary>
        /// 全スレッドのボタンを特定の順番で並べ替えます(Asc は小さい順、Desc は大きい順)。
        /// </summary>
        /// <param name="sort">並び替え種別</param>
        public void SortButton(NicoButtonSort sort)
        {
            switch (sort)
            {
                case NicoButtonSort.NoDesc:
                    SortButton(delegate(IKeyValuePair<int, NicoButtonEntry> x, IKeyValuePair<int, NicoButtonEntry> y) { return y.Value.No.CompareTo(x.Value.No); });
                    break;
                case NicoButtonSort.CountAsc:
                    SortButton(delegate(IKeyValuePair<int, NicoButtonEntry> x, IKeyValuePair<int, NicoButtonEntry> y) { return x.Value.Count.CompareTo(y.Value.Count); });
                    break;
                case NicoButtonSort.CountDesc:
                    SortButton(delegate(IKeyValuePair<int, NicoButtonEntry> x, IKeyValuePair<int, NicoButtonEntry> y) { return y.Value.Count.CompareTo(x.Value.Count); });
                    break;
                default:
                    SortButton(delegate(IKeyValuePair<int, NicoButtonEntry> x, IKeyValuePair<int, NicoButtonEntry> y) { return x.Value.No.CompareTo(y.Value.No); });
                    break;
            }
        }

        #endregion

        #region 保存

        /// <summary>
        /// 指定した種類のスレッドをコメントログとして保存します。
        /// header、packet 要素(各スレッドの SaveThreadXml の出力)、footer の順に書き込みます。
        /// 書き込みは一時ファイルに行い、完了してから path を置き換えます。
        /// </summary>
        /// <param name="threadType">保存するスレッドの種類(フラグの組み合わせ)</param>
        /// <param name="path">保存先のパス</param>
        /// <param name="encoding">文字エンコーディング</param>
        /// <param name="header">先頭に書き込む文字列(XML 宣言など)</param>
        /// <param name="footer">末尾に書き込む文字列</param>
        public void SaveThreadXml(NicoThreadType threadType, string path, Encoding encoding, string header, string footer)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            if (encoding == null)
            {
                throw new ArgumentNullException("encoding");
            }

            string tempPath = path + ".tmp";
            try
            {
                using (StreamWriter writer = new StreamWriter(tempPath, false, encoding))
                {
                    writer.Write(header ?? "");
                    writer.Write("<packet>\n");
                    foreach (ThreadEntry entry in Entries)
                    {
                        if (entry.IsPresent && (threadType & entry.NicoThreadType) != 0)
                        {
                            entry.SaveThreadXml(writer);
                        }
                    }
                    writer.Write("</packet>\n");
                    writer.Write(footer ?? "");
                }

                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                File.Move(tempPath, path);
            }
            finally
            {
                if (File.Exists(tempPath))
                {
                    File.Delete(tempPath);
                }
            }
        }

        /// <summary>
        /// 指定した種類のスレッドをコメントログとして保存します。
        /// </summary>
        /// <param name="threadType">保存するスレッドの種類(フラグの組み合わせ)</param>
        /// <param name="path">保存先のパス</param>
        /// <param name="encoding">文字エンコーディング名("utf-8" など)</param>
        /// <param name="header">先頭に書き込む文字列(XML 宣言など)</param>
        /// <param name="footer">末尾に書き込む文字列</param>
        public void SaveThreadXml(NicoThreadType threadType, string path, string encoding, string header, string footer)
        {
            SaveThreadXml(threadType, path, Encoding.GetEncoding(encoding), header, footer);
        }

        #endregion

        /// <summary>
        /// コメント件数を表示します。
        /// </summary>
        /// <returns>表示内容</returns>
        public override string ToString()
        {
            return string.Format("Comments = {0}, Fork = {1}, Optional = {2}, NicoScript = {3}", CommentCount, ForkCount, OptionalCount, NicoScriptCount);
        }

        #region ThreadEntry

        /// <summary>
        /// 応答から組み立てるスレッド。NicoThreadEntry の内部情報を設定します。
        /// </summary>
        private sealed class ThreadEntry : NicoThreadEntry
        {
            /// <summary>
            /// thread 要素(またはコメント)を読み込んだか否か。
            /// </summary>
            private bool _present;

            /// <summary>
            /// 空のスレッドを初期化します。サーバー時刻には作成時刻を設定します。
            /// </summary>
            /// <param name="threadType">スレッドの種類</param>
            /// <param name="now">作成時刻</param>
            public ThreadEntry(NicoThreadType threadType, DateTime now)
                : base(threadType)
            {
                _serverTime = now;
                _isFork = (threadType == NicoThreadType.Fork);
            }

            /// <summary>
            /// thread 要素(またはコメント)を読み込んだか否か。
            /// </summary>
            public bool IsPresent
            {
                get
                {
                    return _present;
                }
            }

            /// <summary>
            /// thread 要素の情報を設定します。同じスレッドの thread 要素が続く場合は空でない値で更新します。
            /// </summary>
            /// <param name="thread">thread 要素</param>
            /// <param name="now">読み込み時刻(server_time が無い場合に使用)</param>
            public void SetThread(GetCommentXml.ThreadXml thread, DateTime now)
            {
                DateTime serverTime = (thread.ServerTime > 0) ? TimeHelper.UnixtimeToLocaltime(thread.ServerTime) : now;

                if (!_present || _threadId == "")
                {
                    _threadId = thread.Thread ?? "";
                }
                if (!_present || serverTime > _serverTime)
                {
                    _serverTime = serverTime;
                }
                if (!string.IsNullOrEmpty(thread.Ticket))
                {
                    _ticket = thread.Ticket;
                }
                if (!string.IsNullOrEmpty(thread.ResultCode))
                {
                    _resultCode = thread.ResultCode;
                }
                if (!string.IsNullOrEmpty(thread.Revision))
                {
                    _revision = thread.Revision;
                }
                if (!string.IsNullOrEmpty(thread.ClickRevision))
                {
                    _clickRevision = thread.ClickRevision;
                }
                _present = true;
            }

            /// <summary>
            /// thread 要素の無いコメントを受け取るために、スレッドを有効にします。
            /// </summary>
            /// <param name="threadId">コメントのスレッドID</param>
            /// <param name="now">読み込み時刻</param>
            public void Prepare(string threadId, DateTime now)
            {
                if (!_present)
                {
                    _threadId = threadId;
                    _serverTime = now;
                    _present = true;
                }
            }

            /// <summary>
            /// 動画情報を設定します。
            /// </summary>
            /// <param name="videoId">動画ID</param>
            /// <param name="viewCount">動画再生数</param>
            /// <param name="mylistCount">マイリスト数</param>
            public void SetVideo(string videoId, int viewCount, int mylistCount)
            {
                _videoId = videoId;
                _viewCount = viewCount;
                _mylistCount = mylistCount;
            }

            /// <summary>
            /// コメントを追加します。同じ番号のコメントは追加しません。
            /// </summary>
            /// <param name="chat">chat 要素</param>
            public void AddChat(GetCommentXml.ChatXml chat)
            {
                if (!_comments.ContainsKey(chat.No))
                {
                    _comments.Add(chat.No, new NicoCommentEntry(chat));
                }
            }

            /// <summary>
            /// ボタンを追加します。同じ番号のボタンは追加しません。
            /// </summary>
            /// <param name="button">num_click 要素</param>
            public void AddButton(GetCommentXml.ButtonXml button)
            {
                if (!_buttons.ContainsKey(button.No))
                {
                    _buttons.Add(button.No, new NicoButtonEntry(button));
                }
            }

            /// <summary>
            /// 空のスレッドに、別のスレッドの情報とコメントをすべて取り込みます。
            /// </summary>
            /// <param name="other">取り込むスレッド</param>
            /// <returns>追加されたコメント数とボタン数の大きい方</returns>
            public int Adopt(ThreadEntry other)
            {
                _videoId = other._videoId;
                _threadId = other._threadId;
                _ticket = other._ticket;
                _serverTime = other._serverTime;
                _resultCode = other._resultCode;
                _clickRevision = other._clickRevision;
                _revision = other._revision;
                _viewCount = other._viewCount;
                _mylistCount = other._mylistCount;
                _present = true;

                int addComment = 0;
                foreach (NicoCommentEntry c in other._comments.Values)
                {
                    if (_comments.Add(c.No, c) >= 0)
                    {
                        addComment++;
                    }
                }

                int addButton = 0;
                foreach (NicoButtonEntry b in other._buttons.Values)
                {
                    if (_buttons.Add(b.No, b) >= 0)
                    {
                        addButton++;
                    }
                }

                return Math.Max(addComment, addButton);
            }
        }

        #endregion
    }
}
