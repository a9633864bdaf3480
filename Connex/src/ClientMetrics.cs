using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UtilityLib;

namespace Connex
{
    class ClientMetrics
    {
        //Centralized GA so all Connex products pass to the same service
        string trackingId = "UA-000000000-0";
        /// <summary>
        /// Reports a file count as cm1. The other overloads reuse the same cid and cd1 to cd3, so
        /// each event for a library lines up under one client id.
        /// </summary>
        public async Task PostClientMetricAsync(string eventName, int fileCount, UserInfo userInfo)
        {
            //Get the location of the GA API
            string appURL = Utility.GetWebLinksURL("ClientMetrics", "GoogleAnalyticsURL");
            // Every failure inside this block, including a null userInfo or metric and any network
            // or HTTP error, is swallowed, so the caller's task always completes and a metric can
            // be lost without notice.
            try
            {
                //Set up the form data to send the API call the trackign id and the data to pass
                var data = new Dictionary<string, string>
                {
                    {"v", "1"},
                    {"t", "pageview"},
                    {"tid", trackingId},
                    {"cid", userInfo.InstCode + "_" + userInfo.InstNum.ToString() + "_" + userInfo.HoldLibCode},
                    {"dp", eventName},
                    {"cd1", userInfo.InstCode},
                    {"cd2", userInfo.InstNum.ToString()},
                    {"cd3", userInfo.HoldLibCode},
                    {"cm1", fileCount.ToString()}
                };

                // FormUrlEncodedContent percent-encodes keys and values, so names and codes with
                // spaces or ampersands still arrive as single fields.
                var content = new FormUrlEncodedContent(data);

                // A new HttpClient is made for every metric and is never disposed.
                var httpClient = new HttpClient();
                // Only the send is awaited; the response status is never read, so an error status
                // from the service counts the same as success.
                await httpClient.PostAsync(appURL, content);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Sends the four batch counts as cm2 to cm5. Each event type owns its own cm or cd
        /// numbers, so a new field must take a number no other method uses.
        /// </summary>
        public async Task PostClientMetricAsync(string eventName, ConnexMetric metric, UserInfo userInfo)
        {
            //Get the location of the GA API
            string appURL = Utility.GetWebLinksURL("ClientMetrics", "GoogleAnalyticsURL");
            try
            {
                //Set up the form data to send the API call the trackign id and the data to pass
                var data = new Dictionary<string, string>
                {
                    {"v", "1"},
                    {"t", "pageview"},
                    {"tid", trackingId},
                    {"cid", userInfo.InstCode + "_" + userInfo.InstNum.ToString() + "_" + userInfo.HoldLibCode},
                    {"dp", eventName},
                    {"cd1", userInfo.InstCode},
                    {"cd2", userInfo.InstNum.ToString()},
                    {"cd3", userInfo.HoldLibCode},
                    {"cm2", metric.BatchSearch.ToString()},
                    {"cm3", metric.BatchAction.ToString()},
                    {"cm4", metric.BatchExport.ToString()},
                    {"cm5", metric.BatchLabelPrinting.ToString()}
                };

                var content = new FormUrlEncodedContent(data);

                var httpClient = new HttpClient();
                await httpClient.PostAsync(appURL, content);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Sends the profile name as cd11 and the file and profile counts as cm6 to cm10.
        /// </summary>
        public async Task PostFileManagerClientMetricAsync(string eventName, ConnexMetric metric, UserInfo userInfo)
        {
            //Get the location of the GA API
            string appURL = Utility.GetWebLinksURL("ClientMetrics", "GoogleAnalyticsURL");
            try
            {
                //Set up the form data to send the API call the trackign id and the data to pass
                var data = new Dictionary<string, string>
                {
                    {"v", "1"},
                    {"t", "pageview"},
                    {"tid", trackingId},
                    {"cid", userInfo.InstCode + "_" + userInfo.InstNum.ToString() + "_" + userInfo.HoldLibCode},
                    {"dp", eventName},
                    {"cd1", userInfo.InstCode},
                    {"cd2", userInfo.InstNum.ToString()},
                    {"cd3", userInfo.HoldLibCode},
                    {"cd11", metric.ProfileName},
                    {"cm6", metric.BibFiles.ToString()},
                    {"cm7", metric.AuthFiles.ToString()},
                    {"cm8", metric.BibCDFiles.ToString()},
                    {"cm9", metric.AuthCDFiles.ToString()},
                    {"cm10", metric.ProfileCount.ToString()}
                };

                var content = new FormUrlEncodedContent(data);

                var httpClient = new HttpClient();
                await httpClient.PostAsync(appURL, content);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sends the export settings as the text of each value in cd4 to cd9, so renaming one of
        /// these values changes what the service records.
        /// </summary>
        public async Task PostExportClientMetricAsync(string eventName, ConnexMetric metric, UserInfo userInfo)
        {
            //Get the location of the GA API
            string appURL = Utility.GetWebLinksURL("ClientMetrics", "GoogleAnalyticsURL");
            try
            {
                //Set up the form data to send the API call the trackign id and the data to pass
                var data = new Dictionary<string, string>
                {
                    {"v", "1"},
                    {"t", "pageview"},
                    {"tid", trackingId},
                    {"cid", userInfo.InstCode + "_" + userInfo.InstNum.ToString() + "_" + userInfo.HoldLibCode},
                    {"dp", eventName},
                    {"cd1", userInfo.InstCode},
                    {"cd2", userInfo.InstNum.ToString()},
                    {"cd3", userInfo.HoldLibCode},
                    {"cd4", metric.ExportType.ToString()},
                    {"cd5", metric.ExportBibStandard.ToString()},
                    {"cd6", metric.ExportAuthStandard.ToString()},
                    {"cd7", metric.ExportBibCharSet.ToString()},
                    {"cd8", metric.ExportAuthCharSet.ToString()},
                    {"cd9", metric.ExportDestinationType.ToString()},
                };

                var content = new FormUrlEncodedContent(data);

                var httpClient = new HttpClient();
                await httpClient.PostAsync(appURL, content);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Sends the interface language as cd10, the only custom field this event adds.
        /// </summary>
        public async Task PostOptionsClientMetricAsync(string eventName, ConnexMetric metric, UserInfo userInfo)
        {
            //Get the location of the GA API
            string appURL = Utility.GetWebLinksURL("ClientMetrics", "GoogleAnalyticsURL");
            try
            {
                //Set up the form data to send the API call the trackign id and the data to pass
                var data = new Dictionary<string, string>
                {
                    {"v", "1"},
                    {"t", "pageview"},
                    {"tid", trackingId},
                    {"cid", userInfo.InstCode + "_" + userInfo.InstNum.ToString() + "_" + userInfo.HoldLibCode},
                    {"dp", eventName},
                    {"cd1", userInfo.InstCode},
                    {"cd2", userInfo.InstNum.ToString()},
                    {"cd3", userInfo.HoldLibCode},
                    { "cd10", metric.InterfaceLanguage.ToString() }
                };

                var content = new FormUrlEncodedContent(data);

                var httpClient = new HttpClient();
                await httpClient.PostAsync(appURL, content);
            }
            catch (Exception) { }
        }
    }
}
