/*
 * A generic callback that accepts only Result types, and the Result interface, which exposes a
 * Status.
 */
using System.Runtime.CompilerServices;

namespace Com.Google.Android.Gms.Common.Api
{
	public interface ResultCallback<R> where R : Result
	{
		void onResult(R arg_Result_1);
	}

	public interface Result
	{
		Status getStatus();
	}
}
