/*
 * Declares an internal class whose only member is an empty constructor.
 */
using Interface;
using System.Data.Common;

namespace Components.Business
{
    internal class OracleBusinessDalc
    {
        public OracleBusinessDalc()
        {
        }
    }
}
