namespace WebServiceClient.NicoVideo
{
    using System;
    using System.Xml.Serialization;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 動画情報データのインターフェイスを表します。
    /// </summary>
    [Guid("B8D05694-9B79-4e7d-8417-61AE18BC18BB")]
    public interface IVideoInfoContents
    {
        /// <summary>
        /// 動画API の処理結果を表す XML 形式の文字列を取得します。
        /// </summary>
        [DispId(1)]
        string RawData { get; }

        /// <summary>
        /// 処理された日時を取得します。
        /// </summary>
        [DispId(2)]
        DateTime ApiAccessTime { get; }

        /// <summary>
        /// エラー コードを取得します。
        /// </summary>
        [DispId(3)]
        string ErrorCode { get; }

        /// <summary>
        /// 動画の削除状態を取得します。
        /// </summary>
        [DispId(4)]
        NicoDeletedStatus Deleted { get; }

        /// <summary>
        /// ログインしているかどうかを取得します。
        /// </summary>
        [DispId(5)]
        bool LoggedIn { get; }

        /// <summary>
        /// ログインしているアカウントのユーザー識別子を取得します。
        /// </summary>
        [DispId(6)]
        string UserId { get; }

        /// <summary>
        /// ログインしているアカウントのユーザーネームを取得します。
        /// </summary>
        [DispId(7)]
        string Nickname { get; }

        /// <summary>
        /// 動画の識別子を取得します。
        /// </summary>
        [DispId(8)]
        string VideoId { get; }

        /// <summary>
        /// スレッド識別子を取得します。
        /// </summary>
        [DispId(9)]
        string ThreadId { get; }

        /// <summary>
        /// オプショナルスレッド識別子を取得します。
        /// </summary>
        [DispId(10)]
        string OptionalId { get; }

        /// <summary>
        /// ニコニコスクリプトのスレッド識別子を取得します。
        /// </summary>
        [DispId(11)]
        string NicoScriptId { get; }

        /// <summary>
        /// 動画の長さを取得します。
        /// </summary>
        [DispId(12)]
        int Length { get; }

        /// <summary>
        /// 動画がエコノミーかどうかを取得します。
        /// </summary>
        [DispId(13)]
        bool IsEconomy { get; }

        /// <summary>
        /// 動画がプレミアムかどうかを取得します。
        /// </summary>
        [DispId(14)]
        bool IsPremium { get; }

        /// <summary>
        /// 動画がコミュニティ動画かどうかを取得します。
        /// </summary>
        [DispId(15)]
        bool IsCommunityVideo { get; }

        /// <summary>
        /// 動画を取得するアドレスを取得します。
        /// </summary>
        [DispId(16)]
        string FileUrl { get; }

        /// <summary>
        /// お知らせページのアドレスを取得します。
        /// </summary>
        [DispId(17)]
        string ReportUrl { get; }

        /// <summary>
        /// 動画のコメントを取得するアドレスを取得します。
        /// </summary>
        [DispId(18)]
        string MessageServer { get; }

        /// <summary>
        /// XML に含まれるコメント置換情報を取得します。
        /// </summary>
        [DispId(19)]
        NicoReplaces Replace { get; }

        /// <summary>
        /// NGコメント数を取得します。
        /// </summary>
        [DispId(20)]
        string NgRv { get; }

        /// <summary>
        /// 事前チェック用のアドレスを取得します。
        /// </summary>
        [DispId(21)]
        string hms { get; }

        /// <summary>
        /// 動画を視聴するのに必要なパラメータが含まれた改行コードで結合された文字列を取得します。
        /// </summary>
        [DispId(22)]
        string hmsp { get; }

        /// <summary>
        /// 有料の HTML5プレイヤー向け動画 視聴URLの作成に必要なURL の一部を取得します。
        /// </summary>
        [DispId(23)]
        string hmst { get; }

        /// <summary>
        /// 非同期通信を行うのに必要な認証キーを取得します。
        /// </summary>
        [DispId(24)]
        string hmstk { get; }
    }
}
