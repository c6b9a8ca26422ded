using System;
using System.Collections;
using System.Linq;
using Xunit;
using Command = PlusDefine.Command;

/// <summary>
/// One test a job of the SDK, through PlusConnector.Instance against the server stand-in.
/// </summary>
public class JobTests
{
	/// <summary>
	/// The same instance serves every test. Settings a test changes, such as the market code,
	/// country or debug mode, are put back before it ends.
	/// </summary>
	PlusConnector PLUS = Setup.PLUS;

	/// <summary>
	/// Joins the names of a ranking list in its order, e.g. "B,C,A", so one string compares both
	/// the members and their order.
	/// </summary>
	static string Names(ArrayList LIST)
	{
		return string.Join(",", LIST.Cast<RankingData>().Select(ENTRY => ENTRY.name));
	}

	[Fact]
	public void EveryRequestCarriesTheConfiguredFields()
	{
		PLUS.getUserType(Command.GETTYPE);
		var REQ = Setup.Sent("user/getType");
		// Setup gave the country as "KR" and the language as "KO", yet the request carries "kr"
		// and "ko", so the test expects them lowercased before sending.
		Assert.Equal("7", (string)REQ["appid"]);
		Assert.Equal("pw", (string)REQ["apppw"]);
		Assert.Equal("1.2.3", (string)REQ["appver"]);
		Assert.Equal("kr", (string)REQ["country"]);
		Assert.Equal("ko", (string)REQ["language"]);
		Assert.Equal("20", (string)REQ["market"]);
		Assert.Equal("720", (string)REQ["scrwidth"]);
		Assert.Equal("1280", (string)REQ["scrheight"]);
		// setRootIP was given ROOT, and getRootIP shows it with "v1.1/" appended; the server reads
		// what follows "v1.1/" as the API path.
		Assert.Equal(Setup.ROOT + "v1.1/", PLUS.getRootIP());
		Assert.Equal("1.0.0", PLUS.getSDKVersion());
		PLUS.setState(PlusConnector.APLUS_STATE.LOGIN);
		Assert.Equal(PlusConnector.APLUS_STATE.LOGIN, PLUS.getState());
	}

	[Fact]
	public void MarketCodeGivesTheStoreName()
	{
		// Market code 20 from Setup gives "Google". 99 is outside the known codes, so the name is
		// empty, and 20 is set back for later tests.
		Assert.Equal("Google", PLUS.getMarketCodeName());
		PLUS.setMarketCode(99);
		Assert.Equal("", PLUS.getMarketCodeName());
		PLUS.setMarketCode(20);
	}

	[Fact]
	public void AppVersionIsCutToTenAndMarkedInDebugMode()
	{
		PLUS.setAppVersion("1.2.3.4567890");
		Assert.Equal("1.2.3.4567", PLUS.getAppVersion());
		PLUS.setDebugMode(true);
		Assert.Equal("D1.2.3.456", PLUS.getAppVersion());
		PLUS.setAppVersion("1.2.3");
		// The request carries the marked version "D1.2.3", so the mark reaches the server, not
		// only the getter.
		PLUS.checkUpdate(Command.CHECKUPDATE);
		Assert.Equal("D1.2.3", (string)Setup.Sent("app/checkUpdate")["appver"]);
		PLUS.setDebugMode(false);
		Assert.Equal("1.2.3", PLUS.getAppVersion());
		// The root lookup cannot be reached here: the error is logged and the address kept.
		Assert.Equal(Setup.ROOT + "v1.1/", PLUS.getRootIP());
	}

	[Fact]
	public void CheckUpdateHandsOnTheNewVersion()
	{
		VersionControlData GOT = null;
		// The server answers result 1 only when the data file's version_code is above the
		// request's appvc. The test also expects the handed object to be the one
		// getVersionControlData keeps.
		PLUS.OnDownLoadNewVersion += VCD => GOT = VCD;
		PLUS.checkUpdate(Command.CHECKUPDATE);
		Assert.Equal(1, GOT.result);
		Assert.Same(GOT, PLUS.getVersionControlData());
	}

