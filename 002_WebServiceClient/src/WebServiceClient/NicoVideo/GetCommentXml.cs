using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// メッセージサーバーの応答と保存したコメントログ(packet 要素)の XML 要素。
    /// </summary>
    /// <remarks>
    /// 空白だけのコメント本文も残すため、XmlSerializer ではなく XmlReader で読み込みます。
    /// </remarks>
    [DebuggerDisplay("Items = {Items.Length}")]
    internal sealed class GetCommentXml
    {
        #region 変数

        /// <summary>
        /// packet 直下の thread、view_counter、chat、num_click 要素(文書中の順番どおり)。
        /// その他の要素は読み飛ばします。
        /// </summary>
        public object[] Items = new object[0];

        #endregion

        #region 読み込み

        /// <summary>
        /// ストリームから packet 要素を読み込みます。ストリームは閉じません。
        /// </summary>
        /// <param name="stream">読み込むストリーム</param>
        /// <returns>読み込んだ XML 要素</returns>
        /// <exception cref="XmlException">XML として読めないか、ルート要素が packet ではありません。</exception>
        public static GetCommentXml Load(Stream stream)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.CheckCharacters = false;
            settings.CloseInput = false;
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;

            List<object> items = new List<object>();
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element || reader.LocalName != "packet")
                {
                    throw new XmlException("packet 要素がありません。");
                }

                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element || reader.Depth != 1)
                    {
                        continue;
                    }

                    switch (reader.LocalName)
                    {
                        case "thread":
                            items.Add(new ThreadXml(reader));
                            break;
                        case "view_counter":
                            items.Add(new ViewCounterXml(reader));
                            break;
                        case "chat":
                            items.Add(new ChatXml(reader));
                            break;
                        case "num_click":
                            items.Add(new ButtonXml(reader));
                            break;
                    }
                }
            }

            GetCommentXml packet = new GetCommentXml();
            packet.Items = items.ToArray();
            return packet;
        }

        /// <summary>
        /// 文字列属性を取得します。
        /// </summary>
        /// <param name="reader">要素の位置にあるリーダー</param>
        /// <param name="name">属性名</param>
        /// <returns>属性値。無い場合は空文字列</returns>
        private static string GetString(XmlReader reader, string name)
        {
            return reader.GetAttribute(name) ?? "";
        }

        /// <summary>
        /// 整数属性を取得します。
        /// </summary>
        /// <param name="reader">要素の位置にあるリーダー</param>
        /// <param name="name">属性名</param>
        /// <returns>属性値。無いか数値でない場合は 0</returns>
        private static int GetInt(XmlReader reader, string name)
        {
            int value;
            return int.TryParse(reader.GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// 整数属性(UNIX 時刻)を取得します。
        /// </summary>
        /// <param name="reader">要素の位置にあるリーダー</param>
        /// <param name="name">属性名</param>
        /// <returns>属性値。無いか数値でない場合は 0</returns>
        private static long GetLong(XmlReader reader, string name)
        {
            long value;
            return long.TryParse(reader.GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// 要素の本文(テキスト、CDATA、空白)を取得し、終了タグまで読み進めます。
        /// </summary>
        /// <param name="reader">要素の位置にあるリーダー</param>
        /// <returns>本文</returns>
        private static string ReadText(XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                return "";
            }

            StringBuilder text = new StringBuilder();
            int depth = reader.Depth;
            while (reader.Read() && !(reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth))
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                    case XmlNodeType.Whitespace:
                    case XmlNodeType.SignificantWhitespace:
                        text.Append(reader.Value);
                        break;
                }
            }
            return text.ToString();
        }

        #endregion

        #region ThreadXml

        /// <summary>
        /// スレッド情報(thread 要素)。
        /// </summary>
        [DebuggerDisplay("Thread = {Thread}, Fork = {Fork}, Type = {Type}")]
        internal sealed class ThreadXml
        {
            /// <summary>
            /// スレッドID(thread)。
            /// </summary>
            public string Thread;

            /// <summary>
            /// フォーク情報なら "1"(fork)。
            /// </summary>
            public string Fork;

            /// <summary>
            /// 保存したコメントログのスレッドの種類(type。NicoThreadType の名前)。サーバーの応答にはありません。
            /// </summary>
            public string Type;

            /// <summary>
            /// 結果のコード(resultcode)。
            /// </summary>
            public string ResultCode;

            /// <summary>
            /// コメント送信に使用するチケット(ticket)。
            /// </summary>
            public string Ticket;

            /// <summary>
            /// 改訂情報(revision)。
            /// </summary>
            public string Revision;

            /// <summary>
            /// クリック時間(click_revision)。
            /// </summary>
            public string ClickRevision;

            /// <summary>
            /// サーバー時刻(server_time。UNIX 時刻)。無い場合は 0。
            /// </summary>
            public long ServerTime;

            /// <summary>
            /// thread 要素を読み込みます。
            /// </summary>
            /// <param name="reader">thread 要素の位置にあるリーダー</param>
            public ThreadXml(XmlReader reader)
            {
                Thread = GetString(reader, "thread");
                Fork = GetString(reader, "fork");
                Type = GetString(reader, "type");
                ResultCode = GetString(reader, "resultcode");
                Ticket = GetString(reader, "ticket");
                Revision = GetString(reader, "revision");
                ClickRevision = GetString(reader, "click_revision");
                ServerTime = GetLong(reader, "server_time");
            }
        }

        #endregion

        #region ViewCounterXml

        /// <summary>
        /// 視聴回数(view_counter 要素)。
        /// </summary>
        [DebuggerDisplay("Id = {Id}, Video = {Video}, Mylist = {Mylist}")]
        internal sealed class ViewCounterXml
        {
            /// <summary>
            /// 動画ID(id)。
            /// </summary>
            public string Id;

            /// <summary>
            /// 動画再生数(video)。
            /// </summary>
            public int Video;

            /// <summary>
            /// マイリスト数(mylist)。
            /// </summary>
            public int Mylist;

            /// <summary>
            /// view_counter 要素を読み込みます。
            /// </summary>
            /// <param name="reader">view_counter 要素の位置にあるリーダー</param>
            public ViewCounterXml(XmlReader reader)
            {
                Id = GetString(reader, "id");
                Video = GetInt(reader, "video");
                Mylist = GetInt(reader, "mylist");
            }
        }

        #endregion

        #region ChatXml

        /// <summary>
        /// コメント(chat 要素)。
        /// </summary>
        [DebuggerDisplay("No = {No}, Value = {Value}")]
        internal sealed class ChatXml
        {
            /// <summary>
            /// スレッドID(thread)。
            /// </summary>
            public string ThreadId;

            /// <summary>
            /// コメント番号(no)。
            /// </summary>
            public int No;

            /// <summary>
            /// 再生位置(vpos。1/100 秒)。
            /// </summary>
            public int Position;

            /// <summary>
            /// 投稿日時(date。UNIX 時刻)。
            /// </summary>
            public long Date;

            /// <summary>
            /// コマンド(mail)。
            /// </summary>
            public string Mail;

            /// <summary>
            /// ユーザーID(user_id)。
            /// </summary>
            public string UserId;

            /// <summary>
            /// プレミアム会員なら "1"(premium)。
            /// </summary>
            public string IsPremium;

            /// <summary>
            /// 匿名(184)なら "1"(anonymity)。
            /// </summary>
            public string Anonymous;

            /// <summary>
            /// 削除状態(deleted)。
            /// </summary>
            public int Deleted;

            /// <summary>
            /// フォーク情報なら "1"(fork)。
            /// </summary>
            public string Fork;

            /// <summary>
            /// コメント本文。
            /// </summary>
            public string Value;

            /// <summary>
            /// chat 要素を読み込み、終了タグまで読み進めます。
            /// </summary>
            /// <param name="reader">chat 要素の位置にあるリーダー</param>
            public ChatXml(XmlReader reader)
            {
                ThreadId = GetString(reader, "thread");
                No = GetInt(reader, "no");
                Position = GetInt(reader, "vpos");
                Date = GetLong(reader, "date");
                Mail = GetString(reader, "mail");
                UserId = GetString(reader, "user_id");
                IsPremium = GetString(reader, "premium");
                Anonymous = GetString(reader, "anonymity");
                Deleted = GetInt(reader, "deleted");
                Fork = GetString(reader, "fork");
                Value = ReadText(reader);
            }
        }

        #endregion

        #region ButtonXml

        /// <summary>
        /// ボタン(num_click 要素)。
        /// </summary>
        [DebuggerDisplay("No = {No}, Count = {Count}")]
        internal sealed class ButtonXml
        {
            /// <summary>
            /// スレッドID(thread)。
            /// </summary>
            public string ThreadId;

            /// <summary>
            /// コメント番号(no)。
            /// </summary>
            public int No;

            /// <summary>
            /// 押された数(count)。
            /// </summary>
            public int Count;

            /// <summary>
            /// num_click 要素を読み込みます。
            /// </summary>
            /// <param name="reader">num_click 要素の位置にあるリーダー</param>
            public ButtonXml(XmlReader reader)
            {
                ThreadId = GetString(reader, "thread");
                No = GetInt(reader, "no");
                Count = GetInt(reader, "count");
            }
        }

        #endregion
    }
}
