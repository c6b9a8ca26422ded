/* Stand-in for JsonFx, which no registry serves: JsonReader.Deserialize hands on to Newtonsoft.Json. */
using System;

namespace JsonFx.Json
{
	public class JsonReader
	{
		public static object Deserialize(string TEXT, Type TYPE)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject(TEXT, TYPE);
		}
	}
}
