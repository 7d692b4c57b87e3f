using System;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// Cookie のインターフェイスを表します。
    /// </summary>
    [Guid("8AE59BD8-CAB5-479f-8E72-6A5A6C757018")]
    public interface IWebCookie {
        [DispId(1)]
        string Comment { get; set; }

        [DispId(2)]
        string CommentUri { get; set; }

        [DispId(3)]
        bool Discard { get; set; }

        [DispId(4)]
        string Domain { get; set; }

        [DispId(5)]
        bool Expired { get; set; }

        [DispId(6)]
        DateTime Expires { get; set; }

        [DispId(7)]
        bool HttpOnly { get; set; }

        [DispId(8)]
        string Name { get; set; }

        [DispId(9)]
        string Path { get; set; }

        [DispId(10)]
        string Port { get; set; }

        [DispId(11)]
        bool Secure { get; set; }

        [DispId(12)]
        DateTime TimeStamp { get; }

        [DispId(13)]
        string Value { get; set; }

        [DispId(14)]
        int Version { get; set; }
    }
}
