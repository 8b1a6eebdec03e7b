namespace torneTec.Common.MessageHandler {
    using System;

    /// <summary>
    /// For proper usage in proxy mode, a delegate can be warped in an object to use a Marshalling-by-Reference. 
    /// </summary>
    public static class DelegateShim {
        #region Action<T>

        /// <summary>
        /// Creates the <see cref="System.Action{T}"/> using a DelegateShimHelper wrapper object.
        /// </summary>
        /// <typeparam name="T">The type of Action.</typeparam>
        /// <param name="target">The source <see cref="System.Action{T}"/>.</param>
        /// <returns></returns>
        public static Action<T> Create<T>( Action<T> target ) {
            // The helper derives from MarshalByRefObject, so the returned delegate targets an
            // object that remote callers reach through a proxy back into this domain.
            DelegateShimHelper<T> helper = new DelegateShimHelper<T>( target );
            return helper.DelegateHandlerShim;
        }

        /// <summary>
        /// Helper class for using delegates remotely.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        private class DelegateShimHelper<T> : MarshalByRefObject {
            private Action<T> target;

            public DelegateShimHelper( Action<T> target ) {
                this.target = target;
            }

            public void DelegateHandlerShim( T p1 ) {
                target( p1 );
            }

            /// <summary>
            /// Returning null gives an infinite lease, so the helper is not disconnected by lease
            /// expiry while the delegate is in use.
            /// </summary>
            public override object InitializeLifetimeService() {
                return null;
            }
        }

        #endregion

    }
}
