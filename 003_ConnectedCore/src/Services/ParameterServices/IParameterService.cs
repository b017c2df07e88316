using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Connected.Core.Models.Parameters;

namespace Connected.Core.Services.ParameterServices
{
	public interface IParameterService
	{
		/// <summary>
		/// Retrieves all brinenix parameters from the server
		/// </summary>
		Task<List<YouConnectParameter>> GetAllConnectedParameters();

		/// <summary>
		/// Returns a URL read from the parameters the server provides.
		/// </summary>
		Task<string> GetDepositDaysUrl();

		Task<string> GetContactDetailsUrl();
	}
}
