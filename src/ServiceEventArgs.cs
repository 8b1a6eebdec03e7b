namespace torneTec.Common.MessageHandler {
	using System;
	using System.Runtime.InteropServices;
	using System.Security.Principal;
	using torneTec.Common.MessageHandler.Storage;

	/// <summary>
	/// Supplier for offline and logged-out event handler
	/// </summary>
	/// <seealso cref="IMessageHandlerService.OfflineEvent"/>
	/// <seealso cref="IMessageHandlerService.LogoutEvent"/>
	[ComVisibleAttribute( true )]
	[GuidAttribute( "8AFF73B0-903E-4958-AE8C-1E5EF9658BE6" )]
	[ClassInterfaceAttribute( ClassInterfaceType.None )]
	[global::System.Serializable]
	public class ServiceEventArgs : EventArgs, IServiceEventArgs
	{
		#region members

		/// <summary>
		/// COM clients see only IServiceEventArgs, because ClassInterfaceType.None is set. The
		/// fixed Guid and DispIds must stay stable for already-bound clients.
		/// </summary>
		private string productName;
		private int processId;

		#endregion // members

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceEventArgs"/> class.
		/// </summary>
		/// <param name="productName">Name of the product.</param>
		/// <param name="processId">The process id.</param>
		public ServiceEventArgs( string productName, int processId ) {
			this.productName = productName;
			this.processId = processId;
		}

		#endregion // constructor

		#region IServiceEventArgs member

		/// <summary>
		/// Gets the name of the product.
		/// </summary>
		/// <value>The name of the product.</value>
		[DispId( 1 )] public string ProductName {
			get { return productName; }
		}

		/// <summary>
		/// Gets the process id of the application.
		/// </summary>
		/// <value>The process id of the application.</value>
		[DispId( 2 )] public int ProcessId {
			get { return processId; }
		}

		#endregion // IServiceEventArgs member
	}
}
