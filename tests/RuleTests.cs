/*
 * Checks how the shared PlusConnector reacts when the server refuses a request, has nothing
 * stored, lacks data or cannot be reached. Two tests point the connector at another root and
 * restore Setup.ROOT in a finally block, so a failing assertion does not leave later tests on the
 * wrong server.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;
using Command = PlusDefine.Command;

/// <summary>
/// The refusals and branches that the jobs rest on.
/// </summary>
public class RuleTests
{
	PlusConnector PLUS = Setup.PLUS;

	[Fact]
	public void RefusedRequestsReportFailureAndKeepTheUniqID()
	{
		var GOT = new ArrayList();
		PLUS.OnLogin += YESNO => GOT.Add("login " + YESNO);
		PLUS.OnBindSNS += YESNO => GOT.Add("bind " + YESNO);
		PLUS.OnTalkSendResult += (YESNO, MESSAGE) => GOT.Add("talk " + YESNO);
		PLUS.OnSendMailResult += (RESULT, MESSAGE) => GOT.Add("mail " + RESULT);
		// Each request lacks a field the server demands, so each answer has result -1. The uniqid
		// set before must survive the failed login and bind.
		PLUS.setUniqID("kept");
		PLUS.login(Command.LOGIN, "", "", "bob");
		PLUS.bindSNS(Command.BINDSNS, 1, "", "");
		PLUS.postTalk(Command.TALKPOST, 1, 0, 1, "Bob", "", "title", "", 0);
		PLUS.sendMail(Command.SENDMAIL, "me", "Me", "", "hi", "hello", 0, 0);
		Assert.Equal(new[] { "login False", "bind False", "talk False", "mail -1" }, GOT.ToArray());
		Assert.Equal("kept", PLUS.getUniqID());
	}

	[Fact]
	public void LoadOfAnUnsavedKeywordRaisesNothing()
	{
		string LOADED = null;
		PLUS.OnLoadPlayerData += DATA => LOADED = DATA;
		// The server refuses with "nothing saved", and the test expects no OnLoadPlayerData at
		// all.
		PLUS.loadPlayerData(Command.LOADPLAYERDATA, "player-2", "never-saved");
		Setup.Sent("user/loadPlayerData");
		Assert.Null(LOADED);
	}

	[Fact]
	public void AServerWithoutDataRefusesNoticesAndUpdates()
	{
		var EMPTY = new GameServer(null);
		PLUS.setRootIP(Setup.Start(EMPTY));
		try
		{
			int COUNT = 0;
			bool LISTED = false;
			PLUS.OnNoticeCount += N => COUNT = N;
			PLUS.OnNoticeList += LIST => LISTED = true;
			var BEFORE = PLUS.getVersionControlData();
			PLUS.getNoticeCount(Command.NOTICECOUNT);
			// The server answers count 0 with result -1 here, yet the test expects -1 as the
			// count.
			Assert.Equal(-1, COUNT);
			PLUS.getNoticeList(Command.NOTICELIST);
			Assert.False(LISTED);
			Assert.Empty(PLUS.getNoticeList());
			PLUS.checkUpdate(Command.CHECKUPDATE);
			Assert.Same(BEFORE, PLUS.getVersionControlData());
		}
		finally
		{
			PLUS.setRootIP(Setup.ROOT);
		}
	}

	[Fact]
	public void AFailedRequestIsLoggedAndDropped()
	{
		var LOG = new StringWriter();
		var OUT = Console.Out;
		Console.SetOut(LOG);
		PLUS.setRootIP("http://127.0.0.1:1/");
		try
		{
			PLUS.getMailCount(Command.GETMAILCOUNT);
		}
		finally
		{
			Console.SetOut(OUT);
			PLUS.setRootIP(Setup.ROOT);
		}
		Assert.Contains("[Error]", LOG.ToString());
		Assert.DoesNotContain("Exception", LOG.ToString());
	}
}
