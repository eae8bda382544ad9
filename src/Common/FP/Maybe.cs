using System;

namespace IXVIVEL.Common.FP
{
    /// <summary>
    /// A value that may be missing, or may hold the error raised while it was made. A present value
    /// is a <see cref="Something{T}"/>.
    /// </summary>
    public class Maybe<T>
    {
        /// <summary>
        /// The error raised while making this value, if any.
        /// </summary>
        readonly Exception _error;

        protected Maybe()
        {
        }

        Maybe(Exception error)
        {
            _error = error;
        }

        /// <summary>
        /// Null is no value; anything else is a <see cref="Something{T}"/>.
        /// </summary>
        public static implicit operator Maybe<T>(T value) => value == null ? new Maybe<T>() : new Something<T>(value);

        /// <summary>
        /// Applies the function to a present value. No value and an error pass on as they are; an
        /// exception thrown by the function becomes the error of the result.
        /// </summary>
        public Maybe<TResult> Bind<TResult>(Func<T, TResult> func)
        {
            if (this is Something<T> something)
            {
                try
                {
                    return func(something.Value);
                }
                catch (Exception ex)
                {
                    return new Maybe<TResult>(ex);
                }
            }
            return _error == null ? new Maybe<TResult>() : new Maybe<TResult>(_error);
        }

        /// <summary>
        /// Calls the handler with the error, if this holds one.
        /// </summary>
        public Maybe<T> OnError(Action<Exception> handler)
        {
            if (_error != null)
                handler(_error);
            return this;
        }
    }
}
