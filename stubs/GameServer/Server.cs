// Stand-in for the game's server: answers the actions at /d2/<action>, takes and serves replays, answers RIA's passport page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using SharpCompress.Compressors.LZMA;

namespace GameServer
{
	public class Server
	{
		readonly HttpListener listener = new HttpListener();
		readonly JsonObject data;
		readonly JsonArray users;
		readonly JsonArray records;
		readonly Dictionary<string, byte[]> replays = new Dictionary<string, byte[]>();
		int nextId = 1000;

		public Server(int port)
		{
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			using (Stream s = typeof(Server).Assembly.GetManifestResourceStream("data.json"))
				data = JsonNode.Parse(s).AsObject();
			records = data["records"].AsArray();
			users = data["users"].AsArray();
			foreach (JsonNode u in users)
			{
				u["id"] = nextId++;
				u["status"] = 0;
			}
			// The replay files are made at start: each served file is the LZMA form of its text in the data file.
			foreach (JsonNode m in data["matches"].AsArray())
				foreach (JsonNode item in m["rank"].AsArray())
				{
					byte[] file = Lzma(Encoding.UTF8.GetBytes((string)item["replay"]));
					replays[m["matchId"] + "/" + item["replayFile"]] = file;
					if (item["replaySize"] == null)
						item.AsObject().Add("replaySize", file.Length);
					item.AsObject().Remove("replay");
				}
		}

