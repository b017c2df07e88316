/*
 * Async cached lookups of URL parameters, with events marking when a data load starts and
 * finishes.
 */
using System;
using System.Threading.Tasks;

namespace Connected.Core.Services
{
    public interface IParameterCacheService
    {
        void ClearCache();

        Task<string> GetInformationUrlParameterCached();
        Task<string> GetDepositDayUrlParameterCached();

        event EventHandler<EventArgs> StartLoadingData;
        event EventHandler<EventArgs> FinishedLoadingData;

        /// <summary>
        /// LoginChoiceViewModel.Start tries auto-login only when this is true.
        /// </summary>
        bool ApiConfigurationLoaded { get; set; }
    }
}
