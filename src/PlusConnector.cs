/*
 * Singleton Unity component that talks to a game back end over HTTP: it holds app, device and user
 * settings, builds a JSON parameter object for each request and posts it through a shared
 * WWWHelper. Callers get Instance, call doInit to hook OnHttpRequest to the helper, and set the
 * server root with setRootIP or setDebugMode before sending anything. Each request method adds its
 * own fields to the common fields and posts to SERVER_MOBILE_URL plus an endpoint constant.
 * Replies come back through OnHttpRequest, which reads the command from the body, deserializes the
 * typed result, refreshes the static caches and server clock, and raises the matching event.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Endpoint constants, SERVER_MOBILE_URL and the SDK version string come from PlusDefine. Instance
/// attaches this class with AddComponent and it starts coroutines, so it is a Unity component
/// living on its own GameObject.
/// </summary>
public class PlusConnector : PlusDefine
{ 
	/// <summary>
	/// Bound to UserData.Instance only when Instance first creates the component. Uniq id, user id
	/// and email are read and written through it, so methods that touch it need Instance to have
	/// run first.
	/// </summary>
	public static UserData m_UserData;
	
	protected int  m_AppId;
	/// <summary>
	/// Sent as appvc in every request; stays 1 unless setAppVersionCode changes it.
	/// </summary>
	protected int  m_AppVersionCode = 1;
	/// <summary>
	/// Sent as market in every request and turned into a name by getMarketCodeName; stays 20 until
	/// setMarketCode is called.
	/// </summary>
	protected int m_MarketCode = 20;
	protected PlatformID m_Platform;
	/// <summary>
	/// Width and height go out as scrwidth and scrheight with every request, and width also as
	/// screen_width in the ad list requests; both are 0 until set.
	/// </summary>
	protected int m_Screen_Width;
	protected int m_Screen_Height;

	/// <summary>
	/// Read only through getAppVersion, which may prefix and truncate it before it is sent as
	/// appver.
	/// </summary>
	protected string m_AppVersion = "";
	/// <summary>
	/// Sent as apppw in every request; setAppPassword replaces it.
	/// </summary>
	protected string m_AppPassword = "1234";
	/// <summary>
	/// OS and model have only protected setters, so unless a subclass fills them the requests carry
	/// empty strings for dos and dmodel.
	/// </summary>
	protected string m_Device_OS = "";
	protected string m_Device_Model = "";
	/// <summary>
	/// Country and language are stored as given and lower-cased only when read.
	/// </summary>
	protected string m_Device_Country = "";
	protected string m_Device_Lang = "";
	
	/// <summary>
	/// Overwritten by server_time from many replies (login, save, load, logs, mail, talk, receipt
	/// and others), including replies whose result is negative.
	/// </summary>
	protected long m_ServerTime;	// 서버에서 받아온 시간..
	/// <summary>
	/// Changed only by a GETRANKTIME reply with a non-negative result; getRemainingRankTime returns
	/// it as stored, with no countdown.
	/// </summary>
	protected long m_LastRankTime;	// 남은 랭킹 저장 시간
	protected long m_RankResetTime;
	/// <summary>
	/// Updated together with m_ServerTime from the same replies.
	/// </summary>
	protected long m_ProcessTime;	// 서버에서 progresstime
	
	/// <summary>
	/// Changed only through setState; nothing in this class moves it on its own.
	/// </summary>
	protected APLUS_STATE m_State;
	protected APLUS_SESSION_STATE m_SessionState;
	/// <summary>
	/// Static, so it is shared with every instance; it decides the "D" prefix in getAppVersion.
	/// </summary>
	static protected bool m_DebugMode = false;
	
	protected  bool isConnected;
	protected  bool isInternetActive;
	
	/// <summary>
	/// Null until doInit runs; every request method calls helper.post on it.
	/// </summary>
	public WWWHelper helper;
		
	/// <summary>
	/// These static lists are shared with every instance and handed out by reference. OnHttpRequest
	/// clears and refills them in place, so a caller keeping a reference sees the contents change
	/// when the next reply arrives.
	/// </summary>
	protected static ArrayList m_GiftList = new ArrayList();
	protected static ArrayList m_CouponList = new ArrayList();
	protected static ArrayList m_NoticeList = new ArrayList();
	
	protected static Hashtable m_RankingListHTable = new Hashtable();
	/// <summary>
	/// Three separate caches, filled by GETRANKLIST, GETRANKLIST_LOCAL and GETRANKLIST_FRIEND
	/// replies respectively.
	/// </summary>
	protected static ArrayList m_RankingList = new ArrayList();
	protected static ArrayList m_RankingListLocal = new ArrayList();
	protected static ArrayList m_RankingListFriend = new ArrayList();
	
	/// <summary>
	/// Filled by ADLIST_ADMOB, ADLIST_NEWS and ADLIST_EXIT replies respectively.
	/// </summary>
	protected static ArrayList m_ADmobList = new ArrayList();
	protected static ArrayList m_ADNewsBannerList = new ArrayList();
	protected static ArrayList m_ADExitWindowList = new ArrayList();
	
	/// <summary>
	/// The shop list has no event; it is filled by a SHOPITEMLIST reply and read through
	/// getShopItemList.
	/// </summary>
	protected static ArrayList m_MailList = new ArrayList();
	protected static ArrayList m_ShopItemList = new ArrayList();
	
	protected static ArrayList m_TalkList = new ArrayList();
	
	
	/// <summary>
	/// Starts as an empty object so the getter returns an object even before any update check; a
	/// CHECKUPDATE reply with a non-negative result replaces it.
	/// </summary>
	protected static VersionControlData m_VersionControlData = new VersionControlData();
	
	/// <summary>
	/// current holds the single component and container the GameObject it sits on; both are set
	/// only by the Instance getter.
	/// </summary>
	private static PlusConnector current = null;
	private static GameObject container = null;
	
	#region public property
	
	public static PlusConnector Instance
	{
		get{
			// Unity makes a destroyed object compare equal to null, so if the GameObject was
			// destroyed a fresh one is created here, and m_UserData is bound again.
			if (PlusConnector.current == null){
				PlusConnector.container = new GameObject();
				PlusConnector.container.name = "PlusConnector";
				PlusConnector.current = PlusConnector.container.AddComponent(typeof(PlusConnector)) as PlusConnector;			
				PlusConnector.m_UserData = UserData.Instance;
			}
			return current;
		}
	}
	#endregion
	
	#region delegate
	
	/// <summary>
	/// In the bool delegates YESNO is true when the server result was non-negative.
	/// </summary>
	public delegate void OnLoginDele(bool YESNO); 
	public delegate void OnBindSNSDele(bool YESNO); 
	public delegate void OnIsUserAgreeDele(bool YESNO); 
	public delegate void OnGetUniqIdDele(string UNIQID); 
	public delegate void OnSavePlayerDataDele(bool YESNO, string RESULT_MESSAGE); 
	public delegate void OnLoadPlayerDataDele(string USERDATA); 
	/// <summary>
	/// COMMAND is GETRANKLIST or GETRANKLIST_LOCAL, so one handler can tell the two lists apart;
	/// MY_LOCAL is the local field echoed in the reply and MY_SCORE is its my_point.
	/// </summary>
	public delegate void OnRankingListDele(Command COMMAND, string MY_LOCAL, ArrayList RANKINGLIST, int MY_RANK, long MY_SCORE); 	
	public delegate void OnFriendRankingListDele(ArrayList FRIENDLIST);	// friend
	/// <summary>
	/// Raised for successful POSTSCORE and ADDSCORE replies, with the command telling which one.
	/// </summary>
	public delegate void OnMyRankInfoDele(Command COMMAND, string KEYWORD, int MY_SCORE, int MY_WORLDRANK);
	public delegate void OnGiftListDele(ArrayList GiftList); 
	public delegate void OnCouponListDele(ArrayList CouponList); 
	public delegate void OnNoticeListDele(ArrayList NoticeList); 
	/// <summary>
	/// Receives -1 when the reply's result is negative, otherwise the server count.
	/// </summary>
	public delegate void OnNoticeCountDele(int NOTICECOUNT); 
	public delegate void OnMailListDele(ArrayList MailList); 
	public delegate void OnMailCountDele(int MAILCOUNT); 
	/// <summary>
	/// RESULT is the raw server result code, passed on whatever its sign.
	/// </summary>
	public delegate void OnSendMailResultDele(int RESULT, string RESULT_MESSAGE); 
	public delegate void OnDownLoadNewVersionDele(VersionControlData VCD); 
	public delegate void OnTalkListDele(ArrayList TALKLIST);
	public delegate void OnTalkSendResultDele(bool TRUEFALSE, string RESULT_MESSAGE);
	public delegate void OnIAPVerifyReceiptDele(int RESULT, string RESULT_MESSAGE);
	
	/// <summary>
	/// OnHttpRequest invokes these events directly, so subscribe to the event of each command you
	/// send before its reply arrives.
	/// </summary>
	public event OnLoginDele OnLogin;
	public event OnBindSNSDele OnBindSNS;
	public event OnIsUserAgreeDele OnIsUserAgree;
	public event OnGetUniqIdDele OnGetUniqId;
	public event OnSavePlayerDataDele OnSavePlayerData;
	public event OnLoadPlayerDataDele OnLoadPlayerData;
	public event OnRankingListDele OnRankingList;
	public event OnFriendRankingListDele OnFriendRankingList;
	public event OnMyRankInfoDele OnMyRankInfo;
	public event OnGiftListDele OnGiftList;
	public event OnCouponListDele OnCouponList;
	public event OnNoticeListDele OnNoticeList;
	public event OnNoticeCountDele OnNoticeCount;
	public event OnMailListDele OnMailList;
	public event OnMailCountDele OnMailCount;
	public event OnSendMailResultDele OnSendMailResult;
	public event OnDownLoadNewVersionDele OnDownLoadNewVersion;
	public event OnTalkListDele OnTalkList;
	public event OnTalkSendResultDele OnTalkSendResult;
	public event OnIAPVerifyReceiptDele OnIAPVerifyReceiptResult;
	#endregion
	
	
	#region local function
	
	public string getSDKVersion()
	{
		return m_BrarotorPlusVersion;		
	}
	
	public void setState(APLUS_STATE ST)
	{
		m_State = ST;
	}
	
	public APLUS_STATE getState()
	{
		return m_State;
	}
	
	protected void setSessionState(APLUS_SESSION_STATE  SS)
	{
		m_SessionState = SS;
	}
	
	protected APLUS_SESSION_STATE  getSessionState()
	{
		return m_SessionState;
	}
	
	public void setDebugMode(bool TF) 
	{
			
		// The flag takes effect at once for getAppVersion, while the root address changes only
		// later when the download below completes.
		m_DebugMode = TF;
		
		string AmazonURL = "https://rootip.example/api/amazon_ip.json";
		string DebugURL = "https://rootip.example/api/debug_ip1.json";
		// Both branches fetch a small JSON body holding the root address; requests sent before the
		// coroutine finishes still use the previous SERVER_MOBILE_URL.
		if(TF) {
			WWW www = new WWW(DebugURL);
			StartCoroutine(WaitForRequestForRootIP(www));			
		}
		else {
			WWW www = new WWW(AmazonURL);
			StartCoroutine(WaitForRequestForRootIP(www));
		}
		
	}
	
	/// <summary>
	/// Waits for the download started by setDebugMode, then hands the cleaned body to setRootIP.
	/// </summary>
	IEnumerator WaitForRequestForRootIP(WWW www) 
	{
		yield return www;
		
		// check for errors
		if(www.error == null)
		{
			Debug.Log("WWW Ok!: " + www.data);				
			// Double quotes become spaces and the ends are trimmed, so a JSON string body "host/"
			// becomes host/ before it is passed to setRootIP.
			string ROOT_IP = www.text.Replace('"', ' ').Trim();
			setRootIP(ROOT_IP);
		} 
		else {
			// On failure the root is left unchanged and nothing else is notified.
			Debug.Log("WWW Error: "+ www.error);	 
		}	
	}
	
	protected bool isDebugMode()
	{
		return m_DebugMode;
	}
	
	public void setRootIP(string ROOT_IP)
	{
		// No separator is inserted, so the root must end with a slash: "host/" gives "host/v1.1/".
		// Every request URL is this value plus an endpoint constant.
		SERVER_MOBILE_URL = ROOT_IP + "v1.1/";
	}
	
	public string getRootIP()
	{
		return SERVER_MOBILE_URL;
	}
	
	public void setScreenWidth(int SCRW)
	{
		m_Screen_Width = SCRW;		
	}
	
	protected int getScreenWidth( )
	{
		return m_Screen_Width;	
	}
	
	public void setScreenHeight(int SCRH)
	{
		m_Screen_Height = SCRH;										
	}
	
	protected int getScreenHeight( )
	{
		return m_Screen_Height;	
	}
	
	public string getVersion()
	{
		return m_BrarotorPlusVersion;					
	}
	
	public string getAppVersion()
	{	
		var VERSION = m_AppVersion;
		if(m_DebugMode)
		{
			VERSION = "D" + m_AppVersion;
			if(VERSION.Length >= 10)
			{
				VERSION = VERSION.Substring(0, 10);	
			}
			return VERSION;
		}
		else{
			if(VERSION.Length >= 10)
			{
				VERSION = VERSION.Substring(0, 10);	
			}
		}		
		return VERSION;
	}	
	
	public void setAppVersion(string VERSION)
	{
		m_AppVersion = VERSION;									
	}
	
	public void setAppVersionCode(int VCODE)
	{
		m_AppVersionCode = VCODE;					
	}
	
	protected int getAppVersionCode( )
	{	
		return m_AppVersionCode;
	}
	
	public void setAppid(int APPID)
	{
		m_AppId = APPID;				
	}
	
	public int	getAppid(	)
	{	
		return m_AppId;
	}
	
	public void setAppPassword(string PASS)
	{
		m_AppPassword = PASS;				
	}
	
	protected string	getAppPassword(	)
	{	
		return m_AppPassword;
	}
	
	public void setMarketCode(int MRKT)
	{
		m_MarketCode = MRKT;									
	}

	public int getMarketCode()
	{
		return m_MarketCode;	
	}
	
	public string getMarketCodeName()
	{
		// A new mapper is built on each call and asked for the name of the stored market code.
		MarketCodeToName MC2N= new MarketCodeToName();
		return MC2N.getMarketName(m_MarketCode);
	}
	
	public void setPlatform(PlatformID PID)
	{
		m_Platform = PID;											
	}

	public void setUniqID(string UNIQID)
	{
		// The value written here is also replaced by GETUNIQID, LOGIN and BINDSNS replies, and it
		// is sent as uniqid in every request.
		m_UserData.m_UniqID = UNIQID;										
	}
	
	public string getUniqID()
	{
		return m_UserData.m_UniqID;
	}
	
	public long getServerTime()
	{
		return m_ServerTime;	
	}
	
	public long getRemainingRankTime()
	{
		// Holds the last remaining_time the server sent, not a value that counts down locally.
		return m_LastRankTime;
		
	}

	protected void setDeviceOS(string DOS)
	{
		m_Device_OS = DOS;										
	}

	protected string getDeviceOS()
	{
		return m_Device_OS;
	}
	
	protected void setDeviceModel(string DMODEL)
	{
		m_Device_Model = DMODEL;										
	}
	
	protected string getDeviceModel()
	{
		return m_Device_Model;
	}
	
	protected void setDeviceUserID(string USERID)
	{
		m_UserData.m_UserID = USERID;
	}
	
	protected string getDeviceUserID()
	{
		return m_UserData.m_UserID;
	}
	
	protected void setDeviceUserEmail(string EMAIL)
	{
		m_UserData.m_Email = EMAIL;
	}
	
	public string getDeviceUserEmail()
	{
		return m_UserData.m_Email;
	}
	
	public void setDeviceCountry(string DCOUNTRY)
	{
		m_Device_Country = DCOUNTRY;
	}
	
	public string getDeviceCountry()
	{
		// This lower-cased value is what every request sends as country, and what
		// getRankingListLocal and getFriendRankingList send as local; a null country would make
		// ToLower throw.
		return m_Device_Country.ToLower();
	}
	
	public void setDeviceLanguage(string DLANG)
	{
		m_Device_Lang = DLANG;										
	}

	public string getDeviceLanguage()
	{
		// Sent lower-cased as language in every request.
		return m_Device_Lang.ToLower();
	}
	
	protected string getSimCountryIso()
	{
		return "";
	}

	/**
	 *  인터넷 연결..안되었다..에 대한 확인
	 */	
	
	protected bool checkNetwork()
	{
		return true;// 인터넷을 사용할수 없을 때 쓰는 코드
	}
	
	public bool	isNetworkOnline()
	{
		return true;// 인터넷을 사용할수 없을 때 쓰는 코드
	}
	
	public  bool hasActiveInternetConnection()
	{
		isNetworkOnline();
		return false;
	}
	
	/**
	 *  전화번호
	 */	
	public string getUserPhoneNumber()
	{
		return "";
	}
	
	/**
	 * 사용자이메일 (android native)
	 */	
	public string searchUserDeviceEmail()
	{
		return "";
	}
	
	///////////////////////////[ Ranking ]////////////////////////////
	
	public ArrayList getRankingList()
	{
		// Each list getter returns the live static list, which the next matching reply clears and
		// refills.
		return m_RankingList;
	}
	
	public ArrayList getFriendRankingList()
	{
		return m_RankingListFriend;	
	}
	//////////////////////////[ GIFT INFO ] ///////////////////////////
	
	public ArrayList getGiftList()
	{
		return m_GiftList;
	}
	
	//////////////////////////[ NOTICE INFO ] ///////////////////////////
	
	public ArrayList getNoticeList()
	{
		return m_NoticeList;
		
	}
	
	//////////////////////////[ ADMOB ] ///////////////////////////
	
	public ArrayList getADmobList()
	{
		return m_ADmobList;
	}
	
	//////////////////////////[ ADNews Banner ] ///////////////////////////
	
	public ArrayList getADNewsBannerList()
	{
		return m_ADNewsBannerList;	
	}

	//////////////////////////[ AD Exit Window ] ///////////////////////////
	public ArrayList getADExitWindowList()
	{
		return m_ADExitWindowList;	
	}
	
	
	//////////////////////////[ Mail ] ///////////////////////////
	
	public ArrayList getMailList()
	{
		return m_MailList;	
	}
	
	//////////////////////////[ ShopItemList ] ///////////////////////////
	
	public ArrayList getShopItemList()
	{
		return m_ShopItemList;	
	}
	
	//////////////////////////[ TalkList ] ///////////////////////////
	
	public ArrayList getTalkList()
	{
		return m_TalkList;	
	}
	
	//////////////////////////[ UpdateInfo ] ///////////////////////////
	public VersionControlData getVersionControlData()
	{
		// Returns the object from the last successful CHECKUPDATE reply, or the initial empty one.
		return m_VersionControlData;	
	}
	
	#endregion
	
	#region web service function
	/// <summary>
	/// Must run once before any request method, since they all call helper.post; each call adds
	/// OnHttpRequest to the helper's event again.
	/// </summary>
	public void doInit()
	{
		helper = WWWHelper.Instance;
		helper.OnHttpRequest += 
						new WWWHelper.HttpRequestDelegate(OnHttpRequest);
	}
	
	
	/// <summary>
	/// Single handler for every reply the helper reports. The body is deserialized twice: first as
	/// CommandResult to learn the command, then as the type for that command. Lists are refilled,
	/// the uniq id and server clock are updated, and the event for the command is raised.
	/// </summary>
	void OnHttpRequest(WWW www)
	{
		// A transport error only logs and returns, so no event fires and callers waiting on one
		// get nothing.
		if (www.error != null) {
			Debug.Log("[Error] " + www.error);
			return;
		}
		Debug.Log("OnHttpRequest "+ www.text);
		CommandResult CMD_RESULT = (CommandResult)JsonFx.Json.JsonReader.Deserialize(
							www.text, typeof(CommandResult));
		
		// The switch follows the command carried in the reply body, not the command the request
		// was sent with.
		var CMD = (Command)CMD_RESULT.getCMD();
		switch(CMD)
		{		
		case Command.CHECKUPDATE:			
			VersionControlData VCD = (VersionControlData)JsonFx.Json.JsonReader.Deserialize(
																			www.text, typeof(VersionControlData));
			// A negative result returns early: the stored version data is kept and
			// OnDownLoadNewVersion is not raised.
			if(VCD.result < 0) 	
			{
				return;
			}
			m_VersionControlData = VCD;
			
		
			OnDownLoadNewVersion(VCD);
				
		break;
			

		case Command.ISUSERAGREE:			
			UserAgreeResult  UAR = (UserAgreeResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(UserAgreeResult));
			if(UAR.result < 0) 	
			{
				return;
			}
			
			// agree 0 is reported as false and any other value as true.
			if(UAR.agree == 0)
			{
				OnIsUserAgree(false);	
			}
			else{
				OnIsUserAgree(true);
			}
				
		break;
		
		
		case Command.IAPLOG:
			DefaultResult DR1 = (DefaultResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(DefaultResult));
			// The IAPLOG reply only refreshes the server clock; no event is raised.
			m_ServerTime = DR1.server_time;
			m_ProcessTime = DR1.process_time;
		break;
		
		
		case Command.GETUNIQID:		
			LoginResult LR_1 = (LoginResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(LoginResult));
			// The event fires only on success, while the clock is refreshed from every reply.
			if(LR_1.result >= 0) 	
			{
				m_UserData.m_UniqID =  LR_1.uniqid;
				OnGetUniqId(m_UserData.m_UniqID);
			}
			m_ServerTime = LR_1.server_time;
			m_ProcessTime = LR_1.process_time;
						
			break;
		case Command.LOGIN:
			
			LoginResult LR = (LoginResult)JsonFx.Json.JsonReader.Deserialize(
																	www.text, typeof(LoginResult));
			// A negative result raises OnLogin(false) and keeps the stored uniq id; success
			// replaces it with the returned one before raising OnLogin(true).
			if(LR.result < 0) 	
			{
				OnLogin(false);
			}
			else{
				m_UserData.m_UniqID =  LR.uniqid;
				OnLogin(true);
			}
			m_ServerTime = LR.server_time;
			m_ProcessTime = LR.process_time;
			
						
		break;
		case Command.LOGOUT:
		break;
		
		case Command.BINDSNS:
			
			DefaultResult DR2 = (DefaultResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(DefaultResult));
			if(DR2.result < 0) 	
			{
				OnBindSNS(false);
			}
			else{
				// A successful bind replaces the stored uniq id with the one the server returns.
				m_UserData.m_UniqID = DR2.uniqid;
				OnBindSNS(true);
			}
			m_ServerTime = DR2.server_time;
			m_ProcessTime = DR2.process_time;
				
		break;
		
		case Command.VERIFYFRIENDS:
		break;
		
		case Command.VERIFYFRIEND:
			
			VerifyFriendResult VF = (VerifyFriendResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(VerifyFriendResult));
			
		break;		

		case Command.SETINFO:
		break;
		
		case Command.GETINFO:
		break;
		
		
		
		case Command.SAVEPLAYERDATA:
			
			DefaultResult DR3 = (DefaultResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(DefaultResult));
			// Both outcomes raise the event with the server's message; only the flag differs.
			if(DR3.result < 0) 	
			{
				OnSavePlayerData(false, DR3.result_message);				
			}
			else{
				OnSavePlayerData(true, DR3.result_message);
			}
			m_ServerTime = DR3.server_time;
			m_ProcessTime = DR3.process_time;
			
			break;
		case Command.LOADPLAYERDATA:
			
			UserDataResult UDR = (UserDataResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(UserDataResult));
			// The saved data is passed on as the raw string from the reply, and only when the
			// result is non-negative.
			if(UDR.result >= 0) 	
			{
				OnLoadPlayerData(UDR.data);
			}
			m_ServerTime = UDR.server_time;
			m_ProcessTime = UDR.process_time;
		break;
		
		
		case Command.UPLOADSAVEFILE:
		break;
		case Command.DOWNLOADSAVEFILE:
		break;
		case Command.RESETSAVEFILE:
		break;
		case Command.GETTYPE:
		break;
				
		case Command.PLAYLOG:
			
			DefaultResult DR4 = (DefaultResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(DefaultResult));
			m_ServerTime = DR4.server_time;
			m_ProcessTime = DR4.process_time;
		break;
		case Command.CURRENCYLOG:
			
			DefaultResult DR5 = (DefaultResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(DefaultResult));
			m_ServerTime = DR5.server_time;
			m_ProcessTime = DR5.process_time;
		break;
		case Command.NOTICELIST:			
			NoticeListResult NLR = (NoticeListResult)JsonFx.Json.JsonReader.Deserialize(www.text, typeof(NoticeListResult));
			
			// The list is cleared before the result is checked, so a failed reply leaves it empty
			// and raises no event; a successful one with no notice_list raises the event with an
			// empty list.
			m_NoticeList.Clear();
			if(NLR.result >= 0) 	
			{
				if(NLR.notice_list != null)
				{
					for(int i = 0; i<NLR.notice_list.Length; i++)
					{
						m_NoticeList.Add(NLR.notice_list[i]);
					}
				}
				
				OnNoticeList(m_NoticeList);
			}
			
			break;
		
		case Command.NOTICECOUNT:			
			NoticeCountResult NCR = (NoticeCountResult)JsonFx.Json.JsonReader.Deserialize(
				www.text, typeof(NoticeCountResult));
			
			if(NCR.result < 0) 	
			{
				// -1 tells a failure apart from a real count of zero.
				OnNoticeCount(-1);
			}
			else{
				OnNoticeCount(NCR.count);	
			}
			
			break;

		case Command.SETNOTICELOG:
			NoticeLogResult NLR2 = (NoticeLogResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(NoticeLogResult));
		break;
		
		
		
				
		////////////////////////[ GIFT ] ///////////////////////
		case Command.GETGIFTLIST:			
			GiftItemListResult GIR = (GiftItemListResult)JsonFx.Json.JsonReader.Deserialize(www.text, typeof(GiftItemListResult));
			
			
			// m_GiftList is refilled by each successful response.
			if(GIR.result >= 0) 	
			{
				m_GiftList.Clear();
				if(GIR.gift_list != null)
				{
						for(int i = 0; i < GIR.gift_list.Length; i++)
						{
							m_GiftList.Add(GIR.gift_list[i]);
						}
				}
				OnGiftList(m_GiftList);
			}
			
		break;
		case Command.SETGIFTLOG:
			GiftItemLogResult GLR = (GiftItemLogResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(GiftItemLogResult));
		break;
		
		
		case Command.COUPONLIST:			
			CouponListResult CLR = (CouponListResult)JsonFx.Json.JsonReader.Deserialize(www.text, typeof(CouponListResult));
			
			
			// m_CouponList is also refilled by each successful response.
			if(CLR.result >= 0) 	
			{
				m_CouponList.Clear();
				if(CLR.coupon_list != null)
				{
						for(int i = 0; i < CLR.coupon_list.Length; i++)
						{
							m_CouponList.Add(CLR.coupon_list[i]);
						}
				}
				OnCouponList(m_CouponList);
			}
			
			break;
		
		
		
		case Command.COUPONVERIFY:			
			CouponVerifyResult CVR = (CouponVerifyResult)JsonFx.Json.JsonReader.Deserialize(www.text, typeof(CouponVerifyResult));
			
		break;
		
		
		case Command.SETCOUPONLOG:
			
		break;
		
		
		///////////////////////////////[ RANKING ] /////////////////////////////////////
		case Command.POSTSCORE:			
			PostScoreResult PSR = (PostScoreResult)JsonFx.Json.JsonReader.Deserialize(www.text, typeof(PostScoreResult));
			
			// Only a successful reply raises OnMyRankInfo, carrying the keyword, score and world
			// rank the server sent.
			if(PSR.result >= 0) 	
			{
				OnMyRankInfo(Command.POSTSCORE, PSR.keyword, PSR.my_score, PSR.my_worldrank);	
			}
			
		break;
		
		case Command.ADDSCORE:			
			PostScoreResult PSR2 = (PostScoreResult)JsonFx.Json.JsonReader.Deserialize(www.text, typeof(PostScoreResult));
			
			if(PSR2.result >= 0) 	
			{
				OnMyRankInfo(Command.ADDSCORE, PSR2.keyword, PSR2.my_score, PSR2.my_worldrank);	
			}
			
		break;
		
		case Command.SETSCORE:
		break;
		
		case Command.GETRANKLIST:
			
			// Cleared before the result check, so a failed reply leaves the world list empty with
			// no event.
			m_RankingList.Clear();
			RankingListResult RLR = (RankingListResult)JsonFx.Json.JsonReader.Deserialize(www.text, typeof(RankingListResult));
			
			if(RLR.result >= 0) 	
			{
				if(RLR.rank_list != null)
				{
					for(int i = 0; i < RLR.rank_list.Length; i++)
					{
						m_RankingList.Add(RLR.rank_list[i]);
					}
				}
				
				OnRankingList(Command.GETRANKLIST, RLR.local, m_RankingList, RLR.my_rank, RLR.my_point);
			}
			
			break;
		
		
		case Command.GETRANKLIST_LOCAL:
			
			// Same handling as the world list but kept in a separate cache, and the event carries
			// GETRANKLIST_LOCAL.
			m_RankingListLocal.Clear();
			RankingListResult RLRL = (RankingListResult)JsonFx.Json.JsonReader.Deserialize(www.text, typeof(RankingListResult));
			
			if(RLRL.result >= 0) 	
			{
				if(RLRL.rank_list != null)
				{
					for(int nIndex = 0 ; nIndex < RLRL.rank_list.Length ; nIndex++)
					{
						m_RankingListLocal.Add(RLRL.rank_list[nIndex]);
					}
				}
				OnRankingList(Command.GETRANKLIST_LOCAL, RLRL.local, m_RankingListLocal, RLRL.my_rank, RLRL.my_point);
			}
			break;
		
		
		
		case Command.GETRANKLIST_FRIEND:
			
			m_RankingListFriend.Clear();
			RankingListResult RLRL2 = (RankingListResult)JsonFx.Json.JsonReader.Deserialize(www.text, typeof(RankingListResult));
			
			if(RLRL2.result >= 0) 	
			{
				if(RLRL2.rank_list != null)
				{
					for(int i = 0; i < RLRL2.rank_list.Length; i++)
					{
						m_RankingListFriend.Add(RLRL2.rank_list[i]);
					}
				}
				
				// The friend event receives only the list, with no rank or score of the player.
				OnFriendRankingList(m_RankingListFriend);
			}
			
			break;
		case Command.GETRANKLIST_RANGE:
			
		break;
		
		case Command.GETRANKTIME:
			RankingListResult RLR_TIME = (RankingListResult)JsonFx.Json.JsonReader.Deserialize(
																				www.text, typeof(RankingListResult));
			if(RLR_TIME.result >= 0) 	
			{
				// Only a successful reply moves the remaining rank time; the clock is refreshed
				// either way.
				m_LastRankTime = RLR_TIME.remaining_time;
			}
			m_ServerTime = RLR_TIME.server_time;
			m_ProcessTime = RLR_TIME.process_time;	
		break;
		
		case Command.GETRANKLIST_EVENT:
		break;
		
		///////////////////////////////[ ADMOB ] /////////////////////////////////////

		case Command.ADLIST_EXIT:
			
			AdResult ADR_EXIT = (AdResult)JsonFx.Json.JsonReader.Deserialize(
				www.text, typeof(AdResult));
			
			// Each ad list is refilled by a response with ad_list. The exit-window list requires a
			// non-negative result, while the news and AdMob lists below accept ad_list whatever the
			// result is.
			if(ADR_EXIT.result >= 0 && ADR_EXIT.ad_list != null) 	
			{
				m_ADExitWindowList.Clear();
				for(int i = 0; i < ADR_EXIT.ad_list.Length; i++)
				{
					m_ADExitWindowList.Add(ADR_EXIT.ad_list[i]);
				}
			}
			
			break;
		case Command.ADLIST_NEWS:
			
			AdResult ADR_NEWS = (AdResult)JsonFx.Json.JsonReader.Deserialize(
				www.text, typeof(AdResult));
			
			if(ADR_NEWS.ad_list != null) 	
			{
				m_ADNewsBannerList.Clear();
				for(int i = 0; i < ADR_NEWS.ad_list.Length; i++)
				{
					m_ADNewsBannerList.Add(ADR_NEWS.ad_list[i]);
				}
			}
			
			break;
		case Command.ADLIST_ADMOB:
			AdResult ADR_ADMOB = (AdResult)JsonFx.Json.JsonReader.Deserialize(
				www.text, typeof(AdResult));
			
			if(ADR_ADMOB.ad_list != null) 	
			{
				m_ADmobList.Clear();
				for(int i = 0; i < ADR_ADMOB.ad_list.Length; i++)
				{
					m_ADmobList.Add(ADR_ADMOB.ad_list[i]);
				}
			}
			
			break;
		
		case Command.ADVIEW:
		break;
		case Command.ADCLICK:
		break;
		
		///////////////////////////////[ MAIL ] /////////////////////////////////////
		case Command.GETMAILLIST:
			
			// Cleared before the result check, like the notice and ranking lists.
			m_MailList.Clear();
			MailListResult MLR = (MailListResult)JsonFx.Json.JsonReader.Deserialize(
				www.text, typeof(MailListResult));
			
			if(MLR.result >= 0) 	
			{
				if(MLR.mail_list != null)
				{
					for(int i = 0; i < MLR.mail_list.Length; i++)
					{
						m_MailList.Add(MLR.mail_list[i]);
					}
				}
				OnMailList(m_MailList);
			}
			
			break;
		
		
		case Command.GETMAILCOUNT:
			
			MailCountResult MCR = (MailCountResult)JsonFx.Json.JsonReader.Deserialize(
				www.text, typeof(MailCountResult));
			
			// A failed reply raises no mail count event at all.
			if(MCR.result >= 0) 	
			{
				OnMailCount(MCR.count);
			}
			
		break;
		
		case Command.CHECKMAIL:
			
			MailCheckedResult MCR2 = (MailCheckedResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(MailCheckedResult));
		break;
		
		case Command.SENDMAIL:
			DefaultResult DR6 = (DefaultResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(DefaultResult));
			
			// The raw result code is forwarded, so the subscriber decides what counts as success.
			OnSendMailResult(DR6.result, DR6.result_message);
			m_ServerTime = DR6.server_time;
			m_ProcessTime = DR6.process_time;
			
		break;
		///////////////////////////////[ TALK ] /////////////////////////////////////
		case  Command.TALKLIST:
			
			// Cleared first; a successful reply refills it and raises OnTalkList, a failed one
			// leaves it empty.
			m_TalkList.Clear();
			TalkListResult TLR = (TalkListResult)JsonFx.Json.JsonReader.Deserialize(
				www.text, typeof(TalkListResult));
			
			if(TLR.result >= 0) 	
			{
				if(TLR.talk_list != null)
				{
					for(int i = 0; i < TLR.talk_list.Length; i++)
					{
						m_TalkList.Add(TLR.talk_list[i]);
					}
				}
				OnTalkList(m_TalkList);
			}
			
			break;
		
		case  Command.TALKPOST:
			
			DefaultResult DR7 = (DefaultResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(DefaultResult));
			// Failure and success both pass the server's message through OnTalkSendResult.
			if(DR7.result < 0) 	
			{
				OnTalkSendResult(false, DR7.result_message);
			}
			else{
				OnTalkSendResult(true, DR7.result_message);
			}
			m_ServerTime = DR7.server_time;
			m_ProcessTime = DR7.process_time;
			
		break;
		case Command.PUBLICKEY:
		break;
		case Command.TOKEN:
		break;
		case Command.VERIFY_RECEIPT:
			DefaultResult DR8 = (DefaultResult)JsonFx.Json.JsonReader.Deserialize(
																		www.text, typeof(DefaultResult));
			// The raw result code of the receipt check is forwarded whatever its sign.
			OnIAPVerifyReceiptResult(DR8.result, DR8.result_message);
			m_ServerTime = DR8.server_time;
			m_ProcessTime = DR8.process_time;
			break;
		
		case Command.SHOPITEMLIST:
			
			m_ShopItemList.Clear();
			ShopItemListResult SILR = (ShopItemListResult)JsonFx.Json.JsonReader.Deserialize(
				www.text, typeof(ShopItemListResult));
			
			// No event is raised here; read the refreshed list through getShopItemList.
			if(SILR.result >= 0) 	
			{
				if(SILR.item_list != null)
				{
					for(int i = 0; i < SILR.item_list.Length; i++)
					{
						m_ShopItemList.Add(SILR.item_list[i]);
					}
				}
			}
			break;
			
		case Command.PASSTO:
		break;
		}
		
	}
	
	/// <summary>
	/// Like each request method below, it starts from buildRequestParamsForPost, adds cmd as the
	/// command's hash code in decimal, and posts to SERVER_MOBILE_URL plus an endpoint constant. A
	/// reply carrying CHECKUPDATE raises OnDownLoadNewVersion.
	/// </summary>
	public void checkUpdate(
		Command CMD)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
					CMD.GetHashCode()+ "");
		
		var url = SERVER_MOBILE_URL + API_APP_CHECK_UPDATE;
		
		helper.post(CMD, url, PARAMS);
	}
	
	/// <summary>
	/// A reply carrying ISUSERAGREE raises OnIsUserAgree.
	/// </summary>
	public void isUserAgree(
		Command CMD)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
		CMD.GetHashCode()+ "");
		
		var url = SERVER_MOBILE_URL + API_APP_ISUSERAGREE;
		
		helper.post(CMD, url, PARAMS);
	}
	
	/// <summary>
	/// ITEMNAME, COST and INFO go out as "" when null; STATE goes as a decimal string. The reply
	/// only refreshes the server clock.
	/// </summary>
	public void setIAPLog(
		Command CMD,
		string ITEMNAME,
		string COST,
		int STATE,
		string INFO)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
					CMD.GetHashCode()+ "");
		PARAMS.Add("itemname", ITEMNAME==null?"":ITEMNAME);
		PARAMS.Add("cost", COST==null?"":COST);
		PARAMS.Add("state", STATE+ "");
		PARAMS.Add("info", INFO==null?"":INFO);
		
		var url = SERVER_MOBILE_URL + API_IAP_SETLOG;
		
		helper.post(CMD, url, PARAMS);
	}
	
	/// <summary>
	/// Every receipt field is sent as given, or as "" when null; the outcome comes back through
	/// OnIAPVerifyReceiptResult.
	/// </summary>
	public void verifyIAPReceiptGoogle(
		Command CMD,
		string ORDER_ID,
		string ORDER_SIGNATURE,
		string ORDER_TOKEN,
		string ORDER_STATE,		
		string PACKAGENAME,
		string PRODUCTID,
		string DEVELOPERPAYLOAD,
		string JSON,
		string PURCHASEDATA,
		string DATASIGNATURE)
	
	{
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", CMD.GetHashCode()+ "");
		PARAMS.Add("order_id", ORDER_ID==null?"":ORDER_ID);
		PARAMS.Add("order_signature", ORDER_SIGNATURE==null?"":ORDER_SIGNATURE);
		PARAMS.Add("order_token", ORDER_TOKEN==null?"":ORDER_TOKEN);
		PARAMS.Add("order_state", ORDER_STATE==null?"":ORDER_STATE);
		PARAMS.Add("packageName", PACKAGENAME==null?"":PACKAGENAME);
		PARAMS.Add("productId", PRODUCTID==null?"":PRODUCTID);		
		PARAMS.Add("developerPayload", DEVELOPERPAYLOAD==null?"":DEVELOPERPAYLOAD);
		PARAMS.Add("json", JSON==null?"":JSON);		
		PARAMS.Add("purchaseData", PURCHASEDATA==null?"":PURCHASEDATA);		
		PARAMS.Add("dataSignature", DATASIGNATURE==null?"":DATASIGNATURE);		
		var url = SERVER_MOBILE_URL + API_IAP_VERIFY_RECEIPT_GOOGLE;
		
		helper.post(CMD, url, PARAMS);
	}
	
	
	/// <summary>
	/// KEY is sent as keyword and EMAIL as email; a successful reply stores the new uniq id and
	/// raises OnGetUniqId.
	/// </summary>
	public void getUniqID(					// 첫실행시.. uniq_id발급
		Command CMD,
		string KEY,
		string EMAIL
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("keyword", KEY==null?"":KEY);
		PARAMS.Add("email", EMAIL==null?"":EMAIL);
		
		var url = SERVER_MOBILE_URL + API_USER_GET_UNIQID;
		
		helper.post(CMD, url, PARAMS);
	}

	public void login(						// 로그인 함수..
		Command CMD,
		string UNIQID,
		string PASSWORD,
		string USERID
		)
	
	{		
		// The uniq id is not added here by name; it reaches the server through the common uniqid
		// field.
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
					CMD.GetHashCode()+ "");
		PARAMS.Add("password", PASSWORD==null?"":PASSWORD);
		PARAMS.Add("userid", USERID==null?"":USERID);
		
		var url = SERVER_MOBILE_URL + API_USER_LOGIN;
		
		helper.post(CMD, url, PARAMS);
	}

	public void logout(						// 로그아웃
		Command CMD,
		string UNIQID
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
					CMD.GetHashCode()+ "");
		PARAMS.Add("uniqid", UNIQID==null?"":UNIQID);
		
		var url = SERVER_MOBILE_URL + API_USER_LOGOUT;
		
		helper.post(CMD, url, PARAMS);
	}

	/// <summary>
	/// SOCIAL_TYPE goes as a decimal string; a successful reply replaces the stored uniq id.
	/// </summary>
	public void bindSNS(						// SNS 연동..
		Command CMD,
		int 	SOCIAL_TYPE,
		string	SNSID,
		string UNIQID
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
					CMD.GetHashCode()+ "");
		PARAMS.Add("social_type", SOCIAL_TYPE+ "");
		PARAMS.Add("snsid", SNSID==null?"":SNSID);
		
		var url = SERVER_MOBILE_URL + API_USER_BIND_SNS;
		Debug.Log("bindSNS url : " + url);
		helper.post(CMD, url, PARAMS);
	}

	public void getVerifyFriends(				// 친구목록 Verify
		Command CMD,
		int SOCIAL_TYPE,
		string FRIEND_LIST
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
					CMD.GetHashCode()+ "");
		PARAMS.Add("social_type", SOCIAL_TYPE+ "");
		// FRIEND_LIST is added as given, without the null-to-empty replacement used elsewhere.
		PARAMS.Add("friend_list", FRIEND_LIST);		
		
		var url = SERVER_MOBILE_URL + API_USER_VERIFY_FRIENDS;
		
		helper.post(CMD, url, PARAMS);
	}

	/// <summary>
	/// UNIQID, KEY and DATA go out as "" when null; the reply raises OnSavePlayerData with the
	/// server message.
	/// </summary>
	public void savePlayerData(					// 플레이어 데이터 저장
		Command CMD,
		string UNIQID,
		string KEY,
		string DATA
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", CMD.GetHashCode()+ "");
		PARAMS.Add("uniqid", UNIQID==null?"":UNIQID);
		PARAMS.Add("keyword", KEY==null?"":KEY);		
		PARAMS.Add("data", DATA==null?"":DATA);		
		
		var url = SERVER_MOBILE_URL + API_USER_SAVE_PLAYERDATA;
		
		helper.post(CMD, url, PARAMS);
	}

	/// <summary>
	/// A successful reply passes the stored data string to OnLoadPlayerData.
	/// </summary>
	public void loadPlayerData(					// 플레이어 데이터 로드
		Command CMD,
		string UNIQID,
		string KEY
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", CMD.GetHashCode()+ "");
		PARAMS.Add("uniqid", UNIQID==null?"":UNIQID);
		PARAMS.Add("keyword", KEY==null?"":KEY);
		
		var url = SERVER_MOBILE_URL + API_USER_LOAD_PLAYERDATA;
		
		helper.post(CMD, url, PARAMS);
	}

	public void uploadSaveFile(
		Command CMD,
		string UNIQID, 
		string KEY,
		int VERSION,
		string DATA)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", CMD.GetHashCode()+ "");
		// The UNIQID argument is sent under the key snsid, and VERSION as a decimal string.
		PARAMS.Add("snsid", UNIQID==null?"":UNIQID);
		PARAMS.Add("keyword", KEY==null?"":KEY);		
		PARAMS.Add("version", VERSION+ "");
		PARAMS.Add("data", DATA==null?"":DATA);
		
		var url = SERVER_MOBILE_URL + API_USER_UPLOAD_SAVEFILE;
		
		helper.post(CMD, url, PARAMS);
	}
	
	public void downloadSaveFile(
		Command CMD,
		string UNIQID, 
		string KEY, 
		int VERSION)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", CMD.GetHashCode()+ "");
		// UNIQID again goes under snsid, as in uploadSaveFile.
		PARAMS.Add("snsid", UNIQID==null?"":UNIQID);
		PARAMS.Add("keyword", KEY==null?"":KEY);
		PARAMS.Add("version", VERSION + "");
		
		var url = SERVER_MOBILE_URL + API_USER_DOWNLOAD_SAVEFILE;
		
		helper.post(CMD, url, PARAMS);
	}

	public void resetSaveFile(
		Command CMD,
		string UNIQID, 
		string KEY, 
		string DATA)
	
	{
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", CMD.GetHashCode()+ "");
		PARAMS.Add("snsid", UNIQID==null?"":UNIQID);
		PARAMS.Add("keyword", KEY==null?"":KEY);
		
		var url = SERVER_MOBILE_URL + API_USER_RESET_SAVEFILE;
		
		helper.post(CMD, url, PARAMS);
	}

	public void getUserType(
		Command CMD)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", CMD.GetHashCode()+ "");
		
		var url = SERVER_MOBILE_URL + API_USER_GET_TYPE;
		
		helper.post(CMD, url, PARAMS);
	}

	/// <summary>
	/// All numeric fields are sent as decimal strings and JSONDATA as "" when null; the reply only
	/// refreshes the server clock.
	/// </summary>
	public void setPlayLog(
		Command 	CMD,
		int 		ACTION,
		int 		LABEL, 
		int 		VALUE1,
		int 		VALUE2,
		string 		JSONDATA)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("action", ACTION+ "");
		PARAMS.Add("label", LABEL+ "");
		PARAMS.Add("value1", VALUE1+ "");
		PARAMS.Add("value2", VALUE2+ "");
		PARAMS.Add("jsondata", JSONDATA==null?"":JSONDATA);
		
		var url = SERVER_MOBILE_URL + API_LOG_SET_PLAYLOG;
		
		helper.post(CMD, url, PARAMS);
	}

	public void setCurrencyLog(
		Command 	CMD,
		int 		LEVEL,
		string 		TYPE, 
		string 		LABEL,
		int 		VALUE,
		int 		TOTAL)
	
	{		
		// LEVEL, VALUE and TOTAL go as decimal strings, TYPE and LABEL as "" when null; the reply
		// only refreshes the server clock.
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("level", LEVEL+ "");
		PARAMS.Add("type", TYPE==null?"":TYPE);
		PARAMS.Add("label", LABEL==null?"":LABEL);
		PARAMS.Add("value", VALUE+ "");
		PARAMS.Add("total", TOTAL+ "");
		
		var url = SERVER_MOBILE_URL + API_LOG_SET_CURRENCYLOG;
		
		helper.post(CMD, url, PARAMS);
	}

	/// <summary>
	/// A successful reply refills the notice cache and raises OnNoticeList.
	/// </summary>
	public void getNoticeList(
		Command CMD)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		
		var url = SERVER_MOBILE_URL + API_NOTICE_GET_LIST;
		
		helper.post(CMD, url, PARAMS);
	}

	/// <summary>
	/// The reply raises OnNoticeCount with the count, or -1 on failure.
	/// </summary>
	public void getNoticeCount(
		Command CMD)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		
		var url = SERVER_MOBILE_URL + API_NOTICE_GET_COUNT;
		
		helper.post(CMD, url, PARAMS);
	}
	
	public void setNoticeLog(
		Command CMD,
		int NOTICE_NO,
		int HOLD_TYPE
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("notice_no", NOTICE_NO+ "");
		PARAMS.Add("hold_type", HOLD_TYPE+ "");
		
		var url = SERVER_MOBILE_URL + API_NOTICE_SET_LOG;
		
		helper.post(CMD, url, PARAMS);
	}
	
	/// <summary>
	/// A successful reply refills the gift cache and raises OnGiftList.
	/// </summary>
	public void getGiftList(
		Command CMD)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		
		var url = SERVER_MOBILE_URL + API_GIFT_GET_LIST;
		
		helper.post(CMD, url, PARAMS);
	}
	
	public void setGiftLog(
		Command CMD,
		int GIFTINFO_NO)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("gift_no", GIFTINFO_NO+ "");
		
		var url = SERVER_MOBILE_URL + API_GIFT_SET_LOG;
		
		helper.post(CMD, url, PARAMS);
	}
	
	/// <summary>
	/// A successful reply refills the coupon cache and raises OnCouponList.
	/// </summary>
	public void getCouponList(
		Command CMD)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		
		var url = SERVER_MOBILE_URL + API_COUPON_GET_LIST;
		
		helper.post(CMD, url, PARAMS);
	}
	
	public void getCouponVerify(
		
		Command CMD,
		string COUPON_NUM)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("coupon_num", COUPON_NUM==null?"":COUPON_NUM);
		
		var url = SERVER_MOBILE_URL + API_COUPON_VERIFY;
		
		helper.post(CMD, url, PARAMS);
	}
	
	public void setCouponLog(
		Command CMD,
		int COUPON_NO)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("coupon_no", COUPON_NO+ "");
		
		var url = SERVER_MOBILE_URL + API_COUPON_SET_LOG;
		
		helper.post(CMD, url, PARAMS);
	}
	
	/// <summary>
	/// KEYWORD, NAME, PHOTO_URL and INFO are added as given, without null replacement; a successful
	/// reply raises OnMyRankInfo with POSTSCORE.
	/// </summary>
	public void postScore(
		Command CMD,
		int PERIOD,					///< 시즌구분
		string 		KEYWORD,	///< 방법 (ranking_list 로 조회한 keyword 값)
		int		POINT,			///< 점수
		int 		LEVEL,		///< 레벨
		string 		NAME,		///< 이름
		string 		PHOTO_URL,	///< 사진
		string 		INFO	///< 기타	
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		
		PARAMS.Add("period", PERIOD+ "");
		PARAMS.Add("keyword", KEYWORD);		
		PARAMS.Add("point", POINT+ "");
		PARAMS.Add("level", LEVEL+ "");
		PARAMS.Add("name", NAME);
		PARAMS.Add("photo_url", PHOTO_URL);
		PARAMS.Add("info", INFO);
		
		var url = SERVER_MOBILE_URL + API_RANK_POST_SCORE;
		
		helper.post(CMD, url, PARAMS);
	}

	
	/// <summary>
	/// Same fields as postScore, sent to the add-score endpoint; a successful reply raises
	/// OnMyRankInfo with ADDSCORE.
	/// </summary>
	public void addScore(
		Command CMD,
		int PERIOD,					///< 시즌구분
		string 		KEYWORD,	///< 방법 (ranking_list 로 조회한 keyword 값)
		int		POINT,			///< 점수
		int 		LEVEL,		///< 레벨
		string 		NAME,		///< 이름
		string 		PHOTO_URL,	///< 사진
		string 		INFO	///< 기타	
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
				CMD.GetHashCode()+ "");
		
		PARAMS.Add("period", PERIOD+ "");
		PARAMS.Add("keyword", KEYWORD);		
		PARAMS.Add("point", POINT+ "");
		PARAMS.Add("level", LEVEL+ "");
		PARAMS.Add("name", NAME);
		PARAMS.Add("photo_url", PHOTO_URL);
		PARAMS.Add("info", INFO);
		
		var url = SERVER_MOBILE_URL + API_RANK_ADD_SCORE;
		
		helper.post(CMD, url, PARAMS);
	}

	
	/// <summary>
	/// Same fields again, sent to the set-score endpoint; the SETSCORE reply raises no event.
	/// </summary>
	public void setScore(
		Command CMD,
		int PERIOD,					///< 시즌구분
		string 		KEYWORD,	///< 방법 (ranking_list 로 조회한 keyword 값)
		int		POINT,			///< 점수
		int 		LEVEL,		///< 레벨
		string 		NAME,		///< 이름
		string 		PHOTO_URL,	///< 사진
		string 		INFO	///< 기타	
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		
		PARAMS.Add("period", PERIOD+ "");
		PARAMS.Add("keyword", KEYWORD);		
		PARAMS.Add("point", POINT+ "");
		PARAMS.Add("level", LEVEL+ "");
		PARAMS.Add("name", NAME);
		PARAMS.Add("photo_url", PHOTO_URL);
		PARAMS.Add("info", INFO);
		
		var url = SERVER_MOBILE_URL + API_RANK_SET_SCORE;
		
		helper.post(CMD, url, PARAMS);
	}

	
	/// <summary>
	/// RANGE_MIN and RANGE_MAX go as decimal strings; LOCAL is sent as given and comes back as
	/// MY_LOCAL in OnRankingList.
	/// </summary>
	public void getRankingList(
		Command CMD,
		string 		LOCAL,		///< Wolrd만 붙임.. 
		int PERIOD,					///< 시즌구분
		string 		KEYWORD,	///< 방법 (ranking_list 로 조회한 keyword 값)
		int RANGE_MIN,
		int RANGE_MAX
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("local", LOCAL);
		PARAMS.Add("period", PERIOD+ "");
		PARAMS.Add("keyword", KEYWORD);
		PARAMS.Add("range_min", RANGE_MIN + "");
		PARAMS.Add("range_max", RANGE_MAX + "");
		
		var url = SERVER_MOBILE_URL + API_RANK_GET_LIST;
		
		helper.post(CMD, url, PARAMS);
	}
	
	
	public void getRankingListLocal(
		Command CMD,
		int PERIOD,					///< 시즌구분
		string 		KEYWORD,	///< 방법 (ranking_list 로 조회한 keyword 값)
		int RANGE_MIN,
		int RANGE_MAX
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		// The local field is the lower-cased device country, so the country must be set before
		// calling.
		PARAMS.Add("local", 				getDeviceCountry());
		
		PARAMS.Add("period", PERIOD+ "");
		PARAMS.Add("keyword", KEYWORD);
		PARAMS.Add("range_min", RANGE_MIN + "");
		PARAMS.Add("range_max", RANGE_MAX + "");
		
		var url = SERVER_MOBILE_URL + API_RANK_GET_LIST;
		
		helper.post(CMD, url, PARAMS);
	}
	
	public void getFriendRankingList(
		Command CMD,
		string 		LOCAL,
		int PERIOD,					///< 시즌구분
		string 		KEYWORD,	///< 방법 (ranking_list 로 조회한 keyword 값)
		string 		FRIEND_LIST,
		int RANGE_MIN,
		int RANGE_MAX
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		// local is likewise taken from the lower-cased device country.
		PARAMS.Add("local", getDeviceCountry());
		
		PARAMS.Add("period", PERIOD+ "");
		PARAMS.Add("keyword", KEYWORD);		
		
		PARAMS.Add("friend_list", FRIEND_LIST);
		PARAMS.Add("range_min", RANGE_MIN + "");
		PARAMS.Add("range_max", RANGE_MAX + "");
		
		var url = SERVER_MOBILE_URL + API_RANK_GET_FRIEND_LIST;
		
		helper.post(CMD, url, PARAMS);
		
	}
	
	public void getRankEventList(
		Command CMD,
		string 		KEYWORD,	///< 방법 (ranking_list 로 조회한 keyword 값)
		int RANGE_MIN,
		int RANGE_MAX
		)
	
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("keyword", KEYWORD);
		PARAMS.Add("range_min", RANGE_MIN + "");
		PARAMS.Add("range_max", RANGE_MAX + "");
		
		var url = SERVER_MOBILE_URL + API_RANK_GET_EVENT_LIST;
		
		helper.post(CMD, url, PARAMS);
		
	}
	
	/// <summary>
	/// A successful reply sets the value returned by getRemainingRankTime.
	/// </summary>
	public void getRankTime(
		Command CMD,
		int PERIOD
		)
	{
		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		
		PARAMS.Add("period", PERIOD+ "");
		
		var url = SERVER_MOBILE_URL + API_RANK_GET_TIME;
		
		helper.post(CMD, url, PARAMS);		
	}
	
	
	/// <summary>
	/// screen_width and ad_type are added as integers, not strings, and limit is fixed at 5. The
	/// three ad methods share one endpoint and differ only in ad_type; an ADLIST_EXIT reply refills
	/// the exit-window cache.
	/// </summary>
	public void getAdForExitWindow(
		Command CMD
		)
	{
		
		var PARAMS = buildRequestParamsForPost();
		
		PARAMS.Add("cmd", 
			CMD.GetHashCode()+ "");
		
		PARAMS.Add("screen_width", m_Screen_Width);
		PARAMS.Add("ad_type", AdData.AdType.EXIT_WINDOW.GetHashCode());
		PARAMS.Add("limit", "5");
		
		var url = SERVER_MOBILE_URL + API_AD_GET_LIST;
		Debug.Log("[URL to Server : getAdForExitWindow] " + url);
		helper.post(CMD, url, PARAMS);		
	}
	
	public void getAdForNewsBanner(
		Command CMD
		)
	{
		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("screen_width", m_Screen_Width);
		PARAMS.Add("ad_type", AdData.AdType.NEWS_BANNER.GetHashCode());
		PARAMS.Add("limit", "5");
		
		var url = SERVER_MOBILE_URL + API_AD_GET_LIST;
		
		helper.post(CMD, url, PARAMS);	
	}
	
	public void getAdmobList(
		Command CMD
		)
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("screen_width", m_Screen_Width);
		PARAMS.Add("ad_type", AdData.AdType.ADMOB.GetHashCode());
		PARAMS.Add("limit", "5");
		
		var url = SERVER_MOBILE_URL + API_AD_GET_LIST;
		
		helper.post(CMD, url, PARAMS);
		
	}
	
	public void setAdClick(
		Command CMD,
		int AD_NO
		)
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("ad_no", AD_NO+ "");
		
		// The ad number is also appended to the path: with AD_NO 42 the URL is SERVER_MOBILE_URL +
		// API_AD_SET_CLICK + "/42", and ad_no is still sent in the body.
		var url = string.Concat(SERVER_MOBILE_URL , API_AD_SET_CLICK , "/" , AD_NO + "");
		Debug.Log("[URL to Server : setAdClick] " + url);
		helper.post(CMD, url, PARAMS);
	}
	
	public void setAdView(
		Command CMD,
		int AD_NO
		)
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("ad_no", AD_NO+ "");
		
		// Built the same way as the click URL, with the view endpoint.
		var url = string.Concat(SERVER_MOBILE_URL , API_AD_SET_VIEW , "/" , AD_NO + "");
		
		helper.post(CMD, url, PARAMS);
	}
	
	/// <summary>
	/// A successful reply refills the mail cache and raises OnMailList.
	/// </summary>
	public void getMailList(
		Command CMD
		)
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		
		var url = SERVER_MOBILE_URL + API_POBOX_GET_LIST;
		
		helper.post(CMD, url, PARAMS);
	}
	
	public void getMailCount(
		Command CMD
		)
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		
		var url = SERVER_MOBILE_URL + API_POBOX_GET_COUNT;
		
		helper.post(CMD, url, PARAMS);
	}
	
	
	public void checkMail(
		Command CMD,
		int MAIL_NO
		)
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("mail_no", MAIL_NO+ "");
		
		var url = SERVER_MOBILE_URL + API_POBOX_CHECK;
		
		helper.post(CMD, url, PARAMS);
	}
	
	public void sendMail(
		Command CMD,
		string SENDER_ID,
		string SENDER_NAME,
		string RECIVER,
		string TITLE,
		string MESSAGE,
		int ITEM_ID,
		int ITEM_COUNT
		)
	{		
		// String fields go out as "" when null and item fields as decimal strings; the reply
		// raises OnSendMailResult with the raw result.
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
			CMD.GetHashCode()+ "");
		PARAMS.Add("sender_id", SENDER_ID==null?"":SENDER_ID);
		PARAMS.Add("sender_name", SENDER_NAME==null?"":SENDER_NAME);
		PARAMS.Add("reciver", RECIVER==null?"":RECIVER);
		PARAMS.Add("title", TITLE==null?"":TITLE);
		PARAMS.Add("message", MESSAGE==null?"":MESSAGE);
		PARAMS.Add("item_id", ITEM_ID+ "");
		PARAMS.Add("item_count", ITEM_COUNT+ "");
		
		var url = SERVER_MOBILE_URL + API_POBOX_SEND;
		
		helper.post(CMD, url, PARAMS);
	}
	
	/// <summary>
	/// Every field is numeric and sent as a decimal string; a successful reply refills the talk
	/// cache.
	/// </summary>
	public void getTalkList(
		Command CMD,
		int GROUP_NO,
		int TYPE,
		int RANGE_MIN,
		int RANGE_MAX
		)
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("group_no", GROUP_NO+ "");
		PARAMS.Add("type", TYPE+ "");
		PARAMS.Add("range_min", RANGE_MIN+ "");
		PARAMS.Add("range_max", RANGE_MAX+ "");
		
		var url = SERVER_MOBILE_URL + API_TALK_GET_LIST;
		
		helper.post(CMD, url, PARAMS);
	}
	
	public void postTalk(
		Command CMD,
		int TYPE,
		int PARENT_NO,
		int GROUP_NO,
		string USER_NAME,
		string USER_PHOTO,
		string TITLE,
		string CONTENT,
		int SECURITYMODE
		)
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("type", TYPE+ "");
		PARAMS.Add("parent_no", PARENT_NO+ "");
		PARAMS.Add("group_no", GROUP_NO+ "");
		// The poster's id is the stored uniq id rather than an argument, so it must be known
		// before posting.
		PARAMS.Add("user_id", m_UserData.m_UniqID==null?"":m_UserData.m_UniqID);
		PARAMS.Add("user_name", USER_NAME==null?"":USER_NAME);
		PARAMS.Add("user_photo", USER_PHOTO==null?"":USER_PHOTO);
		PARAMS.Add("title", TITLE==null?"":TITLE);
		PARAMS.Add("content", CONTENT==null?"":CONTENT);
		PARAMS.Add("security", SECURITYMODE+ "");
		
		var url = SERVER_MOBILE_URL + API_TALK_POST;
		
		Debug.Log("postTalk = " + url);
		helper.post(CMD, url, PARAMS);
	}
	
	/// <summary>
	/// STATE is sent as a decimal string; the reply refills the shop cache without raising an
	/// event.
	/// </summary>
	public void getShopItemList(
		Command CMD,
		int STATE
		)
	{		
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("state", STATE + "");
		
		var url = SERVER_MOBILE_URL + API_SHOP_GET_ITEM_LIST;
		
		helper.post(CMD, url, PARAMS);
	}
	
	public void setPassto(
		Command CMD,
		string KEYWORD
		)
	{
		var PARAMS = buildRequestParamsForPost();
		PARAMS.Add("cmd", 
						CMD.GetHashCode()+ "");
		PARAMS.Add("keyword", KEYWORD==null?"":KEYWORD);
		
		var url = SERVER_MOBILE_URL + API_URL_PASSTO;
		
		helper.post(CMD, url, PARAMS);
	}
	
	
	private string getQueryParametersInString(NameValueCollection QSParameters )
	{
		string data = "";
		for(int i = 0; i < QSParameters.Count;i++)
		{
			if(!QSParameters.Get(i).Equals(""))
				data += QSParameters.GetKey(i) + "=" + QSParameters.Get(i) + "&";
		}
		
		return data;
		
	}
	
	private NameValueCollection buildRequestParams( )
	{
		NameValueCollection params1 = new NameValueCollection();
		
		params1.Add("appid", "" + getAppid() );
		params1.Add("apppw", "" + getAppPassword() );
		params1.Add("appver", "" + getAppVersion());
		params1.Add("appvc", "" + getAppVersionCode() );
		params1.Add("country", "" + getDeviceCountry() );
		params1.Add("language", "" + getDeviceLanguage() );
		params1.Add("dmodel", "" + getDeviceModel() );
		params1.Add("dos", "" + getDeviceOS() );
		params1.Add("market", "" + getMarketCode() );
		params1.Add("scrwidth", "" + getScreenWidth() );
		params1.Add("scrheight", "" + getScreenHeight() );
		params1.Add("uniqid", "" + m_UserData.m_UniqID );
		
		return params1;
	}
	
	/// <summary>
	/// Base for every request: twelve app, device and user fields read at call time, so a setting
	/// changed later affects only later requests. The "" + prefix turns numbers into decimal
	/// strings and a null uniq id into "".
	/// </summary>
	private SimpleJson.JsonObject buildRequestParamsForPost( )
	{
		SimpleJson.JsonObject params1 = new SimpleJson.JsonObject();
		
		params1.Add("appid", "" + getAppid() );
		params1.Add("apppw", "" + getAppPassword() );
		params1.Add("appver", "" + getAppVersion());
		params1.Add("appvc", "" + getAppVersionCode() );
		params1.Add("country", "" + getDeviceCountry() );
		params1.Add("language", "" + getDeviceLanguage() );
		params1.Add("dmodel", "" + getDeviceModel() );
		params1.Add("dos", "" + getDeviceOS() );
		params1.Add("market", "" + getMarketCode() );
		params1.Add("scrwidth", "" + getScreenWidth() );
		params1.Add("scrheight", "" + getScreenHeight() );
		params1.Add("uniqid", "" + m_UserData.m_UniqID );
		
		return params1;
	}
	
	/// <summary>
	/// Encodes with ASCII, so each character outside that range becomes '?' in the returned bytes.
	/// </summary>
	public static byte[] ToByteArray(String str) {
	     System.Text.ASCIIEncoding encoding=new System.Text.ASCIIEncoding();
	     return encoding.GetBytes(str);

	}
	#endregion
}