	[Fact]
	public void UserAgreementFollowsTheUniqID()
	{
		bool? GOT = null;
		// The server's isUserAgree answers 1 for any non-empty uniqid and 0 for an empty one,
		// which the test expects as true and then false.
		PLUS.OnIsUserAgree += YESNO => GOT = YESNO;
		PLUS.setUniqID("agree-1");
		PLUS.isUserAgree(Command.ISUSERAGREE);
		Assert.True(GOT);
		PLUS.setUniqID("");
		PLUS.isUserAgree(Command.ISUSERAGREE);
		Assert.False(GOT);
	}

	[Fact]
	public void FirstRunGetsAUniqID()
	{
		string GOT = null;
		PLUS.OnGetUniqId += UNIQID => GOT = UNIQID;
		// The server hands out "u" plus its running counter, so the uniqid is never empty. The
		// test then expects getUniqID() to return the one the event gave.
		PLUS.getUniqID(Command.GETUNIQID, "key", "a@b.c");
		Assert.Equal("a@b.c", (string)Setup.Sent("user/getUniqID")["email"]);
		Assert.False(string.IsNullOrEmpty(GOT));
		Assert.Equal(GOT, PLUS.getUniqID());
	}

	[Fact]
	public void LoginStoresTheServersUniqIDAndLogoutReachesIt()
	{
		bool? GOT = null;
		PLUS.OnLogin += YESNO => GOT = YESNO;
		// The server maps "user:alice" to one uniqid, made on the first login and returned on
		// every later one. After setUniqID("other"), a second login therefore restores the same
		// value, e.g. "u5" both times.
		PLUS.login(Command.LOGIN, "", "secret", "alice");
		Assert.True(GOT);
		string ALICE = PLUS.getUniqID();
		PLUS.setUniqID("other");
		PLUS.login(Command.LOGIN, "", "secret", "alice");
		Assert.Equal(ALICE, PLUS.getUniqID());
		PLUS.logout(Command.LOGOUT, ALICE);
		Assert.Equal(ALICE, (string)Setup.Sent("user/logout")["uniqid"]);
	}

	[Fact]
	public void BindSNSStoresTheServersUniqID()
	{
		bool? GOT = null;
		PLUS.OnBindSNS += YESNO => GOT = YESNO;
		// The server gives "sns:sns-42" its own uniqid, so the value set before is replaced by it.
		PLUS.setUniqID("before-bind");
		PLUS.bindSNS(Command.BINDSNS, 1, "sns-42", "");
		Assert.True(GOT);
		Assert.NotEqual("before-bind", PLUS.getUniqID());
		Assert.Equal("sns-42", (string)Setup.Sent("user/bindSNS")["snsid"]);
	}

	[Fact]
	public void VerifyFriendsReachesTheServer()
	{
		// The server has no case for verifyFriends, so only the sent friend list is checked.
		PLUS.getVerifyFriends(Command.VERIFYFRIENDS, 1, "f1,f2");
		Assert.Equal("f1,f2", (string)Setup.Sent("user/verifyFriends")["friend_list"]);
	}

	[Fact]
	public void PlayerDataIsSavedAndLoaded()
	{
		string SAVED = null, LOADED = null;
		PLUS.OnSavePlayerData += (YESNO, MESSAGE) => SAVED = YESNO + " " + MESSAGE;
		PLUS.OnLoadPlayerData += DATA => LOADED = DATA;
		// The server stores this under "player:" + the request's uniqid + ":slot", so the load
		// finds "level 3" only if both requests send "player-1" as uniqid. "True ok" is the
		// success flag with the server's result_message.
		PLUS.savePlayerData(Command.SAVEPLAYERDATA, "player-1", "slot", "level 3");
		Assert.Equal("True ok", SAVED);
		PLUS.loadPlayerData(Command.LOADPLAYERDATA, "player-1", "slot");
		Assert.Equal("level 3", LOADED);
	}

	[Fact]
	public void SaveFileRequestsReachTheServer()
	{
		// Upload, download and reset all use the key "file:sns-1:slot" on the server. Only the
		// sent fields are checked here.
		PLUS.uploadSaveFile(Command.UPLOADSAVEFILE, "sns-1", "slot", 2, "bytes");
		Assert.Equal("bytes", (string)Setup.Sent("user/uploadSaveFile")["data"]);
		PLUS.downloadSaveFile(Command.DOWNLOADSAVEFILE, "sns-1", "slot", 2);
		Assert.Equal("slot", (string)Setup.Sent("user/downloadSaveFile")["keyword"]);
		PLUS.resetSaveFile(Command.RESETSAVEFILE, "sns-1", "slot", "");
		Assert.Equal("slot", (string)Setup.Sent("user/resetSaveFile")["keyword"]);
	}

