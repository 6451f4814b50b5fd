/*
 * A text that identifies a known error in an error message, and how the message is compared with
 * it: containing it, equal to it, or matching it as a pattern in which ".*" stands for any text.
 */
using System.Runtime.Serialization;

namespace SBO.KnownError.Model
{
    public enum CompareType
    {
        CONTAINS,
        Equals,
        Wildcard
    }

    [DataContract]
    public class Cause
    {
        [DataMember(Name = "cause")]
        public string CauseString { get; set; }

        [DataMember(Name = "compareType")]
        public CompareType CompareType { get; set; }

        /// <summary>
        /// Callers pass fragments of longer messages, so the message need only contain the text.
        /// </summary>
        public Cause(string cause) : this(cause, CompareType.CONTAINS)
        {
        }

        public Cause(string cause, CompareType compareType)
        {
            CauseString = cause;
            CompareType = compareType;
        }
    }
}
