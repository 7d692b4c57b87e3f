/*
 * Holds one HttpConfigration and one FtpConfigration, creates both in the constructor, and exposes
 * them through properties that throw once the object is disposed. Dispose releases both together,
 * and Clone builds a new instance around copies of each.
 */
using System;
using System.ComponentModel;

namespace WebServiceClient.Net
{
	[System.Runtime.InteropServices.ComVisible(false)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SessionInfo : IDisposable
	{
		private bool _disposing;

		HttpConfigration _httpSessionInfo;		
		FtpConfigration _ftpSessionInfo;		

		public SessionInfo()
		{
			_httpSessionInfo = new HttpConfigration();
			_ftpSessionInfo = new FtpConfigration();
		}

		[Browsable(false)]
		public virtual bool Disposing
		{
			get { return _disposing; }
		}

		public virtual void Dispose()
		{
			// A repeat call does nothing; the flag is set only after both objects are disposed and
			// released.
			if ( _disposing == false ) 
			{
				_httpSessionInfo.Dispose();
				_httpSessionInfo = null;

				_ftpSessionInfo.Dispose();
				_ftpSessionInfo = null;

				_disposing = true;

				GC.SuppressFinalize( this );
			}
		}

		/// <summary>
		/// Http, Ftp and Clone call this guard, so using them after Dispose throws
		/// ObjectDisposedException carrying the runtime type name.
		/// </summary>
		protected void RaiseExceptionIfDisposed()
		{
			if ( _disposing == true )
			{
				throw new ObjectDisposedException( this.GetType().ToString() );
			}
		}

		public HttpConfigration Http
		{
			get 
			{
				RaiseExceptionIfDisposed();
				return _httpSessionInfo;
			}
		}

		public FtpConfigration Ftp
		{
			get 
			{
				RaiseExceptionIfDisposed();
				return _ftpSessionInfo;
			}
		}

		/// <summary>
		/// Clone.
		/// </summary>
		/// <returns>SessionInfo object</returns>
		public SessionInfo Clone()
		{
			RaiseExceptionIfDisposed();
			
			SessionInfo dsSession = new SessionInfo();
			// The objects created by the new instance's constructor are disposed before being
			// replaced by clones of this instance's ones.
			dsSession._httpSessionInfo.Dispose();
			dsSession._ftpSessionInfo.Dispose();
	
			dsSession._httpSessionInfo = _httpSessionInfo.Clone();
			dsSession._ftpSessionInfo = _ftpSessionInfo.Clone();
			return dsSession;
		}

	}
}