	[Fact]
	public void UserTypeAndPasstoReachTheServer()
	{
		// Setup.Sent alone asserts the path, so this line checks only that getUserType reached
		// user/getType.
		PLUS.getUserType(Command.GETTYPE);
		Setup.Sent("user/getType");
		PLUS.setPassto(Command.PASSTO, "event");
		Assert.Equal("event", (string)Setup.Sent("url/passto")["keyword"]);
	}

	[Fact]
	public void LogsTakeTheServerTime()
	{
		long NOW = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		// value1 shows where the third argument lands. Every answer carries server_time, and the
		// test expects getServerTime to be within a minute of the clock read before.
		PLUS.setPlayLog(Command.PLAYLOG, 1, 2, 3, 4, "{}");
		Assert.Equal("3", (string)Setup.Sent("log/setPlayLog")["value1"]);
		PLUS.setCurrencyLog(Command.CURRENCYLOG, 1, "gold", "shop", 5, 100);
		Setup.Sent("log/setCurrencyLog");
		PLUS.setIAPLog(Command.IAPLOG, "gold100", "0.99", 1, "");
		Assert.Equal("gold100", (string)Setup.Sent("iap/setLog")["itemname"]);
		Assert.InRange(PLUS.getServerTime(), NOW, NOW + 60);
	}

	[Fact]
	public void GoogleReceiptIsRefused()
	{
		string GOT = null;
		PLUS.OnIAPVerifyReceiptResult += (RESULT, MESSAGE) => GOT = RESULT + " " + MESSAGE;
		PLUS.verifyIAPReceiptGoogle(Command.VERIFY_RECEIPT, "order", "sig", "token", "0", "pkg", "gold100", "", "{}", "", "");
		Assert.Equal("-1 unpaid", GOT);
	}

	[Fact]
	public void NoticesComeFromTheDataFile()
	{
		ArrayList GOT = null;
		int COUNT = 0;
		PLUS.OnNoticeList += LIST => GOT = LIST;
		PLUS.OnNoticeCount += N => COUNT = N;
		// The list is fetched twice, yet it holds notices 1 and 2 once. The test expects the
		// second answer to replace the list, and the event to hand the same ArrayList that
		// getNoticeList() returns.
		PLUS.getNoticeList(Command.NOTICELIST);
		PLUS.getNoticeList(Command.NOTICELIST);
		Assert.Equal(new[] { 1, 2 }, PLUS.getNoticeList().Cast<NoticeInfoData>().Select(N => N.notice_no));
		Assert.Same(PLUS.getNoticeList(), GOT);
		// The server counts the data file's notice_list, which the test expects to be 2.
		PLUS.getNoticeCount(Command.NOTICECOUNT);
		Assert.Equal(2, COUNT);
		PLUS.setNoticeLog(Command.SETNOTICELOG, 1, 0);
		Assert.Equal("1", (string)Setup.Sent("notice/setLog")["notice_no"]);
	}

	[Fact]
	public void GiftsAreListedOnce()
	{
		ArrayList GOT = null;
		PLUS.OnGiftList += LIST => GOT = LIST;
		// As with notices, two calls still leave gift 1 in the list only once.
		PLUS.getGiftList(Command.GETGIFTLIST);
		PLUS.getGiftList(Command.GETGIFTLIST);
		Assert.Equal(new[] { 1 }, GOT.Cast<GiftItemData>().Select(G => G.gift_no));
		PLUS.setGiftLog(Command.SETGIFTLOG, 1);
		Assert.Equal("1", (string)Setup.Sent("gift/setLog")["gift_no"]);
	}

	[Fact]
	public void CouponsAreListedOnceAndVerified()
	{
		ArrayList GOT = null;
		PLUS.OnCouponList += LIST => GOT = LIST;
		PLUS.getCouponList(Command.COUPONLIST);
		PLUS.getCouponList(Command.COUPONLIST);
		Assert.Equal(new[] { 1 }, GOT.Cast<CouponData>().Select(C => C.coupon_no));
		// The server answers a reward only for a coupon number found in the data file. Here only
		// the sent number is checked.
		PLUS.getCouponVerify(Command.COUPONVERIFY, "WELCOME100");
		Assert.Equal("WELCOME100", (string)Setup.Sent("coupon/verify")["coupon_num"]);
		PLUS.setCouponLog(Command.SETCOUPONLOG, 1);
		Assert.Equal("1", (string)Setup.Sent("coupon/setLog")["coupon_no"]);
	}

