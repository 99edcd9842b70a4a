/*
 * Sends one HTTP request per temporary component. Post, Get and Request add an AsyncRequestString
 * through ComponentFactory and set it up with chained setters. The setters run straight after the
 * component is added, before Unity calls the Start coroutine. Start builds the WWW request, waits
 * for it, passes a GraphResult to the callback, then disposes the request and removes the
 * component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    internal class AsyncRequestString : MonoBehaviour
    {
        private Uri url;

        private HttpMethod method;

        private IDictionary<string, string> formData;

        /// <summary>
        /// Used only for non-GET requests; a GET sends only the formData entries.
        /// </summary>
        private WWWForm query;

        private FacebookDelegate<IGraphResult> callback;

        internal static void Post(
            Uri url,
            Dictionary<string, string> formData = null,
            FacebookDelegate<IGraphResult> callback = null)
        {
            Request(url, HttpMethod.POST, formData, callback);
        }

        internal static void Get(
            Uri url,
            Dictionary<string, string> formData = null,
            FacebookDelegate<IGraphResult> callback = null)
        {
            Request(url, HttpMethod.GET, formData, callback);
        }

        internal static void Request(
            Uri url,
            HttpMethod method,
            WWWForm query = null,
            FacebookDelegate<IGraphResult> callback = null)
        {
            // The form overload sets no formData, so a GET through this path sends no parameters.
            ComponentFactory.AddComponent<AsyncRequestString>()
                .SetUrl(url)
                .SetMethod(method)
                .SetQuery(query)
                .SetCallback(callback);
        }

        internal static void Request(
            Uri url,
            HttpMethod method,
            IDictionary<string, string> formData = null,
            FacebookDelegate<IGraphResult> callback = null)
        {
            ComponentFactory.AddComponent<AsyncRequestString>()
                .SetUrl(url)
                .SetMethod(method)
                .SetFormData(formData)
                .SetCallback(callback);
        }

        internal IEnumerator Start()
        {
            WWW www;

            if (this.method == HttpMethod.GET)
            {
                // The separator depends on whether the URL already has a query. For a URL without
                // '?' and the data {a: "1"}, the result is "?a=1&", and the trailing '&' is kept.
                var urlParams = this.url.AbsoluteUri.Contains("?") ? "&" : "?";
                if (this.formData != null)
                {
                    foreach (var pair in this.formData)
                    {
                        urlParams += string.Format(
                            "{0}={1}&",
                            Uri.EscapeDataString(pair.Key),
                            Uri.EscapeDataString(pair.Value));
                    }
                }

                var headers = new Dictionary<string, string>
                                  {
                                      { "User-Agent", Constants.GraphApiUserAgent }
                                  };
                www = new WWW(this.url + urlParams, null, headers);
            }
            else
            {
                if (this.query == null)
                {
                    this.query = new WWWForm();
                }

                // DELETE goes out as a form POST carrying a method=delete field.
                if (this.method == HttpMethod.DELETE)
                {
                    this.query.AddField("method", "delete");
                }

                // formData entries are added on top of any fields already in a supplied query
                // form.
                if (this.formData != null)
                {
                    foreach (var pair in this.formData)
                    {
                        this.query.AddField(pair.Key, pair.Value);
                    }
                }

                this.query.headers["User-Agent"] = Constants.GraphApiUserAgent;

                www = new WWW(this.url.AbsoluteUri, this.query);
            }

            // Waits until the request finishes; the callback below runs whether it succeeded or
            // failed.
            yield return www;

            if (this.callback != null)
            {
                this.callback(new GraphResult(www));
            }

            www.Dispose();
            // Removes only this component after its single request.
            Destroy(this);
        }

        internal AsyncRequestString SetUrl(Uri url)
        {
            this.url = url;
            return this;
        }

        internal AsyncRequestString SetMethod(HttpMethod method)
        {
            this.method = method;
            return this;
        }

        internal AsyncRequestString SetFormData(IDictionary<string, string> formData)
        {
            this.formData = formData;
            return this;
        }

        internal AsyncRequestString SetQuery(WWWForm query)
        {
            this.query = query;
            return this;
        }

        internal AsyncRequestString SetCallback(FacebookDelegate<IGraphResult> callback)
        {
            this.callback = callback;
            return this;
        }
    }
}
