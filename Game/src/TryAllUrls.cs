/*
 * Sends one request to a list of URLs in order, one at a time, using coroutines run on the given
 * MonoBehaviour. The first response without an error goes to the success handler and stops the
 * chain. Each failed WWW is collected, and when the list runs out the failure handler receives all
 * of them.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class TryAllUrls
{
	private MonoBehaviour mObj;
	private string[] mUrls;
	private WWWForm mForm;
	private OneSuccessedHandler mSuccess;
	private AllFailedHandler mFailed;
	
	private List<WWW> mList;
	private int mUrlIndex;
	
	public TryAllUrls(MonoBehaviour obj, string[] urls, WWWForm form,
						OneSuccessedHandler successHandler, AllFailedHandler failedHandler)
	{
		mObj = obj;
		mUrls = urls;
		mForm = form;
		mSuccess = successHandler;
		mFailed = failedHandler;
		
		mList = new List<WWW>();
		mUrlIndex = -1;
	}
	
	public void Connect()
	{
		mUrlIndex = -1;
		mList.Clear();
		SubConnect(null);
	}
	
	void SubConnect(WWW www)
	{
		mUrlIndex++;
		// An empty urls array fails at once with an empty list.
		if (0 <= mUrlIndex && mUrlIndex < mUrls.Length) {
			mObj.StartCoroutine(Coroutine(mUrls[mUrlIndex]));
		} else {
			mFailed(mList);
		}
	}
	
	IEnumerator Coroutine(string url)
	{
		WWW www;
		if (mForm == null) {
			www = new WWW(url);
		} else {
			www = new WWW(url, mForm);
		}
        // An error moves on to the next URL, so at most one request is in flight.
        yield return www;
		if (www.error == null) {
			mSuccess(www);
		} else {
			mList.Add(www);
			SubConnect(www);
		}
    }
}
