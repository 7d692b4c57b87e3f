using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

using WebServiceClient.Net;
using WebServiceClient;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// GetRelationリクエストから取得したコンテンツのデータを格納するクラスです。
	/// </summary>
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IGetRelationContents))]
	[ComVisible(true)]
	[DebuggerDisplay ("VideoId = {VideoId}, Total = {Total}")]
	public class GetRelationContents : IGetRelationContents
	{
		protected string _rawData;
		protected string _videoId;
		protected string _threadId;
		protected int _total;
		protected NicoRelationSort _sort;
		protected NicoRelationOrder _order;
		protected int _page;
		protected NicoRelations _relations;

		/// <summary>
		/// GetRelationContents クラスの新しいインスタンスを初期化します。
		/// </summary>
		public GetRelationContents() : base()
		{ 
			_rawData = "";
			_videoId = "";
			_threadId = "";
			_relations = new NicoRelations();
		}

		/// <summary>
		/// トランスポートされたデータを取得します。
		/// </summary>
		/// <value>取得できない場合は空文字列。</value>
		public string RawData
		{
			get { return _rawData; }
		}

		/// <summary>
		/// 動画のIDを取得します。
		/// </summary>
		/// <value>取得できない場合は空文字列。</value>
		public string VideoId
		{
			get { return _videoId; }
		}

		/// <summary>
		/// スレッドのIDを取得します。
		/// </summary>
		/// <value>取得できない場合は空文字列。</value>
		public string ThreadId
		{
			get { return _threadId; }
		}

		/// <summary>
		/// 総件数を取得します。
		/// </summary>
		/// <value>取得できない場合は 0。</value>
		public int Total
		{
			get { return _total; }
		}

		/// <summary>
		/// レスポンスの並び順を取得します。
		/// </summary>
		/// <value>取得できない場合は default(NicoRelationSort)。</value>
		public NicoRelationSort Sort
		{
			get { return _sort; }
		}

		/// <summary>
		/// レスポンスの並び順序を取得します。
		/// </summary>
		/// <value>取得できない場合は default(NicoRelationOrder)。</value>
		public NicoRelationOrder Order
		{
			get { return _order; }
		}

		/// <summary>
		/// リクエストのページ番号を取得します。
		/// </summary>
		/// <value>取得できない場合は 0。</value>
		public int Page
		{
			get { return _page; }
		}

		/// <summary>
		/// オススメ動画のリストを取得します。
		/// </summary>
		/// <value>取得できない場合は 空のリスト。</value>
		public NicoRelations Relations
		{
			get { return _relations; }
		}
	}
}
