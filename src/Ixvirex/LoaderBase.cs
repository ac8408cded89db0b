/*
 * Base for asynchronous loaders that act as an IEnumerator so a coroutine can wait on them;
 * MoveNext stays true until the loader is done or disposed. Subclasses set Target and call
 * SetAsDone, which fires the registered done callbacks. Success or failure is read from whether
 * Target is null once done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Ixvirex
{
	/// <summary>
	/// 下載器基底
	/// </summary>
	public abstract class LoaderBase<T> : ILoader<T>
	{
		protected bool mDisposed;

		private static ILogger Logger
		{
			get { return AssetBundleManager.Logger; }
		}

		public string TargetName
		{
			get;
			protected set;
		}
		public bool IsFailed
		{
			get { return IsDone && null == Target; }
		}
		public bool IsDone
		{
			get;
			private set;
		}
		public T Target
		{
			get;
			protected set;
		}
		public bool IsSuccess
		{
			get { return IsDone && null != Target; }
		}

		object IEnumerator.Current
		{
			get { return null; }
		}

		public abstract float Progress
		{
			get;
			protected set;
		}

		protected List<Action<ILoader<T>>> mOnDone = new List<Action<ILoader<T>>>(4);

		protected LoaderBase()
		{
		}

		public virtual void Dispose()
		{
			if (mDisposed)
			{
				return;
			}

			mDisposed = true;

			SetAsDone();
		}

		protected virtual void SetAsDone()
		{
			IsDone = true;

			if (null != mOnDone)
			{
				var callbacks = mOnDone;
				// The list is detached before the loop, so a later SetAsDone, such as from
				// Dispose, runs no callback twice. Each callback is guarded, so one that throws
				// does not stop the rest.
				mOnDone = null;
				for (int cnt = 0; cnt < callbacks.Count; cnt++)
				{
					InvokeCallback(callbacks[cnt], this);
				}
			}
		}

		protected virtual void InvokeCallback<TArg>(Action<TArg> callback, TArg arg)
		{
			if (null == callback)
			{
				return;
			}
			try
			{
				callback(arg);
			}
			catch (Exception ex)
			{
				Logger.Log(LogType.Error, string.Format("Catch Exception in: {0}", callback.Method.Name));
				Logger.LogException(ex);
			}
		}

		protected abstract bool InternalMoveNext();

		public bool MoveNext()
		{
			return !IsDone && !mDisposed;
		}

		public virtual void RegisterOnDone(Action<ILoader<T>> callback)
		{
			if (null == callback)
			{
				return;
			}

			if (IsDone)
			{
				// Once the loader is done the callback runs at once, outside the exception guard,
				// so its exceptions reach the caller.
				callback(this);
			}
			else
			{
				mOnDone.Add(callback);
			}
		}

		void IEnumerator.Reset()
		{
		}
	}
}
