/* Does the host's part, as no Unity runs here: starts the SDK against the server root given as the
 * argument, runs a few jobs and prints what each event hands back. */
using System;

public class Example
{
	public static void Main(string[] ARGS)
	{
		// The settings go in before doInit, and setRootIP takes the server root from the first
		// command-line argument.
		var PLUS = PlusConnector.Instance;
		PLUS.setAppid(1);
		PLUS.setAppPassword("1234");
		PLUS.setAppVersion("1.0.0");
		PLUS.setAppVersionCode(1);
		PLUS.setDeviceCountry("KR");
		PLUS.setDeviceLanguage("ko");
		PLUS.setMarketCode(20);
		PLUS.setPlatform(PlusConnector.PlatformID.Android);
		PLUS.setScreenWidth(720);
		PLUS.setScreenHeight(1280);
		PLUS.setRootIP(ARGS[0]);
		PLUS.doInit();

		// Handlers are attached before the first job. With the stub coroutine running to its end
		// at once, each job's event fires before its call returns, as the tests also expect, so a
		// handler attached after a job would miss that job's answer.
		PLUS.OnGetUniqId += UNIQID => Console.WriteLine("OnGetUniqId: " + UNIQID);
		PLUS.OnLogin += YESNO => Console.WriteLine("OnLogin: " + YESNO + ", uniqid " + PLUS.getUniqID());
		PLUS.OnSavePlayerData += (YESNO, MESSAGE) => Console.WriteLine("OnSavePlayerData: " + YESNO + " " + MESSAGE);
		PLUS.OnLoadPlayerData += DATA => Console.WriteLine("OnLoadPlayerData: " + DATA);
		PLUS.OnMyRankInfo += (COMMAND, KEYWORD, SCORE, RANK) =>
			Console.WriteLine("OnMyRankInfo: " + KEYWORD + " score " + SCORE + ", world rank " + RANK);
		PLUS.OnRankingList += (COMMAND, LOCAL, LIST, MY_RANK, MY_SCORE) =>
		{
			Console.WriteLine("OnRankingList: " + LIST.Count + " entries, my rank " + MY_RANK + ", my score " + MY_SCORE);
			foreach(RankingData ENTRY in LIST)
			{
				Console.WriteLine("  " + ENTRY.name + " " + ENTRY.point);
			}
		};

		PLUS.getUniqID(PlusConnector.Command.GETUNIQID, "first-run", "player@example.com");
		// getUniqID() with no argument reads back the uniqid the first job stored, and each later
		// job is passed it.
		PLUS.login(PlusConnector.Command.LOGIN, PLUS.getUniqID(), "secret", "player1");
		PLUS.savePlayerData(PlusConnector.Command.SAVEPLAYERDATA, PLUS.getUniqID(), "slot1", "level 3, gold 120");
		PLUS.loadPlayerData(PlusConnector.Command.LOADPLAYERDATA, PLUS.getUniqID(), "slot1");
		PLUS.postScore(PlusConnector.Command.POSTSCORE, 1, "stage1", 1500, 3, "player1", "", "");
		PLUS.getRankingList(PlusConnector.Command.GETRANKLIST, "world", 1, "stage1", 1, 10);
	}
}
