/*
 * Holds the data of one comment thread (identifiers, ticket, server time, view and mylist counts,
 * and the comment and button collections) and writes it out as a sequence of XML elements.
 * Instances start empty from the constructor and are filled by merging other fetched threads into
 * them with Merge. Merge either joins a thread as the same thread, keeping only entry numbers not
 * yet present, or appends it as a secondary thread under fresh negative numbers. SaveThreadXml
 * streams the result to a writer, while the older GetThreadXml builds the same text in memory in
 * key order.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// ニコ動スレッド参照機能。
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(INicoThreadEntry))]
    [DebuggerDisplay("Comments = {Comments.Count}, Buttons = {Buttons.Count}")]
    public class NicoThreadEntry : INicoThreadEntry
    {
        #region 変数

        /// <summary>
        /// この取得情報に関連付けられている動画ID。
        /// </summary>
        protected string _videoId;

        /// <summary>
        /// スレッドの種類。
        /// </summary>
        protected NicoThreadType _threadType;

        /// <summary>
        /// スレッドID。
        /// </summary>
        protected string _threadId;

        /// <summary>
        /// コメント送信に使用するチケット。
        /// </summary>
        protected string _ticket;

        /// <summary>
        /// サーバーから取得した時刻。
        /// </summary>
        protected DateTime _serverTime;

        /// <summary>
        /// フォーク情報か否か。
        /// </summary>
        protected bool _isFork;

        /// <summary>
        /// 送信結果のコード。
        /// </summary>
        protected string _resultCode;

        /// <summary>
        /// クリック時間。
        /// </summary>
        protected string _clickRevision;

        /// <summary>
        /// 改訂情報。
        /// </summary>
        protected string _revision;

        /// <summary>
        /// 動画再生数。
        /// </summary>
        protected int _viewCount;

        /// <summary>
        /// マイリスト数。
        /// </summary>
        protected int _mylistCount;

        /// <summary>
        /// コメント情報と投稿者コメント情報。
        /// </summary>
        protected NicoCommentEntries _comments;

        /// <summary>
        /// ボタン情報。
        /// </summary>
        protected NicoButtonEntries _buttons;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// ニコ動スレッドインスタンス初期化。
        /// </summary>
        public NicoThreadEntry(NicoThreadType threadType)
        {
            // Strings start empty rather than null because Merge tests emptiness with == "" to
            // decide whether this entry still needs to take its video and thread IDs from the
            // merged data.
            _videoId = "";
            _threadType = threadType;
            _threadId = "";
            _ticket = "";
            _resultCode = "";
            _clickRevision = "";
            _revision = "";

            // Both collections exist from construction, so Merge, the save methods and ToString
            // can read Count, MaxNo, MinNo and Values without null checks.
            _comments = new NicoCommentEntries();
            _buttons = new NicoButtonEntries();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// この取得情報に関連付けられている動画ID。
        /// </summary>
        public string VideoId
        {
            get
            {
                return _videoId;
            }
        }

        /// <summary>
        /// スレッドの種類。
        /// </summary>
        public NicoThreadType NicoThreadType
        {
            get
            {
                return _threadType;
            }
        }

        /// <summary>
        /// スレッドID。
        /// </summary>
        public string ThreadId
        {
            get
            {
                return _threadId;
            }
        }

        /// <summary>
        /// コメント送信に使用するチケット。
        /// </summary>
        public string Ticket
        {
            get
            {
                return _ticket;
            }
        }

        /// <summary>
        /// サーバーから取得した時刻。
        /// </summary>
        public DateTime ServerTime
        {
            // The constructor leaves this at the default DateTime, so the first merged thread with
            // any later time replaces ticket, time and revision fields.
            get
            {
                return _serverTime;
            }
        }

        /// <summary>
        /// クリック時間。
        /// </summary>
        public string ClickRevision
        {
            get
            {
                return _clickRevision;
            }
        }

        /// <summary>
        /// 改訂情報。取得時の最終コメント番号を表します。
		/// 過去ログ取得(?when=)には指定しないでください。
        /// </summary>
        public string Revision
        {
            get
            {
                return _revision;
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
        /// コメント情報と投稿者コメント情報。
        /// </summary>
        public NicoCommentEntries Comments
        {
            get
            {
                return _comments;
            }
        }

        /// <summary>
        /// ボタン情報。
        /// </summary>
        public NicoButtonEntries Buttons
        {
            get
            {
                return _buttons;
            }
        }

        #endregion

        #region 保存

        /// <summary>
        /// コメントログの保存。
        /// </summary>
        /// <param name="writer">書き込み先テキストライター先</param>
        public void SaveThreadXml(StreamWriter writer)
        {
            // スレッド情報
            writer.Write(string.Format("<thread click_revision=\"{0}\" last_res=\"{1}\" resultcode=\"{2}\" revision=\"{3}\" server_time=\"{4}\" thread=\"{5}\" ticket=\"{6}\" type=\"{7}\"/>\n",
                _clickRevision,
                _comments.MaxNo,
                _resultCode,
                _revision,
                TimeHelper.LocaltimeToUnixtime(_serverTime),
                _threadId,
                _ticket,
                _threadType));

            // 視聴回数
            if (!_isFork)
            {
                // The view counter element is written only when the fork flag is false; the thread
                // element above is written in every case.
                writer.Write(string.Format("<view_counter id=\"{0}\" mylist=\"{1}\" video=\"{2}\"/>\n", _videoId, _mylistCount, _viewCount));
            }

            // コメントログを保存
            foreach (NicoCommentEntry c in _comments.Values)
            {
                // Entries are written in the order of Values, whereas GetThreadXml writes in
                // KeyOrderedValues order, so the two outputs can differ in element order.
                writer.Write(c.GetXmlString());
            }

            // ボタンログを保存
            foreach (NicoButtonEntry c in _buttons.Values)
            {
                writer.Write(c.GetXmlString());
            }
        }

        /// <summary>
        /// コメントログをXmlに出力(上下方向は非対応)。
        /// </summary>
        /// <returns>各コメントの表示を含めたXMLデータ</returns>
        [Obsolete("このメソッドはスタックメモリーを大量に消費するため SaveThreadXml メソッドを使用してください。")]
        public StringBuilder GetThreadXml()
        {
            StringBuilder buildLog = new StringBuilder();

            // スレッド情報
            buildLog.AppendFormat("<thread click_revision=\"{0}\" last_res=\"{1}\" resultcode=\"{2}\" revision=\"{3}\" server_time=\"{4}\" thread=\"{5}\" ticket=\"{6}\" type=\"{7}\"/>\n",
                _clickRevision,
                _comments.MaxNo,
                _resultCode,
                _revision,
                TimeHelper.LocaltimeToUnixtime(_serverTime),
                _threadId,
                _ticket,
                _threadType);

            // 視聴回数
            if (!_isFork)
            {
                buildLog.AppendFormat("<view_counter id=\"{0}\" mylist=\"{1}\" video=\"{2}\"/>\n", _videoId, _mylistCount, _viewCount);
            }

            // コメントログを保存
            foreach (NicoCommentEntry c in _comments.KeyOrderedValues)
            {
                // Key order puts negative numbers from merged secondary threads first, before the
                // ordinary ascending comment numbers.
                buildLog.Append(c.GetXmlString());
            }

            // ボタンログを保存
            foreach (NicoButtonEntry c in _buttons.KeyOrderedValues)
            {
                buildLog.Append(c.GetXmlString());
            }

            return buildLog;
        }

        #endregion

        #region 結合

        /// <summary>
        /// 取得したスレッドを結合。
		/// 自動的に結合先の動画IDを決定します。
        /// </summary>
        /// <param name="thread">結合データ</param>
        /// <returns>追加されたデータ数。このメソッドは、追加や上書きが行われない場合、常に 0 を返します</returns>
        public int Merge(NicoThreadEntry thread)
        {
			// 自動
			return Merge(thread, ThreadMargeOptions.Auto);
        }

        /// <summary>
        /// 取得したスレッドを結合。
		/// なお、このメソッドはスレイヴスレッドの動画情報は更新しませんので、
		/// 必要に応じて手動で更新してください。
        /// </summary>
        /// <param name="thread">結合データ</param>
        /// <param name="option">書き込み処理オプション</param>
        /// <returns>追加されたデータ数。このメソッドは、追加や上書きが行われない場合、常に 0 を返します</returns>
        public int Merge(NicoThreadEntry thread, ThreadMargeOptions option)
        {
            // Kept separately so the return value can report the larger of the two counts, not
            // their sum.
            int addCommentCounter =0;
            int addButtonCounter = 0;

            // In Auto mode there is nothing to match on when both video IDs are empty, so nothing
            // is merged and 0 is returned.
            if (option == ThreadMargeOptions.Auto && _videoId == "" && thread.VideoId == "")
            {
                return 0;
            }

            // スレッドの動画IDを合わせる場合 (自動で、結合先が空の場合は結合データに合わせる)
            if (option == ThreadMargeOptions.SameThread || (option == ThreadMargeOptions.Auto && _videoId == "" && _threadId == ""))
            {
                // An empty receiver adopts the incoming IDs; otherwise the incoming thread is
                // overwritten with this entry's IDs, so the argument is changed by this call.
                // After either branch the video IDs are equal, which sends SameThread down the
                // same-thread branch below.
                if (_videoId == "" && _threadId == "")
                {
                    _videoId = thread._videoId;
                    _threadId = thread._threadId;
                }
                else
                {
                    thread._videoId = _videoId;
                    thread._threadId = _threadId;
                }
            }

            // マスタースレッドか否
            if (option != ThreadMargeOptions.Differthread && thread.VideoId == _videoId)
            {
                // 情報の更新
                if (thread.ServerTime > _serverTime)
                {
                    // Ticket, server time, click revision and revision are taken together from
                    // whichever thread is newer, so they always come from one response; equal
                    // times keep the current values.
                    _ticket = thread.Ticket;
                    _serverTime = thread.ServerTime;
                    _clickRevision = thread.ClickRevision;
                    _revision = thread.Revision;
                }

                // Counts only grow: merging an older fetch with a smaller count never lowers them.
                _viewCount = Math.Max(_viewCount, thread.ViewCount);
                _mylistCount = Math.Max(_mylistCount, thread.MylistCount);

                // コメントログ
                foreach (NicoCommentEntry c in thread.Comments.Values)
                {
                    // Comments are keyed by their number; an incoming comment whose number is
                    // already present is dropped and the existing one kept, so merging the same
                    // fetch twice adds nothing and returns 0. The same entry object is inserted,
                    // not a copy.
                    if (!_comments.ContainsKey(c.No))
                    {
                        _comments.Add(c.No, c);
                        addCommentCounter++;
                    }
                }
                foreach (NicoButtonEntry b in thread.Buttons.Values)
                {
                    if (!_buttons.ContainsKey(b.No))
                    {
                        _buttons.Add(b.No, b);
                        addButtonCounter++;
                    }
                }
            }
            else
            {
                // スレイヴスレッドの場合
                int addNo = Math.Min(-1, _comments.MinNo - 1);
                foreach (NicoCommentEntry c in thread.Comments.Values)
                {
                    // Secondary entries are renumbered below every existing key. The start is the
                    // smaller of -1 and the current minimum minus one: with minimum 5 it is -1,
                    // giving -1, -2, -3; with minimum -3 it is -4, giving -4, -5. The incoming
                    // entry objects get their No and ThreadId changed to these values.
                    c.No = addNo;
                    // Each moved entry is relabelled with this entry's thread ID, so it no longer
                    // shows the thread it came from.
                    c.ThreadId = _threadId;
                    _comments.Add(addNo, c);
                    addNo--;
                    addCommentCounter++;
                }

                // Buttons follow the same negative numbering as comments, but from their own
                // minimum, so button and comment numbers are independent.
                int addButton = Math.Min(-1, _buttons.MinNo - 1);
                foreach (NicoButtonEntry c in thread.Buttons.Values)
                {
                    c.No = addButton;
                    c.ThreadId = _threadId;
                    _buttons.Add(addButton, c);
                    addButton--;
                    addButtonCounter++;
                }
            }

            // Returns the larger of the two counts, for example 10 comments and 2 buttons added
            // gives 10; 0 means neither collection gained an entry.
            return Math.Max(addCommentCounter, addButtonCounter);
        }

        #endregion

        /// <summary>
        /// コンテンツ件数を表示します。
        /// </summary>
        /// <returns>表示内容</returns>
        public override string ToString()
        {
            // Produces the same text as the DebuggerDisplay attribute on the class.
            return string.Format("Comments = {0}, Buttons = {1}", _comments.Count, _buttons.Count);
        }
    }
}
