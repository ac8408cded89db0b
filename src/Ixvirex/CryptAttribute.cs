/*
 * Marks a property or field for crypt handling; it applies once per member and is not inherited.
 */
using System;

namespace Ixvirex
{
    /// <summary>
    /// 加解密用的 sign
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public sealed class CryptAttribute : Attribute
    {
        public CryptAttribute()
        {
        }
    }
}
