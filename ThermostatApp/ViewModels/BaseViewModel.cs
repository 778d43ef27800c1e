/*
 * Gives the view models the page now on screen, its navigation, a busy flag for a loading
 * indicator, and JSON calls to the server. PostData and GetList each build a request and hand it
 * to Send. Send checks connectivity, sets IsBusy around the request, and sends it through one
 * shared HttpClient with a per-call timeout. It then turns the body into a T. When there is no
 * connection, the request fails, or the body is not valid JSON, Send does not throw: it returns a
 * new T and, if the matching flag allows, shows an error alert on the current page.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.Connectivity;
using ThermostatApp.Models;
using Xamarin.Forms;

namespace ThermostatApp.ViewModels
{
    /// <summary>
    /// Base of the view models: the page and navigation of the screen in front (the side menu's detail),
    /// the busy state, and the calls to the server.
    /// </summary>
    public class BaseViewModel : ObservableObject
    {
        /// <summary>
        /// Shared by every request. Its own timeout is switched off because Send gives each call a
        /// limit of `timeout` seconds through a CancellationTokenSource.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        public Page Page
        {
            get
            {
                // Unwraps the main page down to the screen in front. A MasterDetailPage gives its
                // Detail, and a NavigationPage gives its CurrentPage; any other page is returned
                // as is. For example, a menu whose detail is a navigation stack of Home then
                // Settings yields Settings.
                var main = Application.Current.MainPage;
                var detail = (main as MasterDetailPage)?.Detail ?? main;
                return (detail as NavigationPage)?.CurrentPage ?? detail;
            }
        }

        /// <summary>
        /// Follows Page, so it is the navigation of whichever page is in front at the moment of the
        /// call.
        /// </summary>
        public INavigation Navigation => Page.Navigation;

        bool isBusy;
        public bool IsBusy
        {
            get { return isBusy; }
            // Raises the change notice on every set, even when the value is unchanged.
            set { isBusy = value; RaisePropertyChanged(v => IsBusy); }
        }

        /// <summary>
        /// Drops the pages under the current one, so that Back cannot return to them.
        /// </summary>
        public void RemoveAllPrevs()
        {
            // The stack is copied to a list first because RemovePage changes NavigationStack
            // during the loop. Take(Count - 1) keeps only the last, current page: with [A, B, C],
            // A and B are removed.
            var stack = Navigation.NavigationStack.ToList();
            foreach (var page in stack.Take(stack.Count - 1))
            {
                Navigation.RemovePage(page);
            }
        }

        public bool IsEmail(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// Posts the data as JSON to BaseUrl + resource. The answer is always a T; on any failure its
        /// Success is false, and the failure is shown where the caller asks for it.
        /// </summary>
        public async Task<T> PostData<T>(string resource, object data, bool withLoading = true, bool showServerMessage = true,
            bool showLogoutMessage = true, bool showNoInternetMessage = true, bool showInternetIssueMessage = true,
            int timeout = Constants.REQUEST_TIMEOUT) where T : ResponseBase, new()
        {
            // Each occurrence of the placeholder constant as a quoted JSON string is replaced,
            // quotes included, by the other constant's text. That text therefore enters the body
            // as written rather than as a JSON string.
            var json = JsonConvert.SerializeObject(data).Replace("\"" + Constants.PARAMETER_DEVICE_LIST_SPECIAL_HOLDER + "\"",
                Constants.PARAMETER_DEVICE_LIST_ADDITIONAL_FIELDS);
            // The resource is appended to BaseUrl. showInternetIssueMessage is passed twice: it
            // also controls Send's alert for a body that is not valid JSON.
            var response = await Send<T>(new HttpRequestMessage(HttpMethod.Post, Constants.BaseUrl + resource)
                {
                    Content = new StringContent(json, Encoding.UTF8, "application/json")
                }, withLoading, showNoInternetMessage, showInternetIssueMessage, showInternetIssueMessage, timeout);

            // Only failed answers that carry a message are examined.
            if (!response.Success && !string.IsNullOrEmpty(response.Message))
            {
                var message = response.Message.ToLower();
                // The words are looked for in the lowercased message. When both are found, the
                // fixed logout message is shown instead of the server's text.
                if (message.Contains(Constants.SERVER_TOKEN_ERROR_WORDS_1) && message.Contains(Constants.SERVER_TOKEN_ERROR_WORDS_2))
                {
                    if (showLogoutMessage)
                    {
                        await ShowError(Constants.PLEASE_LOGOUT);
                    }
                }
                else if (showServerMessage)
                {
                    await ShowError(response.Message);
                }
            }
            return response;
        }

        /// <summary>
        /// Gets a JSON answer from a full address.
        /// </summary>
        public Task<T> GetList<T>(string url, bool withLoading, bool showServerMessage, bool showLogoutMessage,
            bool showNoInternetMessage, bool showInternetIssueMessage, bool showUnhandledError, int timeout) where T : ResponseBase, new()
        {
            // The url is used as given, without BaseUrl.
            return Send<T>(new HttpRequestMessage(HttpMethod.Get, url), withLoading, showNoInternetMessage,
                showInternetIssueMessage, showUnhandledError, timeout);
        }

        async Task<T> Send<T>(HttpRequestMessage request, bool withLoading, bool showNoInternetMessage,
            bool showInternetIssueMessage, bool showUnhandledError, int timeout) where T : ResponseBase, new()
        {
            // Offline, no request is made and IsBusy is not touched.
            if (!CrossConnectivity.Current.IsConnected)
            {
                if (showNoInternetMessage)
                {
                    await ShowError(Constants.MSG_NO_INTERNET_MESSAGE);
                }
                return new T();
            }

            string body;
            if (withLoading)
            {
                IsBusy = true;
            }
            try
            {
                // When the token cancels after `timeout` seconds, the exception is handled by the
                // catch below like any network failure. The status code is not checked, so an
                // error status with a JSON body is parsed like any other.
                using (var cancel = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(timeout)))
                using (var answer = await client.SendAsync(request, cancel.Token))
                {
                    body = await answer.Content.ReadAsStringAsync();
                }
            }
            catch (Exception)
            {
                // IsBusy is cleared on both paths, and only by a call that set it. With several
                // calls at once, the first one to finish clears it for all of them.
                if (withLoading)
                {
                    IsBusy = false;
                }
                if (showInternetIssueMessage)
                {
                    await ShowError(Constants.MSG_INTERNET_ISSUE);
                }
                return new T();
            }
            if (withLoading)
            {
                IsBusy = false;
            }

            try
            {
                // A body of literal null deserializes to null, which is replaced by a new T.
                var result = JsonConvert.DeserializeObject<T>(body) ?? new T();
                // Any GET whose body parses counts as successful. A POST keeps the Success value
                // read from the server's JSON.
                if (request.Method == HttpMethod.Get)
                {
                    result.Success = true;
                }
                return result;
            }
            catch (JsonException)
            {
                if (showUnhandledError)
                {
                    await ShowError(Constants.MSG_UNHANDLED_ERROR);
                }
                return new T();
            }
        }

        Task ShowError(string message)
        {
            // The returned task completes only when the user closes the alert, so awaiting callers
            // wait for that.
            return Page.DisplayAlert(Constants.MSG_TITLE_ERROR, message, "OK");
        }
    }
}
