/*
 * Sends a logged exception text to the base web service with Guid.Empty as the session id; null
 * input is skipped and any call failure is swallowed.
 */
using System;
using VALBENO.FileUpdator.ValbenoBaseSvcRef;

namespace VALBENO.FileUpdator.BaseCopy
{
    public static class ExceptionReporter
    {
        public static void Report(string exception)
        {
            if (exception == null) return;

            try
            {
                ServiceProxy.ValbenoBaseSvc.ClientExceptionReport(Guid.Empty, exception);
            }
            catch
            {
            }
        }
    }
}
