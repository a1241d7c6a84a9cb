/*
 * Editor model for the filter lookup: the shared connection fields plus Filter and an Output key
 * prefix.
 */
using System.ComponentModel.DataAnnotations;

namespace Summary.Belvatro.Workflows.Task.Job.ExtractDetailsBy
{
    public class ExtractJobDetailsByInBelvatroTaskViewModel : BaseTaskActivityViewModel
    {
        public string Filter { get; set; }

        /// <summary>
        /// The form is not valid without a prefix.
        /// </summary>
        [Required]
        public string Output { get; set; }
    }
}
