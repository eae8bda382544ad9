/*
 * Event arguments that hand a loading exception and its related plugin dictionary to handlers of
 * the discovery error events. Handlers can set CancelAssembly or CancelAll, and the flags stay on
 * this instance for the raising code to read.
 */
using System;

using JetBrains.Annotations;

namespace IXVIVEL.PluginApi
{
    [Serializable]
    public class LoaderExceptionCachedEventArgs : EventArgs
    {
        /// <summary>
        /// Both flags start false and change only through the setters below.
        /// </summary>
        private bool cancelAssembly;
        private bool cancelAll;
        private readonly Exception exception;
        private readonly IPluginDictionary dictionary;

        /// <summary>
        /// Neither argument is checked for null here, since the NotNull attributes only state the
        /// expectation.
        /// </summary>
        public LoaderExceptionCachedEventArgs([NotNull] Exception exception, [NotNull] IPluginDictionary dictionary)
        {
            this.exception = exception;
            this.dictionary = dictionary;
        }

        public bool CancelAssembly
        {
            get
            {
                return this.cancelAssembly;
            }

            set
            {
                this.cancelAssembly = value;
            }
        }

        public bool CancelAll
        {
            get
            {
                return this.cancelAll;
            }

            set
            {
                this.cancelAll = value;
            }
        }

        [NotNull]
        public Exception Exception
        {
            get
            {
                return this.exception;
            }
        }

        public IPluginDictionary Dictionary
        {
            get
            {
                return this.dictionary;
            }
        }
    }
}
