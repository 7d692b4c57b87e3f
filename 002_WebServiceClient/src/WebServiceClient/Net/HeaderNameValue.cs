using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// HTTP ヘッダのフィールド名と値を定義します。
    /// </summary>
    [ClassInterface( ClassInterfaceType.None )]
    [ComDefaultInterface( typeof( IHeaderNameValue ) )]
    [ComVisible( true )]
    public class HeaderNameValue : IHeaderNameValue {
        private string _name;
        private string _value;

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="name">ヘッダ フィールド名</param>
        /// <param name="value">ヘッダ フィールド値</param>
        internal HeaderNameValue( string name, string value ) {
            this._name = name;
            this._value = value;
        }

        /// <summary>
        /// ヘッダ フィールド名を取得します。
        /// </summary>
        public string Name {
            get { return this._name; }
        }

        /// <summary>
        /// ヘッダ フィールド値を取得します。
        /// </summary>
        public string Value {
            get { return this._value; }
        }
    }
}
