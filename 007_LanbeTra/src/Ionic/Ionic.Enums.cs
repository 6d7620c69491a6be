using System.ComponentModel;

namespace Ionic
{
    /// <summary>
    /// An enum that specifies which of the time values of a directory or file on disk is meant.
    /// </summary>
    internal enum WhichTime
    {
        /// <summary>The LastAccessTime of the item.</summary>
        atime,
        /// <summary>The LastWriteTime of the item.</summary>
        mtime,
        /// <summary>The CreationTime of the item.</summary>
        ctime
    }
}
namespace Ionic
{
    /// <summary>
    /// An enum representing the values on a simple comparator: &gt;, &gt;=, &lt;, &lt;=, =, and !=.
    /// </summary>
    internal enum ComparisonOperator
    {
        /// <summary>
        /// Represents the ">" comparator.
        /// </summary>
        [Description(">")]
        GreaterThan,

        /// <summary>
        /// Represents the ">=" comparator.
        /// </summary>
        [Description(">=")]
        GreaterThanOrEqualTo,

        /// <summary>
        /// Represents the "<" comparator.
        /// </summary>
        [Description("<")]
        LesserThan,

        /// <summary>
        /// Represents the "<=" comparator.
        /// </summary>
        [Description("<=")]
        LesserThanOrEqualTo,

        /// <summary>
        /// Represents the "=" comparator.
        /// </summary>
        [Description("=")]
        EqualTo,

        /// <summary>
        /// Represents the logical Not + EqualTo comparator.
        /// </summary>
        [Description("!=")]
        NotEqualTo
    }
}
namespace Ionic
{
    /// <summary>
    /// Provides boolean logic operators for two-term expressions. 
    /// </summary>
    internal enum LogicalConjunction
    {
        /// <summary>
        /// Indicates no logical operator.
        /// </summary>
        NONE,

        /// <summary>
        /// Specifies a logical AND operation.
        /// </summary>
        AND,

        /// <summary>
        /// Specifies a logical OR operation.
        /// </summary>
        OR,

        /// <summary>
        /// Specifies a logical XOR operation.
        /// </summary>
        XOR
    }
}
