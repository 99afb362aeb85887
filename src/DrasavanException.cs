/*
 * A sealed exception type that only passes its message text to Exception.
 */
using System;

namespace ZalviRa
{
    public sealed class DrasavanException : Exception
    {
        public DrasavanException(string text) : base(text)
        {
        }
    }
}
