/*
 * Defines an application-level exception whose three constructors pass their message and inner
 * exception to ApplicationException.
 */
using System;

namespace Bramelor
{
	public class BrameLorException : ApplicationException
	{
		public BrameLorException()
		{
		}
		
		public BrameLorException(string message) : base(message)
		{
		}

		public BrameLorException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
