/*
 * Holds fixed settings for a client of a remote web API: a version string, a base address,
 * relative endpoint paths grouped by feature, and enums for platform, session state, login state,
 * login service and command identifiers. Everything sits as protected fields and nested types on a
 * Unity MonoBehaviour. Only derived classes can reach the paths, while any code can reach the
 * public enums by qualifying them with the class name. The class has no methods, so it needs no
 * call order and only supplies values.
 */
using UnityEngine;
/**@file plusDefine.cs
 * @brief define file.
 */

using System;

/// <summary>
/// The string fields are instance fields, not const, so each component instance carries its own
/// copies and a derived class may reassign them. Unity does not serialize protected fields without
/// SerializeField, so the Inspector cannot override them.
/// </summary>
public class PlusDefine : MonoBehaviour {

    protected string m_BrarotorPlusVersion = "1.0.0";

    /// <summary>
    /// The base address ends with a slash and none of the API_ paths below starts with one. Joining
    /// the base with a path by plain concatenation, for example the base plus "user/login",
    /// therefore gives exactly one separator.
    /// </summary>
    protected string SERVER_MOBILE_URL = "http://203.0.113.10/brarotor_api/v1.1/";

    /// <summary>
    /// Paths are grouped by their first segment, but the Command enum below does not map onto them
    /// one to one. The three receipt paths share VERIFY_RECEIPT, the single ad list path faces
    /// three ADLIST_ commands, GETRANKLIST_LOCAL has no path of its own, and the view and wallpage
    /// paths have no command.
    /// </summary>
    protected string API_APP_GET_PUBLICKEY = "app/getPublicKey";
    protected string API_APP_CHECK_UPDATE = "app/checkUpdate";
    protected string API_APP_SET_TOKEN = "app/setToken";
    protected string API_APP_VIEW_PPOLICY = "app/viewPPolicy";
    protected string API_APP_VIEW_USERAGREEMENT = "app/viewUserAgreement";
    protected string API_APP_ISUSERAGREE = "app/isUserAgree";
    protected string API_IAP_SETLOG = "iap/setLog";
    protected string API_IAP_VERIFY_RECEIPT_GOOGLE = "iap/verifyReceiptGoogle";
    protected string API_IAP_VERIFY_RECEIPT_IOS = "iap/verifyReceiptIOS";
    protected string API_IAP_VERIFY_RECEIPT_ONESTORE = "iap/verifyReceiptOneStore";

    protected string API_USER_GET_UNIQID = "user/getUniqID";
    protected string API_USER_LOGIN = "user/login";
    protected string API_USER_LOGOUT = "user/logout";
    protected string API_USER_BIND_SNS = "user/bindSNS";
    protected string API_USER_VERIFY_FRIENDS = "user/verifyFriends";
    protected string API_USER_VERIFY_FRIEND = "user/verifyFriend";
    protected string API_USER_SAVE_PLAYERDATA = "user/savePlayerData";
    protected string API_USER_LOAD_PLAYERDATA = "user/loadPlayerData";
    protected string API_USER_SET_INFO = "user/setInfo";
    protected string API_USER_GET_INFO = "user/getInfo";
    protected string API_USER_UPLOAD_SAVEFILE = "user/uploadSaveFile";
    protected string API_USER_DOWNLOAD_SAVEFILE = "user/downloadSaveFile";
    protected string API_USER_RESET_SAVEFILE = "user/resetSaveFile";
    protected string API_USER_GET_TYPE = "user/getType";

    protected string API_LOG_SET_PLAYLOG = "log/setPlayLog";
    protected string API_LOG_SET_CURRENCYLOG = "log/setCurrencyLog";

    protected string API_NOTICE_GET_LIST = "notice/getList";
    protected string API_NOTICE_GET_COUNT = "notice/getListCount";
    protected string API_NOTICE_SET_LOG = "notice/setLog";

    protected string API_GIFT_GET_LIST = "gift/getList";
    protected string API_GIFT_SET_LOG = "gift/setLog";

    protected string API_COUPON_GET_LIST = "coupon/getList";
    protected string API_COUPON_VERIFY = "coupon/verify";
    protected string API_COUPON_SET_LOG = "coupon/setLog";

