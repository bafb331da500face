/*
 * Exception subclass with only a message constructor; NotFoundException derives from it.
 */
using System;

namespace R_MES.NG.Core.Exceptions
{
    public class RMESException : Exception
    {
        public RMESException(string message) : base(message)
        {
        }
    }
}
