/*
 * Converts exceptions into a DSPLExceptionCatcher that carries the source exception's Message, but
 * returns an OutOfMemoryException unchanged.
 */
using System;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	public class DSPLExceptionCatcher : ApplicationException
	{
		public string FileName;
		public int LineNumber;
		public int ErrorCode;

		public static Exception NewException(Exception e)
		{
			if (e is OutOfMemoryException)
			{
				// Don't garble memory exceptions
				return e;
			}

			// Because e is typed Exception, the compiler picks the CreateMessage(Exception)
			// overload here. The new object receives only the message string.
			return new DSPLExceptionCatcher(e, CreateMessage(e));
		}

		private static string CreateMessage(DSPL.DSPLException e)
		{
			return CreateReleaseMessage(e);
		}

		private static string CreateMessage(Exception e)
		{
			return CreateReleaseMessage(e);
		}

		private static string CreateDebugMessage(Exception e)
		{
			return e.Message + " StackTrace:" + e.StackTrace;
		}

		private static string CreateReleaseMessage(Exception e)
		{
			return e.Message;
		}

		private DSPLExceptionCatcher(Exception e, string message) : 
			base(message)
		{
		}
	}
}
