/*
 * Fetches one page of messages, chosen by a skip offset and a take count.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Connected.Core.Models.Messages;

namespace Connected.Core.Services.Messages
{
	public interface IMessageDataService
	{
		#region Methods

		Task<List<Models.Messages.Message>> GetMessages(int skip, int take);
		#endregion Methods
	}
}
