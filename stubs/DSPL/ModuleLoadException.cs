// Stand-in for the C++/CLI runtime's ModuleLoadException, the base of the wrapper's
// ModuleLoadExceptionHandlerException (001_Zalrotor/src/CrtImplementationDetails).
using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
	[Serializable]
	public class ModuleLoadException : Exception
	{
		public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }

		protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
