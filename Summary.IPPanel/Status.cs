/*
 * Response status values; only Ok, which is zero, passes the lookups' checks.
 */
namespace Summary.IPPanel
{
    public enum Status
    {
        Ok = 0
    }
}
