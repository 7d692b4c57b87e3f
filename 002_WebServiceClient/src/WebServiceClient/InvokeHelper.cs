/*
 * Runs a callback on the thread that owns an ISynchronizeInvoke target. When the target reports
 * InvokeRequired, Invoke wraps itself in a delegate and passes the same arguments to
 * invoker.Invoke. The call then re-enters on the owning thread, where InvokeRequired is false, so
 * the callback runs there directly. A null invoker runs the callback on the calling thread, and a
 * null callback does nothing. The generic class does the same for handlers that take a sender and
 * event args.
 */
using System;
using System.ComponentModel;

namespace WebServiceClient
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class InvokeHelper
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected InvokeHelper() { }
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void EventArgsInvoker(ISynchronizeInvoke invoker, EventHandler callback);

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void EventHandler();

        public static void Invoke(ISynchronizeInvoke invoker, EventHandler callback)
        {
            if (callback != null)
            {
                if (invoker != null && invoker.InvokeRequired)
                {
                    // ISynchronizeInvoke.Invoke blocks the caller until the callback finishes on
                    // the owning thread. The array must list arguments in EventArgsInvoker's
                    // parameter order.
                    invoker.Invoke(new EventArgsInvoker(Invoke), new object[] { invoker, callback });
                    // Returning here keeps the callback from running a second time on the calling
                    // thread.
                    return;
                }
                callback();
            }
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class InvokeHelper<TSender, TEventArgs>
        where TSender : class
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected InvokeHelper() { }
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void EventArgsInvoker(ISynchronizeInvoke invoker, EventHandler callback, TSender sender, TEventArgs args);

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void EventHandler(TSender sender, TEventArgs e);

        public static void Invoke(ISynchronizeInvoke invoker, EventHandler callback, TSender sender, TEventArgs args)
        {
            if (callback != null)
            {
                if (invoker != null && invoker.InvokeRequired)
                {
                    // The array order (invoker, callback, sender, args) must match
                    // EventArgsInvoker's parameters, or the re-entrant call fails.
                    invoker.Invoke(new EventArgsInvoker(Invoke), new object[] { invoker, callback, sender, args });
                    return;
                }
                callback(sender, args);
            }
        }
    }

}
