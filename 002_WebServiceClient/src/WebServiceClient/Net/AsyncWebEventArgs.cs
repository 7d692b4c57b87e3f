using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// 非同期 Web 要求のイベントに関するデータ (応答と要求の内容) を保持します。
	/// </summary>
	[ComVisible(false)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class AsyncWebEventArgs<TResponse, TContents> : EventArgs
		where TResponse : AsyncWebResponse
	{
		protected TResponse _response;
		protected TContents _contents;

		protected AsyncWebEventArgs(TResponse response, TContents contents)
		{
			_response = response;
			_contents = contents;
		}

		public TResponse Response
		{
			get { return _response; }
		}

		public TContents Contents
		{
			get { return _contents; }
		}
	}
}
