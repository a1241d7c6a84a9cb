/*
 * Exception types that carry only a message; the document and invoice services raise the login,
 * date and stock-number ones after matching text in the API's error message.
 */
using System;

namespace Summary.Belvatro
{
    public class NotFoundException : Exception
    {
        public NotFoundException(string message) : base(message)
        {
        }
    }

    public class LoginFailedException : Exception
    {
        public LoginFailedException(string message) : base(message)
        {
        }
    }

    public class InvalidDateException : Exception
    {
        public InvalidDateException(string message) : base(message)
        {
        }
    }

    public class InvalidStockNumberException : Exception
    {
        public InvalidStockNumberException(string message) : base(message)
        {
        }
    }
}
