/*
 * Keeps one process-wide stack of EventHandler callbacks and runs them when the app domain unloads
 * or the process exits. Its static singleton's private constructor subscribes
 * SingletonDomainUnload to both events. AddHandler pushes callbacks, and SingletonDomainUnload
 * enumerates the stack, so the last callback registered runs first. Both paths hold the same
 * static lock, so no callback is added while the stack is being run.
 */
namespace CrtImplementationDetails
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Threading;

    internal class ModuleUninitializer : Stack
    {
        /// <summary>
        /// This is the single lock shared by AddHandler and SingletonDomainUnload across all
        /// callers.
        /// </summary>
        private static Object _lock = new Object();
        /// <summary>
        /// Creating this instance during static initialization is what wires up the unload and exit
        /// events.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
        }

        //------------------------------------------------------
        //
        // AddHandler
        //
        //------------------------------------------------------

        [System.Security.SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool tookLock = false;

            // We cannot allow an ASync exception to happen before the 'try' statement, 
            // otherwise the lock would be orphaned.
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                // The ref overload sets tookLock only once the lock is actually held, so the
                // finally block never releases a lock it did not take.
                Monitor.Enter(_lock, ref tookLock);
                // Prepares the callback ahead of time so that it can run from the constrained
                // unload path.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally {
                // Ensure that the lock is released.
                if (tookLock)
                    Monitor.Exit(_lock);
            }
        }

        //------------------------------------------------------
        //
        // Constructors
        //
        //------------------------------------------------------

        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            // One delegate is subscribed to both events, and nothing is popped after running, so
            // the stack runs again each time either event fires.
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        //------------------------------------------------------
        //
        // Sink functions
        //
        //------------------------------------------------------

        [System.Security.SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            // We cannot allow an ASync exception to happen before the 'try' statement, 
            // otherwise the lock would be orphaned.
            bool tookLock = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(_lock, ref tookLock);
                // Stack enumeration goes from newest to oldest: if A is pushed and then B, B runs
                // before A. A throwing handler ends the loop, and the lock is still released.
                foreach (EventHandler handler in this) {
                    handler(source, arguments);
                }
            }
            finally {
                // Ensure that the lock is released.
                if (tookLock)
                    Monitor.Exit(_lock);
            }
        }
    }
}
