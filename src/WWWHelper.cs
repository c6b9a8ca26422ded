/*
 * Sends each SDK request as a POST of its JSON text and, once the answer has arrived, passes the
 * WWW to whoever listens on OnHttpRequest. One GameObject, made on first use of Instance, holds
 * the shared component.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Posts each request's JSON fields and hands the answer to OnHttpRequest once it has arrived.
/// </summary>
public class WWWHelper : MonoBehaviour
{
	public delegate void HttpRequestDelegate(WWW www);
	public event HttpRequestDelegate OnHttpRequest;

	private static WWWHelper current = null;
	private static GameObject container = null;

	public static WWWHelper Instance
	{
		get{
			if (WWWHelper.current == null){
				WWWHelper.container = new GameObject();
				WWWHelper.container.name = "WWWHelper";
				WWWHelper.current = WWWHelper.container.AddComponent(typeof(WWWHelper)) as WWWHelper;
			}
			return current;
		}
	}

	public void post(PlusDefine.Command CMD, string url, SimpleJson.JsonObject PARAMS)
	{
		WWW www = new WWW(url, PlusConnector.ToByteArray(PARAMS.ToString()));
		StartCoroutine(WaitForRequest(www));
	}

	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;
		// A listener must be on OnHttpRequest before the first post.
		OnHttpRequest(www);
	}
}
