/*
 * Defines an exception type that derives from SystemException and passes its message and inner
 * exception to the base constructors.
 */
using System;

namespace TrialExamCommon.Model
{
    public class ApplicationException : SystemException
    {
        public ApplicationException()
            : base()
        {
        }
        public ApplicationException(String message) : base(message) { }
        public ApplicationException(String message, Exception innerException) : base(message, innerException) { }
    }
}
