using System;
using System.Collections;

namespace Ixvirex
{
	/// <summary>
	/// Keeps a coroutine running for as long as the predicate returns true; the predicate is
	/// called once a frame.
	/// </summary>
	public sealed class CustomWaitWhile : IEnumerator
	{
		private readonly Func<bool> mPredicate;

		public CustomWaitWhile(Func<bool> predicate)
		{
			mPredicate = predicate;
		}

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return mPredicate();
		}

		public void Reset()
		{
		}
	}
}
