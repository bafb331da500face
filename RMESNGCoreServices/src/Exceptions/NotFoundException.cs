/*
 * An RMESException subtype with only a message, so catching RMESException also catches it.
 */
using System;

namespace R_MES.NG.Core.Exceptions
{
    public class NotFoundException : RMESException
    {
        public NotFoundException(string message) : base(message)
        {
        }
    }
}
