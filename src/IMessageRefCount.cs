using System;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Represents the reference count of a message.
	/// </summary>
	public interface IMessageRefCount {
		/// <summary>
		/// Applies the internal reference count.
		/// </summary>
		void ApplyRefWeight();

		/// <summary>
		/// Applies the reference weight.
		/// </summary>
		/// <param name="addRefWeight">Additional weight.</param>
		void ApplyRefWeight(Int32 addRefWeight);
		/// <summary>
		/// Gets the current ref count.
		/// </summary>
		/// <value>The current ref count.</value>
		/// <remarks>This member is considered unstable and hence is not declared
		/// in the library's C prototype interface.</remarks>
		Int32 CurrentRefCount { get; }
		/// <summary>
		/// Releases the ref weight.
		/// </summary>
		/// <param name="refWeight">The ref weight.</param>
		/// <returns>The residual ref weight after the operation.</returns>
		Int32 ReleaseRefWeight(Int32 refWeight);
	}
}
