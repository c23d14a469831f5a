using System.ServiceModel;

namespace Melridex.Main.Desktop.Utility
{
    public static class ErrorHandling
    {
        /// <summary>
        /// A faulted channel is reported as a CommunicationException, so the caller's catch block
        /// handles it instead of reading a result from a broken channel.
        /// </summary>
        public static void CheckServiceCommunicationState(CommunicationState state)
        {
            if (state == CommunicationState.Faulted)
            {
                throw new CommunicationException("The service channel is faulted.");
            }
        }
    }
}
