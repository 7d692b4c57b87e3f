/*
 * Disposes objects that implement IDisposable and skips all others, whether given singly, by
 * reference, or as the members of a collection or dictionary.
 */
using System;
using System.Collections;

namespace WebServiceClient {
	[System.Runtime.InteropServices.ComVisible (false)]
	public static class DisposeHelper {
		public static void Dispose(object target) {
			IDisposable disposable = target as IDisposable;
			if(disposable != null){
				disposable.Dispose();
			}
		}
		/// <summary>
		/// Sets the caller's variable to null only after disposing it, so a non-disposable target
		/// keeps its reference.
		/// </summary>
		public static void Dispose(ref object target) {
			IDisposable disposable = target as IDisposable;
			if(disposable != null){
				disposable.Dispose();
				target = null;
			}
		}
		/// <summary>
		/// Disposes the values but not the keys, then empties the dictionary.
		/// </summary>
		public static void Dispose(IDictionary target) {
			Dispose(target.Values);
			target.Clear();
		}
		public static void Dispose(ICollection target) {
			foreach(object t in target){
				IDisposable disposable = t as IDisposable;
				if(disposable != null){
					disposable.Dispose();
				}
			}
		}
	}
}
