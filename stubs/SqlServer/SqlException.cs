// Stands in for SQL Server, the LightSwitch intrinsic database: the error it raises when it
// refuses a statement, with SQL Server's error number and message.
using System.Data.Common;

namespace SqlServerStandIn
{
    public sealed class SqlException : DbException
    {
        public SqlException(int number, string message) : base(message)
        {
            Number = number;
        }

        /// <summary>SQL Server's error number: 515 NULL refused, 547 foreign key conflict, 8152 truncation, ...</summary>
        public int Number { get; private set; }
    }
}
