/*
 * Send task editor model; Recipients and Message are required, and Originator may be left blank.
 */
using System.ComponentModel.DataAnnotations;

namespace Summary.IPPanel.Workflows.Task.SendMessage
{
    public class SendMessageInIPPanelTaskViewModel : BaseTaskActivityViewModel
    {
        public string Originator { get; set; }

        [Required]
        public string Recipients { get; set; }
        [Required]
        public string Message { get; set; }
    }
}
