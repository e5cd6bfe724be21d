// Stand-in for fastJSON (JSON library): ToJSON/ToObject hand on to System.Text.Json, keeping fastJSON's options.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace fastJSON
{
	public sealed class JSONParameters
	{
		public bool UseExtensions = true;
		public bool SerializeNullValues = true;
	}

	public static class JSON
	{
		static JsonSerializerOptions mKeepNulls, mSkipNulls;

		// Public fields and properties under their own names; names match in any case on reading, as in fastJSON.
		static JsonSerializerOptions Options(JSONParameters param) => param.SerializeNullValues
			? mKeepNulls ??= Make(JsonIgnoreCondition.Never) : mSkipNulls ??= Make(JsonIgnoreCondition.WhenWritingNull);

		static JsonSerializerOptions Make(JsonIgnoreCondition nulls) =>
			new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true, DefaultIgnoreCondition = nulls };

		public static string ToJSON(object obj, JSONParameters param) => JsonSerializer.Serialize(obj, obj.GetType(), Options(param));
		public static T ToObject<T>(string json, JSONParameters param) => JsonSerializer.Deserialize<T>(json, Options(param));
	}
}
