/*
 * Groups the module's shared constants: feature ids, outcome names, the activity category and the
 * Persian display text. The task Startup classes read their feature ids through Feature
 * attributes. The tasks repeat several of these values as literals instead of referencing them.
 */
namespace Summary.IPPanel
{
    public class IPPanel
    {
        internal class Features
        {
            /// <summary>
            /// The base Startup spells this id as a literal, so the two must be kept equal.
            /// </summary>
            internal const string IPPanel = "Summary.IPPanel";
            internal const string SendMessage = "Summary.IPPanel.SendMessageTask";
            internal const string GetCredit = "Summary.IPPanel.GetCreditTask";
            internal const string GetMessageDetailsBy = "Summary.IPPanel.GetMessageDetailsByTask";
        }
        public class Workflows
        {
            /// <summary>
            /// The tasks pass "Done" and the other outcome names as literals, so these constants
            /// must stay equal to them.
            /// </summary>
            internal const string Done = "Done";
            internal const string Failed = "Failed";
            internal const string NotFound = "NotFound";
        }
        public class Public
        {
            internal const string Category = "IPPanel";
        }
        public class Localize
        {
            // IPPanel
            public const string SubjectOfIPPanel = "سامانه پیامکی IPPanel";
            public const string DescriptionOfIPPanel = "مجموعه\u200Cای  از رویداد و تسک\u200Cها  جهت ارتباط با سامانه پیامک کوتاه IPPanel.";

            // SendMessage
            public const string SubjectOfSendMessage = "ارسال پیامک کوتاه";
            public const string DescriptionOfSendMessage = "فعالیتی جهت ارسال پیامک کوتاه از طریق سامانه آی پی پنل.";

            // GetCredit
            public const string SubjectOfGetCredit = "دریافت مانده حساب";
            public const string DescriptionOfGetCredit = "فعالیتی جهت دریافت مانده حساب سامانه آی پی پنل";


            // GetMessageDetailsBy
            public const string SubjectOfGetMessageDetailsBy = "دریافت جزئیات پیامک کوتاه";
            public const string DescriptionOfGetMessageDetailsBy = "فعالیتی جهت دریافت جزئیات پیامک کوتاه در سامانه آی پی پنل";
        }
    }
}
