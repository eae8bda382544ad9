namespace IXVIVEL.ExceptionHandling
{
	#region IACRAExceptionHandler Interface
	/// <summary>
	/// Called after GracefulShutdownEvent subscribers, on the thread that reported the exception.
	/// </summary>
	public interface IACRAExceptionHandler
	{
		/// <summary>
		/// Carry out logging required when exceptions occur.
		/// </summary>
		/// <param name="exception"></param>
		void HandleException(IXVIVELException exception);
	}
	#endregion
}
