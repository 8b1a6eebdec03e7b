namespace torneTec.Common.MessageHandler.Filter
{
	using System;
	using System.Globalization;

	/// <summary>
	/// Pre Defined parent filter rule
	/// </summary>
	[Serializable]
	public sealed class PreDefParentFilter : IFilterRule
	{
		/// <summary>
		/// parentId of the message
		/// </summary>
		private Guid parentId;

		/// <summary>
		/// Flag, as to whether really to the parent to follow, or not.
		/// </summary>
		private bool traceToRoot;

		/// <summary>
		/// Initializes a new instance of the <see cref="PreDefParentFilter"/> class.
		/// </summary>
		/// <param name="parentId">The id of the parent message.</param>
		/// <param name="traceToRoot">if set to <c>true</c> it will trace to root.</param>
		public PreDefParentFilter(Guid parentId, bool traceToRoot)
		{
			this.parentId = parentId;
			this.traceToRoot = traceToRoot;
		}

		/// <summary>
		/// Executes the filter on the given message.
		/// </summary>
		/// <param name="language">The desired language.</param>
		/// <param name="message">The message to examine.</param>
		/// <returns><code>True</code> if the message matches the criteria; otherwise <code>False</code>.</returns>
		public bool ExecuteFilter(CultureInfo language, IMessage message)
		{
			bool result = false;
			
			if (this.traceToRoot)
			{
				var currentParent = message.Parent;
				// Walks up the parent chain until the id is found or the root is passed; a message
				// without a parent never matches.
				while (!result && currentParent != null)
				{
					result = this.parentId == currentParent.Id;
					if (!result)
					{	
						currentParent = currentParent.Parent;
					}
				}
			} 
			else
			{
				if (message.Parent != null)
				{
					// Only the direct parent is checked when tracing to the root is off.
					result = this.parentId == message.Parent.Id;					
				}
			}
			
			return result;
		}
	}
}
