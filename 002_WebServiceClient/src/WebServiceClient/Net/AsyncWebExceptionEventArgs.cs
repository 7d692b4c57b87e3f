/*
 * Carries the outcome of one asynchronous web access task to event handlers: the task ID, plus the
 * exception it threw or null on success. The one stored exception is exposed in two ways: as a raw
 * Exception through the public property, and as an ExceptionInfo through the explicit
 * implementation of the COM default interface.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace WebServiceClient.Net
{
    /// <summary>
    /// 非同期アクセスのイベントの引数を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IAsyncWebExceptionEventArgs))]
    [DebuggerDisplay("TaskId = {TaskId}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AsyncWebExceptionEventArgs : EventArgs, IAsyncWebExceptionEventArgs
    {
        protected int _taskId;
        protected Exception _exception;

        /// <summary>
        /// 指定したタスクIDと例外情報を使用して、<see cref="AsyncWebExceptionEventArgs"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="taskId">非同期アクセスタスクを識別するタスクID。</param>
        /// <param name="exception">非同期アクセスでスロー例外。</param>
        public AsyncWebExceptionEventArgs(int taskId, Exception exception)
        {
            _taskId = taskId;
            // Null is accepted here and means the task succeeded.
            _exception = exception;
        }

        /// <summary>
        /// 非同期アクセスタスクを識別するタスクIDを取得します。
        /// </summary>
        /// <returns>非同期アクセスタスクを識別するタスクID。</returns>
        public virtual int TaskId
        {
            get { return _taskId; }
        }

        /// <summary>
        /// 非同期アクセスでスローされた例外の情報を取得します。
        /// </summary>
        /// <returns>非同期アクセスでスローされた例外。非同期タスクの完了に成功している場合は<b>null</b>。</returns>
        public virtual Exception Error
        {
            get { return _exception; }
        }

        /// <summary>
        /// 非同期アクセスでスローされた例外の情報を取得します。
        /// </summary>
        /// <returns>非同期アクセスでスローされた例外。非同期タスクの完了に成功している場合は<b>null</b>。</returns>
        ExceptionInfo IAsyncWebExceptionEventArgs.Error
        {
            // A new ExceptionInfo is built on every read, so two reads return different objects; a
            // null exception yields null rather than an empty wrapper.
            get { return _exception != null ? new ExceptionInfo(_exception) : null; }
        }
    }

}
