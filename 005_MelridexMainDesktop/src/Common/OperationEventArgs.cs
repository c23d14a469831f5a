/*
 * Carries the result of an internal operation to event subscribers: which operation ran, whether
 * it succeeded and, when one applies, a startup module. The constructors set these values once,
 * and the properties expose them read-only.
 */
using System;

using FeedDotNet.Modules.Slash;
using FeedDotNet.Common;

namespace Melridex.Main.Desktop.Common
{
    class OperationEventArgs : EventArgs
    {
        private bool successed;
        private InternalOperation internalOperation;

        private StartUpModule startUpModule;

        public bool Successed
        {
            get
            {
                return successed;
            }
        }

        public InternalOperation InternalOperation
        {
            get
            {
                return internalOperation;
            }
        }

        public StartUpModule StartUpModule
        {
            get
            {
                return startUpModule;
            }
        }

        /// <summary>
        /// Leaves StartUpModule null; use the other constructor when the operation concerns a
        /// startup module.
        /// </summary>
        public OperationEventArgs(InternalOperation internalOperation, bool successed)
        {
            this.internalOperation = internalOperation;
            this.successed = successed;
        }


        public OperationEventArgs(InternalOperation internalOperation, StartUpModule startUpModule, bool successed)
        {
            this.internalOperation = internalOperation;
            this.successed = successed;
            this.startUpModule = startUpModule;
        }

    }
}
