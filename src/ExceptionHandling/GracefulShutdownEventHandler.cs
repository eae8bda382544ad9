/*
 * Signature for subscribers told of an unhandled exception before handling.
 */
namespace IXVIVEL.ExceptionHandling
{
	public delegate void GracefulShutdownEventHandler(object sender, GracefulShutdownEventArgs args);
}
