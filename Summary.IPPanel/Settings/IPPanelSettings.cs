/*
 * Site-level IPPanel settings edited in admin; ApiAddress is required when the form is validated.
 */
using System.ComponentModel.DataAnnotations;

namespace Summary.IPPanel.Settings
{
    public class IPPanelSettings
    {
        [Required]
        public string ApiAddress { get; set; }
        public string Token { get; set; }
        public string Originator { get; set; }
    }
}
