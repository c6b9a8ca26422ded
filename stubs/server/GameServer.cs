/* Stand-in for the game's server, which is outside this project and not rebuilt: a plain server in
 * memory, on 127.0.0.1 only, that computes each answer from the requests and from a data file (a
 * JSON object of lists keyed as the models in plusDataStruct.cs). Receipts are always refused.
 * Start: dotnet run --project stubs/server -- PORT [DATA.json] */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

public class GameServer
{
	/// <summary>
	/// Every request taken: its JSON fields, and under "path" what followed "v1.1/".
	/// </summary>
	public List<JObject> m_RequestLog = new List<JObject>();

	private HttpListener m_Listener = new HttpListener();
	private JObject m_Data;
	private int m_LastNo;
	private Dictionary<string, string> m_UniqIDs = new Dictionary<string, string>();
	private Dictionary<string, string> m_Saved = new Dictionary<string, string>();
	private List<JObject> m_Scores = new List<JObject>();
	private List<JObject> m_Mails = new List<JObject>();
	private List<JObject> m_Talks = new List<JObject>();

	public static void Main(string[] ARGS)
	{
		// ARGS[0] is the port and is required. ARGS[1], the data file, is optional.
		new GameServer(ARGS.Length > 1 ? ARGS[1] : null).Start(int.Parse(ARGS[0]));
		Console.WriteLine("listening on http://127.0.0.1:" + ARGS[0] + "/");
		// The listener runs on a background thread, so the main thread must stay alive for the
		// process to keep serving.
		Thread.Sleep(Timeout.Infinite);
	}

	public GameServer(string DATA_FILE)
	{
		m_Data = DATA_FILE == null ? new JObject() : JObject.Parse(File.ReadAllText(DATA_FILE));
	}

	public void Start(int PORT)
	{
		m_Listener.Prefixes.Add("http://127.0.0.1:" + PORT + "/");
		m_Listener.Start();
		// As a background thread it does not keep a host such as a test run alive after that host
		// finishes.
		new Thread(Serve) { IsBackground = true }.Start();
	}

	private void Serve()
	{
		while(true)
		{
			// Requests are answered one at a time, in arrival order. No two requests ever touch
			// the counters or lists at once.
			var CONTEXT = m_Listener.GetContext();
			try
			{
				string BODY = new StreamReader(CONTEXT.Request.InputStream).ReadToEnd();
				var ANS = Answer(CONTEXT.Request.Url.AbsolutePath, BODY);
				byte[] ANSWER = Encoding.UTF8.GetBytes(ANS.ToString(Newtonsoft.Json.Formatting.None));
				CONTEXT.Response.ContentType = "application/json";
				CONTEXT.Response.OutputStream.Write(ANSWER, 0, ANSWER.Length);
			}
			catch(Exception e)
			{
				Console.WriteLine(e);
				// Every throw comes before the body is written, so the 400 still goes out, with an
				// empty body. Bad JSON and missing required numbers end here.
				CONTEXT.Response.StatusCode = 400;
			}
			// Both paths close the response, which sends it and frees the connection.
			CONTEXT.Response.Close();
		}
	}