	[Fact]
	public void ScoresComeBackWithTheWorldRank()
	{
		string GOT = null;
		PLUS.OnMyRankInfo += (COMMAND, KEYWORD, SCORE, RANK) => GOT = COMMAND + " " + KEYWORD + " " + SCORE + " " + RANK;
		// Trace: post 50 makes a new entry of 50, and its rank is 1 plus the count of higher
		// "score-job" entries, so 1. Adding 20 gives 70, still rank 1. setScore would replace the
		// point with 10, and only its request is checked.
		PLUS.setUniqID("scorer");
		PLUS.postScore(Command.POSTSCORE, 1, "score-job", 50, 1, "S", "", "");
		Assert.Equal("POSTSCORE score-job 50 1", GOT);
		PLUS.addScore(Command.ADDSCORE, 1, "score-job", 20, 1, "S", "", "");
		Assert.Equal("ADDSCORE score-job 70 1", GOT);
		PLUS.setScore(Command.SETSCORE, 1, "score-job", 10, 1, "S", "", "");
		Assert.Equal("10", (string)Setup.Sent("rank/setScore")["point"]);
	}

	[Fact]
	public void RankingsComeBestFirstByCountryAndFriends()
	{
		string WORLD = null, LOCAL = null, FRIENDS = null;
		PLUS.OnRankingList += (COMMAND, MY_LOCAL, LIST, MY_RANK, MY_SCORE) =>
		{
			string GOT = Names(LIST) + " " + MY_RANK + " " + MY_SCORE;
			if(COMMAND == Command.GETRANKLIST) WORLD = GOT; else LOCAL = GOT;
		};
		PLUS.OnFriendRankingList += LIST => FRIENDS = Names(LIST);
		// A 100 and C 200 are posted with country KR, and B 300 with US. The world list is then B,
		// C, A, and the caller, rank-c, is second with 200.
		PLUS.setUniqID("rank-a");
		PLUS.postScore(Command.POSTSCORE, 1, "rank-job", 100, 1, "A", "", "");
		PLUS.setUniqID("rank-b");
		PLUS.setDeviceCountry("US");
		PLUS.postScore(Command.POSTSCORE, 1, "rank-job", 300, 1, "B", "", "");
		PLUS.setDeviceCountry("KR");
		PLUS.setUniqID("rank-c");
		PLUS.postScore(Command.POSTSCORE, 1, "rank-job", 200, 1, "C", "", "");

		PLUS.getRankingList(Command.GETRANKLIST, "world", 1, "rank-job", 1, 10);
		Assert.Equal("B,C,A 2 200", WORLD);
		// The local list keeps only entries whose country equals the request's local field, so B
		// drops out and C is first.
		PLUS.getRankingListLocal(Command.GETRANKLIST_LOCAL, 1, "rank-job", 1, 10);
		Assert.Equal("C,A 1 200", LOCAL);
		// The friend list holds the caller's own entry plus those whose uniqid is in "rank-b", so
		// A drops out. It comes through OnFriendRankingList, and getFriendRankingList() keeps the
		// two.
		PLUS.getFriendRankingList(Command.GETRANKLIST_FRIEND, "", 1, "rank-job", "rank-b", 1, 10);
		Assert.Equal("B,C", FRIENDS);
		Assert.Equal(2, PLUS.getFriendRankingList().Count);
		// Positions 2 to 3 of B,C,A give C,A. My rank 2 is counted in the whole list, not the
		// slice, and the GETRANKLIST command routes the result into WORLD.
		PLUS.getRankEventList(Command.GETRANKLIST, "rank-job", 2, 3);
		Assert.Equal("C,A 2 200", WORLD);
		PLUS.getRankTime(Command.GETRANKTIME, 1);
		// The server answers the seconds left to the next UTC midnight, 86400 minus now mod 86400,
		// which lies from 1 to 86400.
		Assert.InRange(PLUS.getRemainingRankTime(), 1, 86400);
	}

