/*
 * Defines an exception that carries a second, separate "nested" exception alongside the usual
 * inner exception. The nested exception is kept through binary serialization and is shown in the
 * text form. The serialization constructor reads back what GetObjectData writes, under the same
 * "NestedException" key. ToString prints both exceptions as marked blocks.
 */
namespace CrtImplementationDetails
{
    using System;
    using System.Runtime.Serialization;
    using System.Security;

    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        // Constructors
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The key and type must match those written in GetObjectData, or deserialization
            // cannot find the value.
            NestedException = (Exception)(info.GetValue("NestedException", typeof(Exception)));
        }
        public ModuleLoadExceptionHandlerException(String message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        // Properties

        public Exception NestedException
        {
            get
            {
                return _nestedException;
            }
            set
            {
                _nestedException = value;
            }
        }

        // Methods
        public override string ToString()
        {
            String  innerExceptionString;
            String  nestedExceptionString;

            // A null inner or nested exception becomes empty text, so the matching Start/End block
            // still appears but has nothing inside.
            if (InnerException != null)
                innerExceptionString = InnerException.ToString();
            else
                innerExceptionString = String.Empty;

            if (NestedException != null)
                nestedExceptionString = NestedException.ToString();
            else
                nestedExceptionString = String.Empty;

            // Prints the runtime type and message, then the inner exception as the primary block,
            // then the nested block; with only a message set, both blocks are empty.
            return String.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", GetType(), Message != null ? Message : String.Empty, innerExceptionString != null ? innerExceptionString : String.Empty, nestedExceptionString != null ? nestedExceptionString : String.Empty);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base call saves the message and inner exception, and the nested exception is
            // then added under its own key.
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof(Exception));
        }

        // private fields
        private Exception _nestedException;
    }
}