	private JObject Answer(string PATH, string BODY)
	{
		long START = Environment.TickCount64;
		var REQ = JObject.Parse(BODY);
		// Everything after the first "v1.1/", e.g. "/v1.1/user/login" gives "user/login".
		string API = PATH.Substring(PATH.IndexOf("v1.1/") + 5);
		REQ["path"] = API;
		m_RequestLog.Add(REQ);
		string ID = Text(REQ, "uniqid");
		// Every answer echoes cmd and the request's uniqid and starts as a success. A path with no
		// case below gets exactly this.
		var ANS = new JObject { ["cmd"] = REQ["cmd"], ["result"] = 0, ["result_message"] = "ok", ["uniqid"] = ID };

		switch(API)
		{
		case "user/getUniqID":
			// One counter numbers uniqids, mails and talks together. Numbers are unique across all
			// three but never consecutive within one kind.
			ANS["uniqid"] = "u" + ++m_LastNo;
			break;
		case "user/login":
			if(Text(REQ, "userid") == "" || Text(REQ, "password") == "")
			{
				Refuse(ANS, "userid and password are needed");
			}
			else
			{
				// The same userid always maps to the same uniqid. The password is only checked for
				// being non-empty.
				ANS["uniqid"] = UniqIDFor("user:" + Text(REQ, "userid"));
			}
			break;
		case "user/bindSNS":
			if(Text(REQ, "snsid") == "")
			{
				Refuse(ANS, "snsid is needed");
			}
			else
			{
				ANS["uniqid"] = UniqIDFor("sns:" + Text(REQ, "snsid"));
			}
			break;
		case "user/savePlayerData":
			// Keyed by uniqid and keyword. Saving again overwrites the earlier data.
			m_Saved["player:" + ID + ":" + Text(REQ, "keyword")] = Text(REQ, "data");
			break;
		case "user/loadPlayerData":
			Load(ANS, "player:" + ID + ":" + Text(REQ, "keyword"));
			break;
		case "user/uploadSaveFile":
			m_Saved["file:" + Text(REQ, "snsid") + ":" + Text(REQ, "keyword")] = Text(REQ, "data");
			break;
		case "user/downloadSaveFile":
			Load(ANS, "file:" + Text(REQ, "snsid") + ":" + Text(REQ, "keyword"));
			break;
		case "user/resetSaveFile":
			// Removing a key that was never saved still answers "ok".
			m_Saved.Remove("file:" + Text(REQ, "snsid") + ":" + Text(REQ, "keyword"));
			break;
		case "rank/postScore":
		case "rank/addScore":
		case "rank/setScore":
			Score(API, REQ, ANS, ID);
			break;
		case "rank/getList":
		case "rank/getEventList":
			string LOCAL = Text(REQ, "local");
			// "" and "world" both mean every country.
			RankList(REQ, ANS, ID, ENTRY => LOCAL == "" || LOCAL == "world" || (string)ENTRY["country"] == LOCAL);
			break;
		case "rank/getFriendList":
			// Comma-separated uniqids. The asker's own entry is always included.
			var FRIENDS = Text(REQ, "friend_list").Split(',');
			RankList(REQ, ANS, ID, ENTRY => (string)ENTRY["uniqid"] == ID || FRIENDS.Contains((string)ENTRY["uniqid"]));
			break;
		case "rank/getTime":
			// Seconds left until the next UTC midnight, from 1 to 86400. At exactly 00:00:00 it
			// gives 86400.
			ANS["remaining_time"] = 86400 - DateTimeOffset.UtcNow.ToUnixTimeSeconds() % 86400;
			break;
		case "pobox/send":
			if(Text(REQ, "reciver") == "")
			{
				Refuse(ANS, "reciver is needed");
			}
			else
			{
				m_Mails.Add(Copy(REQ, new JObject { ["mail_no"] = ++m_LastNo, ["checked"] = false },
					"sender_id", "sender_name", "reciver", "title", "message", "item_id", "item_count"));
			}
			break;
		case "pobox/getList":
			ANS["mail_list"] = new JArray(m_Mails.Where(MAIL => (string)MAIL["reciver"] == ID));
			break;
		case "pobox/getListCount":
			// Only unchecked mails are counted.
			ANS["count"] = m_Mails.Count(MAIL => (string)MAIL["reciver"] == ID && !(bool)MAIL["checked"]);
			break;
		case "pobox/check":
			// Compared as text, so a stored 5 matches a request that sent "5".
			foreach(var MAIL in m_Mails.Where(MAIL => (string)MAIL["mail_no"] == Text(REQ, "mail_no")))
			{
				MAIL["checked"] = true;
			}
			break;
		case "talk/post":
			if(Text(REQ, "content") == "")
			{
				Refuse(ANS, "content is needed");
			}
			else
			{
				m_Talks.Add(Copy(REQ, new JObject { ["talk_no"] = ++m_LastNo }, "type", "parent_no", "group_no",
					"user_id", "user_name", "user_photo", "title", "content", "security"));
			}
			break;
		case "talk/getList":
			// Reversed before Range, so range_min 1 is the newest post.
			ANS["talk_list"] = Range(REQ, m_Talks.Where(TALK => (string)TALK["group_no"] == Text(REQ, "group_no")
				&& (string)TALK["type"] == Text(REQ, "type")).Reverse());
			break;
		case "iap/verifyReceiptGoogle":
			Refuse(ANS, "unpaid");
			break;
		case "notice/getList":
			ANS["notice_list"] = DataList(ANS, "notice_list");
			break;
		case "notice/getListCount":
			ANS["count"] = DataList(ANS, "notice_list").Count;
			break;
		case "gift/getList":
			ANS["gift_list"] = DataList(ANS, "gift_list");
			break;
		case "coupon/getList":
			ANS["coupon_list"] = DataList(ANS, "coupon_list");
			break;
		case "coupon/verify":
			// With no coupon_list, this second refusal overwrites "no coupon_list" with "no such
			// coupon".
			var COUPON = DataList(ANS, "coupon_list").FirstOrDefault(C => (string)C["coupon_num"] == Text(REQ, "coupon_num"));
			if(COUPON == null)
			{
				Refuse(ANS, "no such coupon");
			}
			else
			{
				ANS["reward"] = COUPON["reward"];
			}
			break;
		case "ad/getList":
			ANS["ad_list"] = new JArray(DataList(ANS, "ad_list").Where(AD => (string)AD["ad_type"] == Text(REQ, "ad_type"))
				.Take((int)REQ["limit"]));
			break;
		case "shop/getItemList":
			ANS["item_list"] = new JArray(DataList(ANS, "item_list").Where(ITEM => (string)ITEM["state"] == Text(REQ, "state")));
			break;
		case "app/checkUpdate":
			if(m_Data["version_code"] == null)
			{
				Refuse(ANS, "no version_code");
			}
			else
			{
				// result 1 only when the file's version_code is above appvc. Equal codes give 0.
				ANS["result"] = (int)m_Data["version_code"] > (int)REQ["appvc"] ? 1 : 0;
			}
			break;
		case "app/isUserAgree":
			ANS["agree"] = ID == "" ? 0 : 1;
			break;
		}
		// Set on every answer, refused ones included.
		ANS["server_time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		ANS["process_time"] = Environment.TickCount64 - START;
		return ANS;
	}

	private static string Text(JObject REQ, string KEY)
	{
		// A missing key and a JSON null both read as "", the same as an empty value.
		return (string)REQ[KEY] ?? "";
	}

	private static void Refuse(JObject ANS, string MESSAGE)
	{
		// Only result and message change. Fields set earlier stay in the answer.
		ANS["result"] = -1;
		ANS["result_message"] = MESSAGE;
	}

	private static JObject Copy(JObject REQ, JObject TARGET, params string[] KEYS)
	{
		foreach(var KEY in KEYS)
		{
			// A key the request lacks is stored as JSON null.
			TARGET[KEY] = REQ[KEY];
		}
		return TARGET;
	}

	/// <summary>
	/// The entries from position range_min to range_max, counted from 1.
	/// </summary>
	private static JArray Range(JObject REQ, IEnumerable<JObject> LIST)
	{
		int MIN = (int)REQ["range_min"], MAX = (int)REQ["range_max"];
		// Positions run inclusive. range_min 2 with range_max 3 gives the 2nd and 3rd entries; min
		// above max gives none.
		return new JArray(LIST.Where((ENTRY, INDEX) => INDEX + 1 >= MIN && INDEX + 1 <= MAX));
	}

	private string UniqIDFor(string ACCOUNT)
	{
		if(!m_UniqIDs.ContainsKey(ACCOUNT))
		{
			m_UniqIDs[ACCOUNT] = "u" + ++m_LastNo;
		}
		return m_UniqIDs[ACCOUNT];
	}

	private void Load(JObject ANS, string KEY)
	{
		if(m_Saved.ContainsKey(KEY))
		{
			ANS["data"] = m_Saved[KEY];
		}
		else
		{
			Refuse(ANS, "nothing saved");
		}
	}

	/// <summary>
	/// A list of the data file; where the file has none, the request is refused.
	/// </summary>
	private JArray DataList(JObject ANS, string KEY)
	{
		if(m_Data[KEY] == null)
		{
			Refuse(ANS, "no " + KEY);
			return new JArray();
		}
		return (JArray)m_Data[KEY];
	}

	/// <summary>
	/// postScore keeps the better score, addScore adds and setScore replaces.
	/// </summary>
	private void Score(string API, JObject REQ, JObject ANS, string ID)
	{
		string KEYWORD = Text(REQ, "keyword");
		// point is required and must be an integer, or the request gets a 400.
		long POINT = (long)REQ["point"];
		var ENTRY = m_Scores.FirstOrDefault(E => (string)E["uniqid"] == ID && (string)E["keyword"] == KEYWORD);
		if(ENTRY == null)
		{
			// The first post for a uniqid and keyword stores its point, whichever of the three
			// paths it came by.
			ENTRY = new JObject { ["uniqid"] = ID, ["keyword"] = KEYWORD, ["point"] = POINT };
			m_Scores.Add(ENTRY);
		}
		else if(API == "rank/addScore")
		{
			ENTRY["point"] = (long)ENTRY["point"] + POINT;
		}
		else if(API == "rank/setScore" || POINT > (long)ENTRY["point"])
		{
			ENTRY["point"] = POINT;
		}
		// Profile fields are rewritten on every post, even when the score is kept.
		Copy(REQ, ENTRY, "name", "photo_url", "level", "info", "country");
		ANS["keyword"] = KEYWORD;
		ANS["my_score"] = ENTRY["point"];
		// One plus the number of strictly higher scores. With 300, 200 and 200, both 200s rank 2.
		ANS["my_worldrank"] = 1 + m_Scores.Count(E => (string)E["keyword"] == KEYWORD && (long)E["point"] > (long)ENTRY["point"]);
	}

	/// <summary>
	/// That keyword's entries among those chosen, best first.
	/// </summary>
	private void RankList(JObject REQ, JObject ANS, string ID, Func<JObject, bool> AMONG)
	{
		var LIST = m_Scores.Where(E => (string)E["keyword"] == Text(REQ, "keyword") && AMONG(E))
			.OrderByDescending(E => (long)E["point"]).ToList();
		int MINE = LIST.FindIndex(E => (string)E["uniqid"] == ID);
		ANS["rank_list"] = Range(REQ, LIST);
		// When the asker has no entry, MINE is -1, giving rank 0 and point 0.
		ANS["my_rank"] = MINE + 1;
		ANS["my_point"] = MINE < 0 ? 0 : (long)LIST[MINE]["point"];
		ANS["local"] = Text(REQ, "local");
	}
}
