/*
 * Exception type carrying only a message, passed to the base Exception.
 */
using System;

namespace Summary.IPPanel
{
    public class NotFoundException : Exception
    {
        public NotFoundException(string message) : base(message)
        {

        }
    }
}
