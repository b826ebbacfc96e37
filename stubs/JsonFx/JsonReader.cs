// Stand-in for JsonFx (named by MissionCompletePopUp.cs; no registry serves it): the reader member DjangoHandler calls,
// handing on to System.Text.Json. The game's classes keep their data in public fields.
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonReader
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static T Deserialize<T>(string value)
		{
			return JsonSerializer.Deserialize<T>(value, options);
		}
	}
}