    protected string API_RANK_POST_SCORE = "rank/postScore";
    protected string API_RANK_SET_SCORE = "rank/setScore";
    protected string API_RANK_ADD_SCORE = "rank/addScore";
    protected string API_RANK_GET_LIST = "rank/getList";
    protected string API_RANK_GET_FRIEND_LIST = "rank/getFriendList";
    protected string API_RANK_GET_RANGE_LIST = "rank/getRangeList";
    protected string API_RANK_GET_EVENT_LIST = "rank/getEventList";
    protected string API_RANK_GET_TIME = "rank/getTime";

    protected string API_AD_GET_LIST = "ad/getList";
    protected string API_AD_SET_CLICK = "ad/setClick";
    protected string API_AD_SET_VIEW = "ad/setView";

    protected string API_POBOX_GET_LIST = "pobox/getList";
    protected string API_POBOX_GET_COUNT = "pobox/getListCount";
    protected string API_POBOX_CHECK = "pobox/check";
    protected string API_POBOX_SEND = "pobox/send";

    protected string API_TALK_GET_LIST = "talk/getList";
    protected string API_TALK_POST = "talk/post";

    protected string API_SHOP_GET_ITEM_LIST = "shop/getItemList";

    protected string API_URL_PASSTO = "url/passto";


    protected string API_WALLPAGE_TALK = "wallpage/talkList";
    protected string API_WALLPAGE_RANK = "wallpage/rankList";
    protected string API_WALLPAGE_VIEWPPOLICY = "wallpage/viewPPolicy";
    protected string API_WALLPAGE_COUPON      = "wallpage/coupon";
    protected string API_WALLPAGE_NOTICE      = "wallpage/notice";
    /// <summary>
    /// Because it is nested here, this PlatformID hides System.PlatformID, imported by using
    /// System, for code inside the class and its subclasses. Outside code names it
    /// PlusDefine.PlatformID. Its values are pinned to 0 and 1 explicitly.
    /// </summary>
    public enum PlatformID
    {
        Android = 0,
        IOS = 1
    }

    /// <summary>
    /// Declared without values, so INIT through DEAD are 0 to 3 in order.
    /// </summary>
    public enum APLUS_SESSION_STATE
    {
        INIT,
        LIVE,
        LOST,
        DEAD
    };

    public enum APLUS_STATE
    {
        BEFORE_INIT,
        INIT,
        LOGIN,
        LOGIN_GOOGLE,
        LOGIN_FACEBOOK,
        LOGIN_GUEST,
        LOGOUT
    };

    public enum CONNECTED_LOGIN_SERVICE
    {
        GUEST,
        BRAROTOR_PLUS,
        FACEBOOK,
        GOOGLE_PLUS
    };

    /// <summary>
    /// Members carry no explicit values, so each equals its position counting from PUBLICKEY = 0
    /// (CHECKUPDATE = 1, TOKEN = 2). Adding or removing a member anywhere but the end shifts every
    /// later number wherever a Command is stored or compared as an int.
    /// </summary>
    public enum Command
    {
        PUBLICKEY,
        CHECKUPDATE,
        TOKEN,
        ISUSERAGREE,
        IAPLOG,
        VERIFY_RECEIPT,
        GETUNIQID,
        LOGIN,
        LOGOUT,
        BINDSNS,
        VERIFYFRIENDS,
        VERIFYFRIEND,
        SAVEPLAYERDATA,
        LOADPLAYERDATA,
        SETINFO,
        GETINFO,
        UPLOADSAVEFILE,
        DOWNLOADSAVEFILE,
        RESETSAVEFILE,
        GETTYPE,
        PLAYLOG,
        CURRENCYLOG,
        NOTICELIST,
        NOTICECOUNT,
        SETNOTICELOG,
        GETGIFTLIST,
        SETGIFTLOG,
        COUPONLIST,
        COUPONVERIFY,
        SETCOUPONLOG,
        POSTSCORE,
        SETSCORE,
        ADDSCORE,
        GETRANKLIST,
        GETRANKLIST_LOCAL,
        GETRANKLIST_FRIEND,
        GETRANKLIST_RANGE,
        GETRANKLIST_EVENT,
        GETRANKTIME,
        ADLIST_EXIT,
        ADLIST_NEWS,
        ADLIST_ADMOB,
        ADVIEW,
        ADCLICK,
        GETMAILLIST,
        GETMAILCOUNT,
        CHECKMAIL,
        SENDMAIL,
        TALKLIST,
        TALKPOST,
        SHOPITEMLIST,
        PASSTO,
    };


}
