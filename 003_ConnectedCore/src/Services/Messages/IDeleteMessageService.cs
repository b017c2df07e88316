/*
 * Deletes one message by its id and reports success as a bool.
 */
using System.Threading.Tasks;

namespace Connected.Core.Services.Messages
{
	public interface IDeleteMessageService
	{
		#region Methods

		Task<bool> DeleteMessage(int messageId);
		#endregion Methods
	}
}
