/*
 * Defines the base exception type for the zip library, with constructors that pass a message, an
 * inner exception or serialization data unchanged to System.Exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace ICSharpCode.SharpZipLib
{
    [Serializable]
    [ComVisible(true)]
    public class SharpZipBaseException : Exception
    {
        public SharpZipBaseException()
        {
        }

        public SharpZipBaseException(string message) : base(message)
        {
        }

        public SharpZipBaseException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected SharpZipBaseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
