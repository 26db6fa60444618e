using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TextMagic
{
	public static class JsonFormater
	{
		/// <summary>
		/// Returns the same JSON, indented.
		/// </summary>
		public static string Execute(string json)
		{	return JToken.Parse(json).ToString(Formatting.Indented);
		}
	}
}
