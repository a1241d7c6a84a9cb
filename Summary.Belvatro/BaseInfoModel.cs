/*
 * Shared shapes for the remote accounting API: an error field that the response models inherit,
 * and the connection block sent as Config with each request.
 */
namespace Summary.Belvatro
{
    public class BaseResponseErrorInfo
    {
        public string ErrorMessage { get; set; }
    }

    public class BaseRequestInfo
    {
        public string Server { get; set; }

        public string AuthUser { get; set; }

        public string AuthPassword { get; set; }

        public string DataBaseName
        {
            get;
            set;
        }

        public string DBUserName { get; set; }

        public string DBPassword { get; set; }

        /// <summary>
        /// The services never default Level, Language and AllowRowSecurity, so these initial values
        /// are sent unless a caller sets them.
        /// </summary>
        public int Level { get; set; } = 0;

        public int Language { get; set; } = 3;

        public bool AllowRowSecurity { get; set; } = false;
    }
}
