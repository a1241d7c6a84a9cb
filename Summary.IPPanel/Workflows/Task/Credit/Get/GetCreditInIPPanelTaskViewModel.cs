/*
 * Credit task editor model; it adds nothing to the shared fields.
 */
namespace Summary.IPPanel.Workflows.Task.Credit.Get
{
    public class GetCreditInIPPanelTaskViewModel : BaseTaskActivityViewModel
    {

    }
}
