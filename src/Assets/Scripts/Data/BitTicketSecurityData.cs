/*
 * Has no members, so the instance each profile holds serializes as an empty JSON object.
 */
namespace Assets.Scripts.Data
{
    public class BitTicketSecurityData
    {
    }
}
