/*
 * Selects the server environment: local test, development or production.
 */
namespace BranoVex.Config
{
    public enum ServerConnectionType
    {
        LOCAL_TEST, DEV, PROD
    }
}
