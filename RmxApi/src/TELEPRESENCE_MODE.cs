/*
 * Telepresence modes a party reports; Site.Type turns them into site types.
 */
namespace RmxApi
{
    public enum TELEPRESENCE_MODE
    {
        NONE,
        RPX,
        TPX,
        CTS,
        MAUI,
        INACTIVE,
        UNKNOWN
    }
}
