/*
 * Details task editor model; Filter and Output must be filled in for the form to validate.
 */
using System.ComponentModel.DataAnnotations;

namespace Summary.IPPanel.Workflows.Task.Message.Details
{
    public class GetMessageDetailsByInIPPanelTaskViewModel : BaseTaskActivityViewModel
    {
        [Required]
        public string Filter { get; set; }
        [Required]
        public string Output { get; set; }
    }
}
