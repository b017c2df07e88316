/*
 * Declares a single asynchronous call that returns an update check response and takes no
 * arguments.
 */
using System.Threading.Tasks;
using Connected.Core.Models.UpdateCheck;

namespace Connected.Core.Services.UpdateCheckServices
{
    public interface IUpdateCheckService
    {
        Task<UpdateCheckResponse> GetUpdateCheckResponse();
    }
}
