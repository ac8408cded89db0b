/*
 * Defines a progress contract that can be yielded as an IEnumerator and disposed, and a loader
 * that adds its loaded target and a success flag.
 */
using System;
using System.Collections;

namespace Ixvirex
{
    public interface ILoader<T> 
        : IProgress
    {
        T Target { get; }

        bool IsSuccess { get; }
    }

    public interface IProgress
        : IEnumerator, IDisposable
    {
        string TargetName { get; }

        bool IsFailed { get; }

        bool IsDone { get; }

        float Progress { get; }
    }
}