		public void Start()
		{
			listener.Start();
			new Thread(() =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext ctx;
					try { ctx = listener.GetContext(); } catch (Exception) { return; }
					lock (this)
						try { Handle(ctx); } catch (Exception) { ctx.Response.StatusCode = 500; ctx.Response.Close(); }
				}
			}) { IsBackground = true }.Start();
		}

		public static void Main(string[] args)
		{
			Server server = new Server(args.Length > 0 ? int.Parse(args[0]) : 5080);
			server.Start();
			Console.WriteLine("GameServer on 127.0.0.1");
			Thread.Sleep(Timeout.Infinite);
		}

		void Handle(HttpListenerContext ctx)
		{
			MemoryStream body = new MemoryStream();
			ctx.Request.InputStream.CopyTo(body);
			string path = ctx.Request.Url.AbsolutePath;
			byte[] output = null;
			if (path.StartsWith("/d2/"))
			{
				JsonNode answer = Answer(path.Substring(4), JsonNode.Parse(body.ToArray()).AsObject());
				if (answer != null)
					output = Encoding.UTF8.GetBytes(answer.ToJsonString());
			}
			else if (path == "/projects/replay")
			{
				string matchId = ctx.Request.QueryString["matchId"], name = ctx.Request.QueryString["fileName"];
				replays[matchId + "/" + name] = body.ToArray();
				JsonNode item = Match(int.Parse(matchId))?["rank"].AsArray().FirstOrDefault(i => (string)i["replayFile"] == name);
				if (item != null)
					item["replaySize"] = (int)body.Length;
				output = Encoding.UTF8.GetBytes("{\"status\":0}");
			}
			else if (path.StartsWith("/replay/"))
				replays.TryGetValue(path.Substring(8), out output);
			else if (path == "/rw/service/accesswan.html")
				output = new byte[0];
			ctx.Response.StatusCode = output == null ? 404 : 200;
			if (output != null)
				ctx.Response.OutputStream.Write(output, 0, output.Length);
			ctx.Response.Close();
		}

		// One answer per action, with the fields of its Response* type; an unknown action gets 404.
		JsonNode Answer(string action, JsonObject q)
		{
			switch (action)
			{
				case "smsSupport":
					return new JsonObject { ["status"] = 0, ["support"] = (bool)data["smsSupport"] };
				case "user":
					return UpdateUser(q);
				case "update":
					JsonObject sender = q["user"] == null ? null : UpdateUser(q["user"].AsObject());
					JsonArray answers = new JsonArray();
					foreach (JsonNode r in q["records"]?.AsArray() ?? new JsonArray())
					{
						r["uid"] = (int?)sender?["userId"];
						answers.Add(AddRecord(r.AsObject()));
					}
					return new JsonObject { ["status"] = 0, ["user"] = sender, ["records"] = answers };
				case "record":
					return AddRecord(q);
				case "userQuery":
					JsonArray list = new JsonArray(users.OrderByDescending(u => (int?)u["wealth"] ?? 0).Select(u => (JsonNode)new JsonObject
					{
						["id"] = (int)u["id"], ["name"] = (string)u["name"], ["icon"] = (int?)u["icon"] ?? 0, ["wealth"] = (int?)u["wealth"] ?? 0,
						["coin"] = (int?)u["coinCount"] ?? 0, ["n2o"] = (int?)u["n2oCount"] ?? 0,
						["car"] = (u["carIds"]?.AsArray().Count ?? 0).ToString(), ["paint"] = u["paintIds"]?.AsArray().Count ?? 0,
					}).ToArray());
					return Page(q, list, "userList", e => (int?)e["id"] == (int?)q["userId"]);
				case "recordQuery":
					return Page(q, new JsonArray(records.Where(r => (int?)r["lid"] == (int?)q["levelId"] && (q["carId"] == null || (int?)r["cid"] == (int?)q["carId"]))
						.OrderBy(r => (int)r["t"]).Select(r => r.DeepClone()).ToArray()), "recordList", e => (int?)e["uid"] == (int?)q["userId"]);
				case "match":
					return Matches(q);
				case "matchNewUser":
					JsonObject user = UpdateUser(q["userUpdateReq"].AsObject());
					q["matchQueryReq"]["userId"] = (int)user["userId"];
					return new JsonObject { ["status"] = 0, ["matchQueryRsp"] = Matches(q["matchQueryReq"].AsObject()), ["userUpdateRsp"] = user };
			}
			if (!new[] { "matchStart", "matchFinish", "matchRank", "getAward" }.Contains(action))
				return null;
			int status = 0;
			JsonObject answer = new JsonObject();
			JsonNode match = Match((int?)q["matchId"] ?? 0);
			JsonNode me = User(q["userId"]);
			if (match == null)
				status = -3;
			else if (me == null)
				status = -2;
			else if ((int)me["status"] != 0)
				status = (int)me["status"];
			else if (action == "matchStart")
				status = (int)match["state"] != 1 ? -4 : Put(answer, "aiList", match["ai"].DeepClone());
			else if (action == "matchFinish")
			{
				// The race's result joins the ranking; the answer names the replay file to upload and the prizes of its place.
				string name = "recode_" + me["id"] + "_" + (int)q["matchTime"];
				JsonArray rank = match["rank"].AsArray();
				rank.Add(new JsonObject
				{
					["userId"] = (int)me["id"], ["userName"] = (string)q["userName"], ["userIcon"] = (int?)me["icon"] ?? 0, ["skillPoint"] = (int?)me["skillPoint"] ?? 0,
					["matchTime"] = (int)q["matchTime"], ["carId"] = (int?)q["carId"], ["n2oCount"] = (int?)q["n2oCount"], ["crashCount"] = (int?)q["crashCount"], ["replayFile"] = name,
				});
				JsonNode[] sorted = rank.OrderBy(i => (int)i["matchTime"]).ToArray();
				rank.Clear();
				foreach (JsonNode i in sorted)
					rank.Add(i);
				int place = Array.FindIndex(sorted, i => (string)i["replayFile"] == name) + 1;
				answer["recordPath"] = name;
				answer["myPosition"] = place;
				answer["awardList"] = new JsonArray(match["awardList"].AsArray().Where(a => (int)a["rank"] == place).Select(a => a.DeepClone()).ToArray());
			}
			else if (action == "matchRank")
				return Page(q, match["rank"].DeepClone().AsArray(), "rankList", e => (int?)e["userId"] == (int?)q["userId"]);
			else if (action == "getAward")
				// A claim needs a prize at the user's place in the match's ranking, else -5 (RESULT_NO_MATCH).
				status = !match["awardList"].AsArray().Any(a => (int)a["rank"] == Place(match, me)) ? -5
					: me["award" + match["matchId"]] != null ? -6 : Put(me.AsObject(), "award" + match["matchId"], q.DeepClone());
			answer["status"] = status;
			return answer;
		}

		static int Put(JsonObject o, string key, JsonNode value)
		{
			o[key] = value;
			return 0;
		}

		// A test's own call may change a match here (e.g. close it).
		public JsonNode Match(int matchId)
		{
			return data["matches"].AsArray().FirstOrDefault(m => (int)m["matchId"] == matchId);
		}

		JsonNode User(JsonNode id)
		{
			return users.FirstOrDefault(u => (int)u["id"] == ((int?)id ?? -1));
		}

		// The user's place in the match's ranking (its best entry), 0 when not ranked.
		static int Place(JsonNode match, JsonNode me)
		{
			return match["rank"].AsArray().ToList().FindIndex(i => (int?)i["userId"] == (int?)me?["id"]) + 1;
		}

		JsonObject Matches(JsonObject q)
		{
			JsonNode me = User(q["userId"]);
			JsonArray list = new JsonArray();
			foreach (JsonNode m in data["matches"].AsArray())
			{
				JsonObject entry = m.DeepClone().AsObject();
				entry.Remove("ai");
				entry.Remove("rank");
				// myRank: the asking user's place in this match, none when not ranked.
				if (Place(m, me) > 0)
					entry["myRank"] = Place(m, me);
				list.Add(entry);
			}
			return new JsonObject { ["status"] = me != null ? (int)me["status"] : 0, ["curDate"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), ["matchList"] = list };
		}

		// Keeps what the game sends of its profile; a name on the data file's black list gets status -1 (RESULT_BLACK).
		JsonObject UpdateUser(JsonObject q)
		{
			JsonObject user = User(q["id"])?.AsObject();
			if (user == null)
			{
				user = new JsonObject { ["id"] = (int?)q["id"] ?? nextId++ };
				users.Add(user);
			}
			foreach (KeyValuePair<string, JsonNode> field in q)
				if (field.Key != "id")
					user[field.Key] = field.Value?.DeepClone();
			bool black = data["black"].AsArray().Any(n => (string)n == (string)user["name"]);
			user["status"] = black ? -1 : 0;
			return new JsonObject { ["status"] = (int)user["status"], ["userId"] = (int)user["id"] };
		}

		JsonObject AddRecord(JsonObject q)
		{
			JsonObject record = q.DeepClone().AsObject();
			records.Add(record);
			return new JsonObject { ["status"] = 0, ["raceId"] = records.Count };
		}

		// One page of a list: from pageOffset, or else the page holding the asking user; pageSize 8 unless asked.
		static JsonObject Page(JsonObject q, JsonArray list, string field, Func<JsonNode, bool> mine)
		{
			int size = (int?)q["pageSize"] ?? 8;
			int position = list.ToList().FindIndex(e => mine(e));
			int offset = (int?)q["pageOffset"] ?? (position >= 0 ? position / size * size : 0);
			JsonArray page = new JsonArray(list.Skip(offset).Take(size).Select(e => e.DeepClone()).ToArray());
			return new JsonObject { ["status"] = 0, [field] = page, ["pageOffset"] = offset, ["totalCount"] = list.Count, ["myPosition"] = position };
		}

		// The LZMA file form that CompressAndDecompress.DecompressFileLZMA reads: 5 property bytes, the 8-byte length, the packed data.
		static byte[] Lzma(byte[] plain)
		{
			MemoryStream packed = new MemoryStream();
			LzmaStream lzma = new LzmaStream(new LzmaEncoderProperties(), false, packed);
			lzma.Write(plain, 0, plain.Length);
			byte[] properties = lzma.Properties;
			lzma.Dispose();
			return properties.Concat(BitConverter.GetBytes((long)plain.Length)).Concat(packed.ToArray()).ToArray();
		}
	}
}
