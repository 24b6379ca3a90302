/*
 * Extends CommandInfo with one call that creates a typed database parameter, adds it to
 * ParameterList and returns it.
 */
using System.Data;
using EvlaViaCore.Database;
using EvlaViaCore.General;

namespace rental
{
	public static class Extension
	{
		public static IDbDataParameter AddParameter(this CommandInfo pInfo, string pName, DbType pType, object pValue)
		{
			IDbDataParameter p = Common.DBController.GetParameter(pName, pType, pValue);
			pInfo.ParameterList.Add(p);
			return p;
		}
	}
}