	[Fact]
	public void AdsFillTheirListsAndViewsGoToTheAdsPath()
	{
		// Each kind is fetched twice, and each list is expected to hold one ad, so a second answer
		// replaces the first.
		for(int i = 0; i < 2; i++)
		{
			PLUS.getAdForExitWindow(Command.ADLIST_EXIT);
			PLUS.getAdForNewsBanner(Command.ADLIST_NEWS);
			PLUS.getAdmobList(Command.ADLIST_ADMOB);
		}
		Assert.Equal(1, PLUS.getADExitWindowList().Cast<AdData>().Single().ad_no);
		Assert.Equal(2, PLUS.getADNewsBannerList().Cast<AdData>().Single().ad_no);
		Assert.Equal(3, PLUS.getADmobList().Cast<AdData>().Single().ad_no);
		PLUS.setAdView(Command.ADVIEW, 2);
		// The ad number becomes part of the path, "ad/setView/2", which Sent checks whole.
		Setup.Sent("ad/setView/2");
		PLUS.setAdClick(Command.ADCLICK, 3);
		Setup.Sent("ad/setClick/3");
	}

	[Fact]
	public void MailIsSentListedCountedAndChecked()
	{
		string SENT = null;
		ArrayList LIST = null;
		int COUNT = -2;
		PLUS.OnSendMailResult += (RESULT, MESSAGE) => SENT = RESULT + " " + MESSAGE;
		PLUS.OnMailList += MAILS => LIST = MAILS;
		PLUS.OnMailCount += N => COUNT = N;
		// Mail goes to "mail-to", the caller's own uniqid, because the server lists and counts
		// only mails whose reciver equals the request's uniqid. "0 ok" is the result number with
		// the message.
		PLUS.setUniqID("mail-to");
		PLUS.sendMail(Command.SENDMAIL, "me", "Me", "mail-to", "hi", "hello", 5, 2);
		Assert.Equal("0 ok", SENT);
		PLUS.getMailList(Command.GETMAILLIST);
		var MAIL = (MailData)Assert.Single(LIST);
		Assert.Equal("hello", MAIL.message);
		Assert.Equal(5, MAIL.item_id);
		PLUS.getMailCount(Command.GETMAILCOUNT);
		Assert.Equal(1, COUNT);
		// Checking sets the mail's checked flag, and the count takes only unchecked mails, so it
		// goes from 1 to 0.
		PLUS.checkMail(Command.CHECKMAIL, MAIL.mail_no);
		PLUS.getMailCount(Command.GETMAILCOUNT);
		Assert.Equal(0, COUNT);
	}

	[Fact]
	public void TalkIsPostedAndListed()
	{
		string SENT = null;
		ArrayList LIST = null;
		PLUS.OnTalkSendResult += (YESNO, MESSAGE) => SENT = YESNO + " " + MESSAGE;
		PLUS.OnTalkList += TALKS => LIST = TALKS;
		PLUS.setUniqID("talker");
		// Both posts go to group 77 with type 1. The list is filtered by group and type and read
		// newest first, so "second" comes before "first". user_id is expected to be the uniqid set
		// before, which is not among the arguments.
		PLUS.postTalk(Command.TALKPOST, 1, 0, 77, "Tom", "", "first", "hello", 0);
		PLUS.postTalk(Command.TALKPOST, 1, 0, 77, "Tom", "", "second", "again", 0);
		Assert.Equal("True ok", SENT);
		PLUS.getTalkList(Command.TALKLIST, 77, 1, 1, 10);
		Assert.Equal(new[] { "second", "first" }, LIST.Cast<TalkData>().Select(TALK => TALK.title));
		Assert.Equal("talker", ((TalkData)LIST[0]).user_id);
		Assert.Same(LIST, PLUS.getTalkList());
	}

	[Fact]
	public void ShopItemsOfTheStateFillTheList()
	{
		// The server lists the data file's items whose state equals the sent one, here 1. The test
		// expects gold100 and gold500 in file order, with the cost kept as the text "0.99".
		PLUS.getShopItemList(Command.SHOPITEMLIST, 1);
		Assert.Equal(new[] { "gold100", "gold500" }, PLUS.getShopItemList().Cast<ShopItemData>().Select(ITEM => ITEM.itemname));
		Assert.Equal("0.99", ((ShopItemData)PLUS.getShopItemList()[0]).cost);
	}
}
