using Elsavel.Client.Agent.Services.CallControlApi;

namespace Elsavel.Client.Agent
{
    public static partial class Globals
    {
        private static CallControlApiService _callControlApiService;

        /// <summary>
        /// Starts the call-control API on its local port, in place of any running one. Dial
        /// requests are always served; the other requests only when enabled.
        /// </summary>
        public static void InitializeCallControlApi(bool enabled)
        {
            UninitializeCallControlApi();
            _callControlApiService = new CallControlApiService { Enabled = enabled };
            _callControlApiService.Start();
        }

        public static void UninitializeCallControlApi()
        {
            var service = _callControlApiService;
            _callControlApiService = null;
            service?.Dispose();
        }
    }
}
