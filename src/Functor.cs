using System;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// <para>Represents a C++ like functor. Please refer to the
	/// remark section for more information on functors.</para>
	/// <para>A functor in fact is a generated method available for
	/// legacy code. A simple method 
	/// <code>
	/// int max(int a, int b) { return a > b ? a : b; }
	/// can now be passed using a functor as follows:
	/// Functor{int, int, int} functorPointer = new Functor{int, int, int}(max);
	/// </code>
	/// The functor can be invoked either by its public member <see
	/// cref="M:Invoke(T)"/> or by its syntactic abberivation
	/// <code>functorPointer(int, int);</code>
	/// </para></summary>
	/// <param name="param">The first parameter.</param>
	/// <typeparam name="T">Type of the first parameter.</typeparam>
	/// <typeparam name="R">Type of the return value.</typeparam>
	/// <returns>The return value.</returns>
	/// <remarks>Generally functors could be used to connect methods where different
	/// signatures have to be passed (e.g. to avoid unmanaged signatures). As of this
	/// class supporting just two parameters other overloads of the template class are
	/// required in order to support other signatures.</remarks>
	public delegate R Functor<T, R>(T param);
	/// <summary>
	/// <para>Represents a C++ like functor. Please refer to the
	/// remark section for more information on functors.</para>
	/// <para>A functor in fact is a generated method available for
	/// legacy code. A simple method 
	/// <code>
	/// int max(int a, int b) { return a > b ? a : b; }
	/// can now be passed using a functor as follows:
	/// Functor{int, int, int} functorPointer = new Functor{int, int, int}(max);
	/// </code>
	/// The functor can be invoked either by its public member <see
	/// cref="M:Invoke(T1,T2)"/> or by its syntactic abberivation
	/// <code>functorPointer(inst, inst);</code>
	/// </para></summary>
	/// <param name="x">The first parameter.</param>
	/// <param name="y">The second parameter.</param>
	/// <typeparam name="T1">Type of the first parameter.</typeparam>
	/// <typeparam name="T2">Type of the second parameter.</typeparam>
	/// <typeparam name="R">Type of the return value.</typeparam>
	/// <returns>The return value.</returns>
	/// <remarks>Generally functors could be used to connect methods where different
	/// signatures have to be passed (e.g. to avoid unmanaged signatures).</remarks>
	public delegate R Functor<T1, T2, R>(T1 x, T2 y);
}
