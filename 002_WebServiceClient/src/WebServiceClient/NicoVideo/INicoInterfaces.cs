using System;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.InteropServices;

using WebServiceClient;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
    #region INicoFileInfo
    /// <summary>
    /// 動画ファイル情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("771A286F-E7FF-4579-BC79-E9705038332C")]
    public interface INicoFileInfo
    {
        /// <summary>
        /// ローカルファイルのパスを取得または設定します。
        /// </summary>
        [DispId(1)]
        string LocalPath { get; set; }

        /// <summary>
        /// ローカルファイルのサイズを取得します。
        /// </summary>
        [DispId(2)]
        long LocalSize { get; }

        /// <summary>
        /// ローカルファイルの属性を取得または設定します。
        /// </summary>
        [DispId(3)]
        FileAttributes Attributes { get; set; }

        /// <summary>
        /// ローカルファイルが読み取り専用かどうかを取得または設定します。
        /// </summary>
        [DispId(4)]
        bool IsReadOnly { get; set; }

        /// <summary>
        /// ローカルファイルの作成日時を取得または設定します。
        /// </summary>
        [DispId(5)]
        DateTime CreationTime { get; set; }

        /// <summary>
        /// ローカルファイルの最終更新日時を取得または設定します。
        /// </summary>
        [DispId(6)]
        DateTime LastWriteTime { get; set; }

        /// <summary>
        /// ローカルファイルの最終アクセス日時を取得または設定します。
        /// </summary>
        [DispId(7)]
        DateTime LastAccessTime { get; set; }

        /// <summary>
        /// API へのアクセス日時を取得します。
        /// </summary>
        [DispId(8)]
        DateTime ApiAccessTime { get; }

        /// <summary>
        /// 動画の削除状態を取得します。
        /// </summary>
        [DispId(9)]
        NicoDeletedStatus Deleted { get; }

        /// <summary>
        /// 動画 ID を取得します。
        /// </summary>
        [DispId(10)]
        string VideoId { get; }

        /// <summary>
        /// スレッド ID を取得します。
        /// </summary>
        [DispId(11)]
        string ThreadId { get; }

        /// <summary>
        /// オプショナルスレッド ID を取得します。
        /// </summary>
        [DispId(12)]
        string OptionalId { get; }

        /// <summary>
        /// スクリプトスレッド ID を取得します。
        /// </summary>
        [DispId(13)]
        string NicoScriptId { get; }

        /// <summary>
        /// ニコ割 ID を取得します。
        /// </summary>
        [DispId(14)]
        string NicowariId { get; }

        /// <summary>
        /// コミュニティ ID を取得します。
        /// </summary>
        [DispId(15)]
        string CommunityId { get; }

        /// <summary>
        /// コミュニティのグローバル ID を取得します。
        /// </summary>
        [DispId(16)]
        string CommunityGlobalId { get; }

        /// <summary>
        /// 動画タイトルを取得します。
        /// </summary>
        [DispId(17)]
        string Title { get; }

        /// <summary>
        /// 動画説明文を取得します。
        /// </summary>
        [DispId(18)]
        string Description { get; }

        /// <summary>
        /// 動画の種類を取得します。
        /// </summary>
        [DispId(19)]
        string Type { get; }

        /// <summary>
        /// 動画の長さ (秒) を取得します。
        /// </summary>
        [DispId(20)]
        int Seconds { get; }

        /// <summary>
        /// 動画最初の投稿日時を取得します。
        /// </summary>
        [DispId(21)]
        DateTime FirstRetrieve { get; }

        /// <summary>
        /// (過去に取得できた) 最新レスポンスボディを取得します。
        /// </summary>
        [DispId(22)]
        string LastResBody { get; }

        /// <summary>
        /// プレミアム会員かどうかを取得します。
        /// </summary>
        [DispId(23)]
        bool IsPremium { get; }

        /// <summary>
        /// エコノミーモードかどうかを取得します。
        /// </summary>
        [DispId(24)]
        bool IsEconomy { get; }

        /// <summary>
        /// マイメモリーかどうかを取得します。
        /// </summary>
        [DispId(25)]
        bool IsMymemory { get; }

        /// <summary>
        /// 収益化されているかどうかを取得します。
        /// </summary>
        [DispId(26)]
        bool IsMonetized { get; }

        /// <summary>
        /// メッセンジャーかどうかを取得します。
        /// </summary>
        [DispId(27)]
        bool IsMessenger { get; }

        /// <summary>
        /// R-18 動画かどうかを取得します。
        /// </summary>
        [DispId(28)]
        bool IsR18 { get; }

        /// <summary>
        /// コミュニティ動画かどうかを取得します。
        /// </summary>
        [DispId(29)]
        bool IsCommunityVideo { get; }

        /// <summary>
        /// コミュニティスレッドかどうかを取得します。
        /// </summary>
        [DispId(30)]
        bool IsCommunityThread { get; }

        /// <summary>
        /// コミュニティメンバーかどうかを取得します。
        /// </summary>
        [DispId(31)]
        bool IsCommunityMember { get; }

        /// <summary>
        /// スレッドが公開されているかどうかを取得します。
        /// </summary>
        [DispId(32)]
        bool ThreadPublic { get; }

        /// <summary>
        /// チャンネル動画かどうかを取得します。
        /// </summary>
        [DispId(33)]
        bool IsChannel { get; }

        /// <summary>
        /// ニコ割かどうかを取得します。
        /// </summary>
        [DispId(34)]
        bool IsNicowari { get; }

        /// <summary>
        /// 関連動画かどうかを取得します。
        /// </summary>
        [DispId(35)]
        bool IsRelatedVideo { get; }

        /// <summary>
        /// 埋め込み可能かどうかを取得します。
        /// </summary>
        [DispId(36)]
        bool Embeddable { get; }

        /// <summary>
        /// 動画ページの URL を取得します。
        /// </summary>
        [DispId(37)]
        string WatchUrl { get; }

        /// <summary>
        /// サムネイル画像の URL を取得します。
        /// </summary>
        [DispId(38)]
        string ThumbnailUrl { get; }

        /// <summary>
        /// 動画ファイルの URL を取得します。
        /// </summary>
        [DispId(39)]
        string FileUrl { get; }

        /// <summary>
        /// 通報用の URL を取得します。
        /// </summary>
        [DispId(40)]
        string ReportUrl { get; }

        /// <summary>
        /// メッセージサーバーを取得します。
        /// </summary>
        [DispId(41)]
        string MessageServer { get; }

        /// <summary>
        /// 視聴回数を取得します。
        /// </summary>
        [DispId(42)]
        int ViewCount { get; }

        /// <summary>
        /// コメント書き込み回数を取得します。
        /// </summary>
        [DispId(43)]
        int CommentCount { get; }

        /// <summary>
        /// マイリスト登録回数を取得します。
        /// </summary>
        [DispId(44)]
        int MylistCount { get; }

        /// <summary>
        /// 広告情報を取得します。
        /// </summary>
        [DispId(45)]
        NicoAdvertisement Advertisement { get; }

        /// <summary>
        /// スポンサー情報を取得します。
        /// </summary>
        [DispId(46)]
        NicoSponsors Sponsors { get; }

        /// <summary>
        /// タグ情報を取得します。
        /// </summary>
        [DispId(47)]
        NicoTags Tags { get; }

        /// <summary>
        /// 置換ルールを取得します。
        /// </summary>
        [DispId(48)]
        NicoReplaces Replace { get; }
    }
    #endregion

    #region IMylists
    /// <summary>
    /// マイリスト一覧情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("04F677C9-2323-4178-B75A-E30585D15CDD")]
    public interface INicoMylist
    {
        /// <summary>
        /// マイリスト ID を取得します。
        /// </summary>
        [DispId(1)]
        string MylistId { get; }

        /// <summary>
        /// マイリスト名を取得します。
        /// </summary>
        [DispId(2)]
        string MylistName { get; }
    }

    /// <summary>
    /// マイリスト一覧情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("BE06D613-8B7B-4d16-B771-2480960AFEF4")]
    public interface INicoMylists
    {
        /// <summary>
        /// 要素を取得します。
        /// </summary>
        [DispId(0)]
        NicoMylist this[int index] { get; }

        /// <summary>
        /// マイリスト情報の数を取得します。
        /// </summary>
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// 指定のマイリスト ID がマイリスト情報に含まれているかどうかを取得します。
        /// </summary>
        [DispId(2)]
        [Description("指定のマイリスト ID がマイリスト情報に含まれているかどうかを取得します。")]
        bool ContainsKey(string mylistId);

        /// <summary>
        /// マイリスト ID に対応するマイリスト情報を取得します。
        /// </summary>
        [DispId(3)]
        [Description("マイリスト ID に対応するマイリスト情報を取得します。")]
        NicoMylist FindValue(string mylistId);

        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        [DispId(-4)]
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        System.Collections.IEnumerator GetEnumerator();
    }
    #endregion

    #region INicoRelations
    /// <summary>
    /// オススメ動画一覧情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("0A256016-7DBE-4267-8A3B-F72C65D45F78")]
    public interface INicoRelation
    {
        /// <summary>
        /// 動画 ID を取得します。
        /// </summary>
        [DispId(1)]
        string VideoId { get; }

        /// <summary>
        /// 動画の URL を取得します。
        /// </summary>
        [DispId(2)]
        string Url { get; }

        /// <summary>
        /// 動画のサムネイル画像の URL を取得します。
        /// </summary>
        [DispId(3)]
        string Thumbnail { get; }

        /// <summary>
        /// 動画のタイトルを取得します。
        /// </summary>
        [DispId(4)]
        string Title { get; }

        /// <summary>
        /// 動画の投稿日時を取得します。
        /// </summary>
        [DispId(5)]
        DateTime FirstRetrieve { get; }

        /// <summary>
        /// 動画の長さを取得します。
        /// </summary>
        [DispId(6)]
        TimeSpan Length { get; }

        /// <summary>
        /// 動画の視聴数を取得します。
        /// </summary>
        [DispId(7)]
        int View { get; }

        /// <summary>
        /// 動画のコメント数を取得します。
        /// </summary>
        [DispId(8)]
        int Comment { get; }

        /// <summary>
        /// 動画のマイリスト数を取得します。
        /// </summary>
        [DispId(9)]
        int Mylist { get; }
    }

    /// <summary>
    /// オススメ動画一覧情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("663A392F-D3BB-4089-B6ED-C5074961E1B1")]
    public interface INicoRelations
    {
        /// <summary>
        /// 要素を取得します。
        /// </summary>
        [DispId(0)]
        NicoRelation this[int index] { get; }

        /// <summary>
        /// オススメ動画情報の数を取得します。
        /// </summary>
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// 指定の動画 ID がオススメ動画情報に含まれているかどうかを取得します。
        /// </summary>
        [DispId(2)]
        [Description("指定の動画 ID がオススメ動画情報に含まれているかどうかを取得します。")]
        bool ContainsKey(string videoId);

        /// <summary>
        /// 動画 ID に対応するオススメ動画情報を取得します。
        /// </summary>
        [DispId(3)]
        [Description("動画 ID に対応するオススメ動画情報を取得します。")]
        NicoRelation FindValue(string videoId);

        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        [DispId(-4)]
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        System.Collections.IEnumerator GetEnumerator();
    }
    #endregion

    #region INicoReplaces
    /// <summary>
    /// ニコニコ内での NG 設定に関する置換ルールとしての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("2FE45197-5599-4960-BD64-7551E06776DD")]
    public interface INicoReplace
    {
        /// <summary>
        /// 検索文字列を表す System.String を取得します。
        /// </summary>
        [DispId(1)]
        string Search { get; }

        /// <summary>
        /// 置き換え文字列を表す System.String を取得します。
        /// </summary>
        [DispId(2)]
        string Replace { get; }
    }

    /// <summary>
    /// ニコニコ内での NG 設定に関する置換ルールとしての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("C156778C-1AD8-4b33-80A4-203B4DEDA1F2")]
    public interface INicoReplaces
    {
        /// <summary>
        /// 要素を取得します。
        /// </summary>
        [DispId(0)]
        NicoReplace this[int index] { get; }

        /// <summary>
        /// 置換ルールの数を取得します。
        /// </summary>
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// 指定の検索文字列が置換ルールに含まれているかどうかを取得します。
        /// </summary>
        [DispId(2)]
        [Description("指定の検索文字列が置換ルールに含まれているかどうかを取得します。")]
        bool ContainsKey(string search);

        /// <summary>
        /// 検索文字列に対応する置換ルールを取得します。
        /// </summary>
        [DispId(3)]
        [Description("検索文字列に対応する置換ルールを取得します。")]
        NicoReplace FindValue(string search);

        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        [DispId(-4)]
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        System.Collections.IEnumerator GetEnumerator();
    }
    #endregion

    #region INicoSearchTags
    /// <summary>
    /// 動画検索 API から取得できるタグ情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("97FCBBFC-7103-46a9-B697-D962218B3603")]
    public interface INicoSearchTag
    {
        /// <summary>
        /// タグ名 (キーワード) を取得します。
        /// </summary>
        [DispId(1)]
        string Name { get; }

        /// <summary>
        /// タグの使用頻度を取得します。
        /// </summary>
        [DispId(2)]
        int UseFrequency { get; }
    }

    /// <summary>
    /// 動画検索 API から取得できるタグ情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("D63DF5C1-D2EA-4c24-9A30-C35506582B59")]
    public interface INicoSearchTags
    {
        /// <summary>
        /// NicoSearchTag の項目を取得します。
        /// </summary>
        [DispId(0)]
        NicoSearchTag this[int index] { get; }

        /// <summary>
        /// NicoSearchTag の項目数を取得します。
        /// </summary>
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// 指定の動画 ID がタグ情報に含まれているかどうかを取得します。
        /// </summary>
        [DispId(2)]
        [Description("指定の動画 ID がタグ情報に含まれているかどうかを取得します。")]
        bool ContainsKey(string videoId);

        /// <summary>
        /// 動画 ID に対応するタグ情報を取得します。
        /// </summary>
        [DispId(3)]
        [Description("動画 ID に対応するタグ情報を取得します。")]
        NicoSearchTag FindValue(string videoId);

        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        [DispId(-4)]
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        System.Collections.IEnumerator GetEnumerator();
    }
    #endregion

    #region INicoSponsors
    /// <summary>
    /// 動画検索 API から取得できるスポンサー情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("01F3A0D8-6DAF-424e-B68D-9760D5CAB2B5")]
    public interface INicoSponsor
    {
        /// <summary>
        /// スポンサー名を表す文字列を取得します。
        /// </summary>
        [DispId(1)]
        string Name { get; }

        /// <summary>
        /// ポイントを表す System.Int32 を取得します。
        /// </summary>
        [DispId(2)]
        int Point { get; }

        /// <summary>
        /// スポンサー主張文を表す文字列を取得します。
        /// </summary>
        [DispId(3)]
        string Catchphrase { get; }

        /// <summary>
        /// 参加回数を表す数値を取得します。
        /// </summary>
        [DispId(4)]
        int Count { get; }

        /// <summary>
        /// 有効期限を表す日時を取得します。
        /// </summary>
        [DispId(5)]
        DateTime Timestamp { get; }
    }

    /// <summary>
    /// 動画検索 API から取得できるスポンサー情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("3985946C-8D19-4b9d-B2B7-01252EC90D1B")]
    public interface INicoSponsors
    {
        /// <summary>
        /// NicoSponsor の項目を取得します。
        /// </summary>
        [DispId(0)]
        NicoSponsor this[int index] { get; }

        /// <summary>
        /// NicoSponsor の項目数を取得します。
        /// </summary>
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        [DispId(-4)]
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        System.Collections.IEnumerator GetEnumerator();
    }
    #endregion

    #region INicoTags
    /// <summary>
    /// タグ情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("43BCD66F-B51D-4af7-ACFE-4F0F5E00DEDE")]
    public interface INicoTag
    {
        /// <summary>
        /// タグ名を表す文字列を取得します。
        /// </summary>
        [DispId(1)]
        string Name { get; }

        /// <summary>
        /// タグがロックされているかどうかを取得します。
        /// </summary>
        [DispId(2)]
        bool Locked { get; }
    }

    /// <summary>
    /// タグ一覧情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("A53581CA-B29C-4f54-92F3-D3B6C705F4AE")]
    public interface INicoTagList
    {
        /// <summary>
        /// 要素を取得します。
        /// </summary>
        [DispId(0)]
        NicoTag this[int index] { get; }

        /// <summary>
        /// タグ情報の数を取得します。
        /// </summary>
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// 指定のタグ名がタグ情報に含まれているかどうかを取得します。
        /// </summary>
        [DispId(2)]
        [Description("指定のタグ名がタグ情報に含まれているかどうかを取得します。")]
        bool ContainsKey(string name);

        /// <summary>
        /// 指定のタグ名を持つタグ情報を取得します。
        /// </summary>
        [DispId(3)]
        [Description("指定のタグ名を持つタグ情報を取得します。")]
        NicoTag FindValue(string name);

        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        [DispId(-4)]
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// タグ情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("B9B2E212-4868-4843-B888-4BF5DE041F53")]
    public interface INicoTags
    {
        /// <summary>
        /// 指定のロケールに対応するタグ一覧を取得します。
        /// </summary>
        [DispId(0)]
        NicoTagList this[LocaleCode locale] { get; }

        /// <summary>
        /// 日本の一般タグ一覧を取得します。
        /// </summary>
        [DispId(1)]
        NicoTagList Japan { get; }

        /// <summary>
        /// 台湾の一般タグ一覧を取得します。
        /// </summary>
        [DispId(2)]
        NicoTagList Taiwan { get; }

        /// <summary>
        /// スペインの一般タグ一覧を取得します。
        /// </summary>
        [DispId(3)]
        NicoTagList Spanien { get; }

        /// <summary>
        /// ドイツの一般タグ一覧を取得します。
        /// </summary>
        [DispId(4)]
        NicoTagList Deutschland { get; }

        /// <summary>
        /// 保持している一般タグ一覧の数を取得します。
        /// </summary>
        [DispId(5)]
        int Count { get; }

        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        [DispId(-4)]
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        System.Collections.IEnumerator GetEnumerator();
    }
    #endregion

    #region INicoThreads
    /// <summary>
    /// スレッド情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("F8034F99-1645-4056-8C60-9F7DDE36A6FB")]
    public interface INicoThread
    {
        /// <summary>
        /// 動画 ID を取得します。
        /// </summary>
        [DispId(1)]
        string VideoId { get; }

        /// <summary>
        /// 動画再生回数を取得します。
        /// </summary>
        [DispId(2)]
        int ViewCount { get; }

        /// <summary>
        /// マイリスト登録回数を取得します。
        /// </summary>
        [DispId(3)]
        int MylistCount { get; }

        /// <summary>
        /// フォークスレッド情報を取得します。
        /// </summary>
        [DispId(4)]
        NicoThreadEntry ForkThread { get; }

        /// <summary>
        /// コメントスレッド情報を取得します。
        /// </summary>
        [DispId(5)]
        NicoThreadEntry CommentThread { get; }

        /// <summary>
        /// オプショナルスレッド情報を取得します。
        /// </summary>
        [DispId(6)]
        NicoThreadEntry OptionalThread { get; }

        /// <summary>
        /// スクリプトスレッドを取得します。
        /// </summary>
        [DispId(7)]
        NicoThreadEntry ScriptThread { get; }

        /// <summary>
        /// フォークスレッドのコメント数を取得します。
        /// </summary>
        [DispId(8)]
        int ForkCount { get; }

        /// <summary>
        /// コメントスレッドのコメント数を取得します。
        /// </summary>
        [DispId(9)]
        int CommentCount { get; }

        /// <summary>
        /// オプショナルスレッドのコメント数を取得します。
        /// </summary>
        [DispId(10)]
        int OptionalCount { get; }

        /// <summary>
        /// スクリプトスレッドのコメント数を取得します。
        /// </summary>
        [DispId(11)]
        int NicoScriptCount { get; }

        /// <summary>
        /// 過去に向かってコメントを取得するための基準日時を取得します。
        /// </summary>
        [DispId(12)]
        [Description("過去に向かってコメントを取得するための基準日時を取得します。")]
        DateTime GetFirstDate();

        /// <summary>
        /// 現在に向かってコメントを取得するための基準日時を取得します。
        /// </summary>
        [DispId(13)]
        [Description("現在に向かってコメントを取得するための基準日時を取得します。")]
        DateTime GetLastDate(int resFrom);

        /// <summary>
        /// スレッド情報をマージします。
        /// </summary>
        [DispId(14)]
        [Description("スレッド情報をマージします。")]
        int Merge(NicoThread thread);

        /// <summary>
        /// スレッド情報をマージします。
        /// </summary>
        [DispId(15)]
        [Description("スレッド情報をマージします。")]
        int Merge(NicoThread thread, ThreadMargeOptions option);

        /// <summary>
        /// すべてのコメントを特定の順番でソートします。
        /// </summary>
        [DispId(16)]
        [Description("すべてのコメントを特定の順番でソートします。")]
        void SortComment(NicoCommentSort sort);

        /// <summary>
        /// すべてのボタンを特定の順番でソートします。
        /// </summary>
        [DispId(17)]
        [Description("すべてのボタンを特定の順番でソートします。")]
        void SortButton(NicoButtonSort sort);

        /// <summary>
        /// スレッド情報をXML形式でファイルに出力します。
        /// </summary>
        [DispId(18)]
        [Description("スレッド情報をXML形式でファイルに出力します。")]
        void SaveThreadXml(
            NicoThreadType threadType,
            string path,
            string encoding,
            string header,
            string footer
            );
    }

    /// <summary>
    /// スレッド情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("9000735F-AD73-473e-99C2-E2F78AFBABC8")]
    public interface INicoThreadEntry
    {
        /// <summary>
        /// 動画 ID を取得します。
        /// </summary>
        [DispId(1)]
        string VideoId { get; }

        /// <summary>
        /// スレッドの種類を取得します。
        /// </summary>
        [DispId(2)]
        NicoThreadType NicoThreadType { get; }

        /// <summary>
        /// スレッド ID を取得します。
        /// </summary>
        [DispId(3)]
        string ThreadId { get; }

        /// <summary>
        /// スレッドチケットを取得します。
        /// </summary>
        [DispId(4)]
        string Ticket { get; }

        /// <summary>
        /// 現在のサーバー時刻を取得します。
        /// </summary>
        [DispId(5)]
        DateTime ServerTime { get; }

        /// <summary>
        /// ユーザー操作のリビジョンを取得します。
        /// </summary>
        [DispId(6)]
        string ClickRevision { get; }

        /// <summary>
        /// 取得結果のリビジョンを取得します。
        /// </summary>
        [DispId(7)]
        string Revision { get; }

        /// <summary>
        /// 動画再生回数を取得します。
        /// </summary>
        [DispId(8)]
        int ViewCount { get; }

        /// <summary>
        /// マイリスト登録回数を取得します。
        /// </summary>
        [DispId(9)]
        int MylistCount { get; }

        /// <summary>
        /// フォークスレッドのコメント情報を取得します。
        /// </summary>
        [DispId(10)]
        NicoCommentEntries Comments { get; }

        /// <summary>
        /// フォークスレッドの独自ボタン情報を取得します。
        /// </summary>
        [DispId(11)]
        NicoButtonEntries Buttons { get; }

        /// <summary>
        /// スレッド情報をマージします。
        /// </summary>
        [DispId(12)]
        [Description("スレッド情報をマージします。")]
        int Merge(NicoThreadEntry thread);

        /// <summary>
        /// スレッド情報をマージします。
        /// </summary>
        [DispId(13)]
        [Description("スレッド情報をマージします。")]
        int Merge(NicoThreadEntry thread, ThreadMargeOptions option);
    }
    #endregion

    #region INicoThumbnails
    /// <summary>
    /// 動画検索 API から取得できるサムネイル情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("F0DE949C-A006-4983-B066-D37B2D3C1865")]
    public interface INicoThumbnail
    {
        /// <summary>
        /// XML 原文を表す文字列を取得します。
        /// </summary>
        [DispId(1)]
        string RawData { get; }

        /// <summary>
        /// 動画 ID を表す文字列を取得します。
        /// </summary>
        [DispId(2)]
        string VideoId { get; }

        /// <summary>
        /// 動画タイトルを表す文字列を取得します。
        /// </summary>
        [DispId(3)]
        string Title { get; }

        /// <summary>
        /// 動画説明文を表す文字列を取得します。
        /// </summary>
        [DispId(4)]
        string Description { get; }

        /// <summary>
        /// 動画長を表す数値を取得します。
        /// </summary>
        [DispId(5)]
        int Length { get; }

        /// <summary>
        /// 動画最初の投稿日時を取得します。
        /// </summary>
        [DispId(6)]
        DateTime FirstRetrieve { get; }

        /// <summary>
        /// (過去に取得できた) 最新レスポンスボディを表す文字列を取得します。
        /// </summary>
        [DispId(7)]
        string LastResBody { get; }

        /// <summary>
        /// 動画ページの URL を表す文字列を取得します。
        /// </summary>
        [DispId(8)]
        string WatchUrl { get; }

        /// <summary>
        /// サムネイル取得 API の URL を表す文字列を取得します。
        /// </summary>
        [DispId(9)]
        string ThumbnailUrl { get; }

        /// <summary>
        /// 視聴回数を表す数値を取得します。
        /// </summary>
        [DispId(10)]
        int ViewCount { get; }

        /// <summary>
        /// コメント書き込み回数を表す数値を取得します。
        /// </summary>
        [DispId(11)]
        int CommentCount { get; }

        /// <summary>
        /// マイリスト登録回数を表す数値を取得します。
        /// </summary>
        [DispId(12)]
        int MylistCount { get; }

        /// <summary>
        /// サムネイル画像を表すオブジェクトを取得します。
        /// </summary>
        [DispId(13)]
        object Image { get; }

        /// <summary>
        /// 広告情報を取得します。
        /// </summary>
        [DispId(14)]
        NicoAdvertisement Advertisement { get; }
    }

    /// <summary>
    /// 動画検索 API から取得できるサムネイル情報としての基本機能を表すインターフェイスです。
    /// </summary>
    [Guid("8CE79C88-1B62-4810-892A-B91AF7D1C638")]
    public interface INicoThumbnails
    {
        /// <summary>
        /// 要素を取得します。
        /// </summary>
        [DispId(0)]
        NicoThumbnail this[int index] { get; }

        /// <summary>
        /// サムネイル情報の数を取得します。
        /// </summary>
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// 指定の動画 ID がサムネイル情報に含まれているかどうかを取得します。
        /// </summary>
        [DispId(2)]
        [Description("指定の動画 ID がサムネイル情報に含まれているかどうかを取得します。")]
        bool ContainsKey(string videoId);

        /// <summary>
        /// 動画 ID に対応するサムネイル情報を取得します(読み取り専用)。
        /// </summary>
        [DispId(3)]
        [Description("動画 ID に対応するサムネイル情報を取得します(読み取り専用)。")]
        NicoThumbnail FindValue(string videoId);

        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        [DispId(-4)]
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        System.Collections.IEnumerator GetEnumerator();
    }
    #endregion
}
