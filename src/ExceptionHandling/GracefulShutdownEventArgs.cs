/*
 * Carries the exception to graceful-shutdown subscribers before the handler runs.
 */
using System;

namespace IXVIVEL.ExceptionHandling
{
	public class GracefulShutdownEventArgs : EventArgs 
	{
		public IXVIVELException Exception { get; set; }
	}

}
