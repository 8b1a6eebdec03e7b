namespace torneTec.Common.MessageHandler {
	using System;
    
	/// <summary>
	/// For proper usage in proxy mode, a delegate can be warped in an object to use a Marshalling-by-Reference. 
	/// </summary>
    public static class EventShim {
        #region EventHandler<TEventArgs>

        /// <summary>
        /// Creates the <see cref="System.EventHandler{TEventArgs}"/> using a EventShimHelper wrapper object.
        /// </summary>
        /// <typeparam name="TEventArgs">The type of EventArgs.</typeparam>
        /// <param name="target">The source <see cref="System.EventHandler{TEventArgs}"/>.</param>
        /// <returns></returns>
        public static EventHandler<TEventArgs> Create<TEventArgs>( EventHandler<TEventArgs> target ) where TEventArgs : EventArgs {
            // As in DelegateShim, the handler routes through a MarshalByRefObject so remote
            // raisers call back into this domain.
            EventShimHelper<TEventArgs> helper = new EventShimHelper<TEventArgs>( target );
            return helper.EventHandlerShim;
        }

        /// <summary>
        /// Helper class for using event handlers remotely.
        /// </summary>
        /// <typeparam name="TEventArgs"></typeparam>
        private class EventShimHelper<TEventArgs> : MarshalByRefObject where TEventArgs : EventArgs {
            private EventHandler<TEventArgs> target;

            public EventShimHelper( EventHandler<TEventArgs> target ) {
                // The field starts null, so += simply stores the given handler. A null target
                // leaves the field null.
                this.target += target;
            }

            public void EventHandlerShim( object sender, TEventArgs e ) {
                target.Invoke( sender, e );
            }

            /// <summary>
            /// A null lease keeps the helper alive for the life of the domain instead of until
            /// lease expiry.
            /// </summary>
            public override object InitializeLifetimeService() {
                return null;
            }
        }

        #endregion
    }
}
