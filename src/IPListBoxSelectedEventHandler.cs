/*
 * Declares a callback signature that receives the sender and a port string.
 */
namespace PT32USB
{
    public delegate void IPListBoxSelectedEventHandler(object sender, string port);
}
