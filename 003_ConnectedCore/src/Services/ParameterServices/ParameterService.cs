/*
 * Reads application parameters from a remote parameter service over HTTP GET. The service URL is
 * built once in the constructor from the configured base URL and the application name. Each lookup
 * fetches the full list again and picks one entry by its exact name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Connected.Core.Configurations;
using Connected.Core.Helpers;
using Connected.Core.Models.Parameters;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;

namespace Connected.Core.Services.ParameterServices
{
    public class ParameterService : HttpServiceBase, IParameterService
    {
        public const string DepositDaysUrlKey = "DepositDaysUrl";
        public const string ContactDetailsUrlKey = "ContactDetailsUrl";

        private readonly string _parameterServiceUrl;

        public ParameterService( IAppConfiguration appConfiguration )
        {
            // TrimEnd strips trailing slashes so the join never doubles them; a base of "base/"
            // with name "App" gives "base/App".
            _parameterServiceUrl = string.Format( "{0}/{1}", 
                ApiConfiguration.ParameterServiceUrl.TrimEnd('/'),
                appConfiguration.ApplicationName
                );
        }
        
        public async Task<List<YouConnectParameter>> GetAllConnectedParameters()
        {
            return await GetAsync<List<YouConnectParameter>>( _parameterServiceUrl );
        }

        public async Task<string> GetDepositDaysUrl()
        {
            var response = await GetAsync<List<YouConnectParameter>>( _parameterServiceUrl );
            // SingleOrDefault gives null when no entry has this name and throws if two entries
            // share it. The match is ordinal and case-sensitive.
            var item = response.SingleOrDefault( x => string.Equals( x.ParameterName, DepositDaysUrlKey ) );
            return item != null ? item.ParameterValue : null;
        }

        public async Task<string> GetContactDetailsUrl()
        {
            var response = await GetAsync<List<YouConnectParameter>>( _parameterServiceUrl );
            // Same lookup as the deposit days URL, keyed by ContactDetailsUrlKey. Nothing is
            // cached, so every call makes a fresh request.
            var item = response.SingleOrDefault( x => string.Equals( x.ParameterName, ContactDetailsUrlKey ) );
            return item != null ? item.ParameterValue : null;
        }
    }
}
