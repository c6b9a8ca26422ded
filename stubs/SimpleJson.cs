/* Stand-in for SimpleJson, which no registry serves: a JSON object whose text Newtonsoft.Json writes. */
using System.Collections.Generic;

namespace SimpleJson
{
	public class JsonObject
	{
		private Dictionary<string, object> m_Members = new Dictionary<string, object>();

		/// <summary>
		/// A key added again keeps the later value, as when a request adds its own uniqid over the
		/// shared one.
		/// </summary>
		public void Add(string KEY, object VALUE)
		{
			m_Members[KEY] = VALUE;
		}

		public override string ToString()
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(m_Members);
		}
	}
}
