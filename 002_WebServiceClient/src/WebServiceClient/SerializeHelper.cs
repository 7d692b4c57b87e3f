using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace WebServiceClient
{
    /// <summary>
    /// XML シリアル化に関する機能を提供します。
    /// </summary>
    /// <remarks>
    /// ntfsStream 引数が true のとき、ファイルは <see cref="StreamHelper.GetNtfsFileStream(string, FileMode, FileAccess)"/> で開くため、
    /// パスに NTFS の代替データストリーム ("ファイル名:ストリーム名") を指定できます
    /// (Linux/Mono ではその名前の通常のファイルになります)。false のときは通常の <see cref="FileStream"/> で開きます。
    /// </remarks>
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class SerializeHelper
    {
        #region Fields

        /// <summary>
        /// ルート要素を指定した XmlSerializer のキャッシュ (指定のたびに生成すると動的アセンブリが増え続けるため)。
        /// </summary>
        private static readonly Dictionary<string, XmlSerializer> _serializers = new Dictionary<string, XmlSerializer>();

        #endregion

        #region Deserialize

        /// <summary>
        /// XML ファイルを逆シリアル化します。
        /// </summary>
        /// <typeparam name="T">逆シリアル化する型</typeparam>
        /// <param name="path">XML ファイルのパス</param>
        /// <param name="ntfsStream">true の場合、NTFS ストリームとして開きます (パスに代替データストリームを指定できます)。</param>
        /// <returns>逆シリアル化したオブジェクト</returns>
        /// <exception cref="IOException">ファイルを開けませんでした。</exception>
        /// <exception cref="InvalidOperationException">XML を逆シリアル化できませんでした。</exception>
        public static T XmlDeserialize<T>(string path, bool ntfsStream)
        {
            using (Stream stream = OpenRead(path, ntfsStream))
            {
                return (T)GetSerializer(typeof(T), null).Deserialize(stream);
            }
        }

        /// <summary>
        /// XML 文字列を、ルート要素を指定して逆シリアル化します。
        /// </summary>
        /// <typeparam name="T">逆シリアル化する型</typeparam>
        /// <param name="source">XML 文字列</param>
        /// <param name="root">ルート要素 (null の場合は型の既定)</param>
        /// <returns>逆シリアル化したオブジェクト</returns>
        /// <exception cref="InvalidOperationException">XML を逆シリアル化できませんでした。</exception>
        public static T XmlDeserialize<T>(string source, XmlRootAttribute root)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            using (StringReader reader = new StringReader(source))
            {
                return (T)GetSerializer(typeof(T), root).Deserialize(reader);
            }
        }

        #endregion

        #region Serialize

        /// <summary>
        /// オブジェクトを XML ファイルにシリアル化します。既存のファイルは上書きします。
        /// </summary>
        /// <param name="value">シリアル化するオブジェクト</param>
        /// <param name="path">XML ファイルのパス</param>
        /// <param name="encoding">XML ファイルの文字エンコーディング (null の場合は UTF-8)</param>
        /// <param name="ntfsStream">true の場合、NTFS ストリームとして開きます (パスに代替データストリームを指定できます)。</param>
        /// <exception cref="IOException">ファイルを開けませんでした。</exception>
        public static void XmlSerialize(object value, string path, Encoding encoding, bool ntfsStream)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = encoding ?? new UTF8Encoding(false);
            settings.Indent = true;

            using (Stream stream = OpenWrite(path, ntfsStream))
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                GetSerializer(value.GetType(), null).Serialize(writer, value);
            }
        }

        #endregion

        #region Private Methods

        private static Stream OpenRead(string path, bool ntfsStream)
        {
            if (ntfsStream)
            {
                return StreamHelper.GetNtfsFileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        private static Stream OpenWrite(string path, bool ntfsStream)
        {
            if (ntfsStream)
            {
                return StreamHelper.GetNtfsFileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            return new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
        }

        private static XmlSerializer GetSerializer(Type type, XmlRootAttribute root)
        {
            if (root == null)
            {
                // 型だけを指定した XmlSerializer は .NET が内部でキャッシュします
                return new XmlSerializer(type);
            }

            string key = type.AssemblyQualifiedName + "|" + root.ElementName + "|" + root.Namespace + "|" + root.DataType + "|" + root.IsNullable;
            lock (_serializers)
            {
                XmlSerializer serializer;
                if (!_serializers.TryGetValue(key, out serializer))
                {
                    serializer = new XmlSerializer(type, root);
                    _serializers.Add(key, serializer);
                }
                return serializer;
            }
        }

        #endregion
    }
}
