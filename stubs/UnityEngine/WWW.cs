// Stand-in for the Unity engine: WWW does the real HTTP request with HttpClient,
// started at once; a coroutine that yields it resumes once isDone.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW
	{
		private static HttpClient mClient = new HttpClient(new HttpClientHandler { UseProxy = false });

		private string mUrl;
		private string mText;
		private string mError;
		private volatile bool mDone;

		// GET
		public WWW(string url) : this(url, null)
		{
		}

		// POST of the form's fields, application/x-www-form-urlencoded
		public WWW(string url, WWWForm form)
		{
			mUrl = url;
			Task.Run(() => Fetch(form));
		}

		public string url
		{
			get { return mUrl; }
		}

		public bool isDone
		{
			get { return mDone; }
		}

		public string text
		{
			get { return mText ?? string.Empty; }
		}

		// null on success; set on a failed connection or a non-success status
		public string error
		{
			get { return mError; }
		}

		private async Task Fetch(WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null
					? await mClient.GetAsync(mUrl).ConfigureAwait(false)
					: await mClient.PostAsync(mUrl, new FormUrlEncodedContent(form.mFields)).ConfigureAwait(false);
				mText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (!response.IsSuccessStatusCode)
				{
					mError = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				mError = e.Message;
			}
			mDone = true;
		}
	}

	public sealed class WWWForm
	{
		internal List<KeyValuePair<string, string>> mFields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			mFields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}
}
