/*
 * Declares three internal enums: comparison operators, each tagged with a Description attribute
 * holding its symbol text, logical conjunctions that begin with NONE, and three time kinds named
 * atime, mtime and ctime.
 */
namespace Ionic
{
    internal enum ComparisonOperator
    {
        [System.ComponentModel.Description(">")]
        GreaterThan,
        [System.ComponentModel.Description(">=")]
        GreaterThanOrEqualTo,
        [System.ComponentModel.Description("<")]
        LesserThan,
        [System.ComponentModel.Description("<=")]
        LesserThanOrEqualTo,
        [System.ComponentModel.Description("=")]
        EqualTo,
        [System.ComponentModel.Description("!=")]
        NotEqualTo

    }

    internal enum LogicalConjunction
    {
        NONE,
        AND,
        OR,
        XOR
    };

    internal enum WhichTime
    {
        atime,
        mtime,
        ctime,
    }
}
