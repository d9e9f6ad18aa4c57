/*
 * Base for data-access classes: it stores the database context passed in by subclasses and shares
 * one log4net logger across them.
 */
using System.Diagnostics;
using log4net;

namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
	public class DAOBase
	{
		protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Data.EntityDAO");

		/// <summary>
		/// Public and settable, so the context can be replaced after construction.
		/// </summary>
		public DAO.IDatabaseContext Context {get; set;}

		protected DAOBase(DAO.IDatabaseContext context)
		{
			Context = context;
		}

		protected static Stopwatch StartPerformanceLogger()
		{
            Stopwatch sw = null;

            return sw;
		}

		protected static void StopPerformanceLogger(Stopwatch sw, string methodInformation)
		{
		}
	}		
}
