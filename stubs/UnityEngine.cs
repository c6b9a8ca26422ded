/* Stand-in for the Unity engine, which is not rebuilt here: only the members that the SDK calls.
 * WWW makes a real HTTP request; StartCoroutine runs a coroutine through to its end at once, and an
 * exception inside it is logged and ends that coroutine. */
using System;
using System.Collections;
using System.Net.Http;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		public void StartCoroutine(IEnumerator ROUTINE)
		{
			try
			{
				while(ROUTINE.MoveNext())
				{
				}
			}
			catch(Exception e)
			{
				Debug.Log(e);
			}
		}
	}

	public class GameObject
	{
		public string name;

		public MonoBehaviour AddComponent(Type TYPE)
		{
			return (MonoBehaviour)Activator.CreateInstance(TYPE);
		}
	}

	public static class Debug
	{
		public static void Log(object MESSAGE)
		{
			Console.WriteLine(MESSAGE);
		}
	}

	/// <summary>
	/// A GET without post data, else a POST of it. The request has ended when the constructor
	/// returns; error is null on success.
	/// </summary>
	public class WWW
	{
		private static HttpClient m_Client = new HttpClient();

		public string text { get; private set; } = "";
		public string data { get { return text; } }
		public string error { get; private set; }

		public WWW(string URL) : this(URL, null)
		{
		}

		public WWW(string URL, byte[] POSTDATA)
		{
			try
			{
				var RESPONSE = POSTDATA == null ? m_Client.GetAsync(URL).Result
					: m_Client.PostAsync(URL, new ByteArrayContent(POSTDATA)).Result;
				text = RESPONSE.Content.ReadAsStringAsync().Result;
				if(!RESPONSE.IsSuccessStatusCode)
				{
					error = (int)RESPONSE.StatusCode + " " + RESPONSE.ReasonPhrase;
				}
			}
			catch(Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}
}
