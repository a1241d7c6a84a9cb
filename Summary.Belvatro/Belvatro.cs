/*
 * Holds the module's string constants: feature and task identifiers, workflow outcome names, the
 * activity category, and the localized subject and description texts for the module and each task.
 */
namespace Summary.Belvatro
{
    public class Belvatro
    {
        internal class Features
        {
            /// <summary>
            /// Startup's Feature attribute keys on this feature id, so its services register only
            /// while the feature is enabled.
            /// </summary>
            internal const string Belvatro = "Summary.Belvatro";
            internal const string ExtractJobDetailsBy = "Summary.Belvatro.ExtractJobDetailsByTask";
            internal const string CreateJob = "Summary.Belvatro.CreateJobTask";
            internal const string CreateInvoice = "Summary.Belvatro.CreateInvoiceTask";

            public Features() { }
        }

        internal class Workflows
        {
            /// <summary>
            /// Outcome names for the workflow tasks.
            /// </summary>
            internal const string Done = "Done";
            internal const string Failed = "Failed";

            internal const string NotFound = "NotFound";
            internal const string LoginException = "LoginException";
            public Workflows() { }
        }

        internal class Public
        {
            /// <summary>
            /// Category name under which the activities are grouped.
            /// </summary>
            internal const string Category = "Belvatro";
            public Public() { }
        }

        public class Localize
        {
            /// <summary>
            /// Subject and description pairs: one pair for the module and one for each of the three
            /// tasks above.
            /// </summary>
            public const string SubjectOfBelvatro = "نرم افزار حسابداری شایگان";
            public const string DescriptionOfBelvatro = "مجموعه ای از رخداد و تسک\u200Cها جهت ارتباط با حسابداری شایگان";

            public const string SubjectOfExtractJobDetailsBy = "دریافت اطلاعات تفصیلی شناور با فیلتر";
            public const string DescriptionOfExtractJobDetailsBy = "فعالیتی جهت دریافت اطلاعات تفصیلی شناور در حسابداری شایگان";

            public const string SubjectOfCreateJob = "ایجاد تفصیلی شناور";
            public const string DescriptionOfCreateJob = "فعالیتی جهت ایجاد تفصیلی شناور در حسابداری شایگان";

            public const string SubjectOfCreateInovoice = "ایجاد فاکتور";
            public const string DescriptionOfCreateInvoice = "فعالیتی جهت ایجاد فاکتور در حسابداری شایگان";
        }
    }
}
