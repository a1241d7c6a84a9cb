/*
 * Editor fields shared by the task forms, holding raw expression text.
 */
namespace Summary.IPPanel
{
    public class BaseTaskActivityViewModel
    {
        public string ApiAddress { get; set; }
        public string Token { get; set; }
    }
}
