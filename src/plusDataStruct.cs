/**@file plusDataStruct.cs
 * @brief data structure file.
 */

using JsonFx.Json;

/**
* @class CommandResult
* @brief CommandResult Class
*/
public class CommandResult
{
    /// <summary>
    /// Holds the command number as text and has no initializer, so a new instance holds null until
    /// it is assigned.
    /// </summary>
    public string cmd;
    /// <summary>
    /// Parses cmd again on every call with int.Parse under the current culture. "12" gives 12, null
    /// throws ArgumentNullException, "" or "abc" throw FormatException, and a value past int range
    /// throws OverflowException.
    /// </summary>
    public int getCMD()
    {
        return int.Parse(cmd);
    }
}

/// <summary>
/// Most result classes pair an int result code with server_time and process_time. Their string
/// members start as empty strings, so a field that is never assigned reads "" rather than null.
/// </summary>
public class DefaultResult
{
    public int result;
    public long server_time;
    public long process_time;
    public string result_message = "";
    public string uniqid = "";
}

public class LoginResult
{
    public int result;
    public int type;
    public long server_time;
    public long process_time;
    public string result_message = "";
    public string uniqid = "";
}

public class NoticeCountResult
{
    public int result;
    public int count;
    public long server_time;
    public long process_time;
    public string result_message = "";
}

/// <summary>
/// Array members such as notice_list have no initializer and stay null, not empty, until assigned.
/// Iterating one that was never set throws NullReferenceException.
/// </summary>
public class NoticeListResult
{
    public int result;
    public long server_time;
    public long process_time;
    public NoticeInfoData[] notice_list;
    public string result_message = "";
    public string uniqid = "";
}
public class NoticeLogResult
{
    public int result;
    public long server_time;
    public long process_time;
    public int notice_no;
    public string result_message = "";
    public string uniqid = "";
}

public class GiftItemListResult
{
    public int result;
    public long server_time;
    public long process_time;
    public long remaining_time;
    public int my_rank;
    public int my_point;
    public GiftItemData[] gift_list;
    public string result_message = "";
    public string uniqid = "";
    public string local = "";
}

public class GiftItemLogResult
{
    public int result;
    public long server_time;
    public long process_time;
    public string result_message = "";
    public string uniqid = "";
}

/// <summary>
/// my_point is a long here, matching RankingData.point, while GiftItemListResult and
/// VerifyFriendResult declare my_point as int.
/// </summary>
public class RankingListResult
{
    public int result;
    public long server_time;
    public long process_time;
    public long remaining_time;
    public int my_rank;
    public long my_point;
    public RankingData[] rank_list;
    public string result_message = "";
    public string uniqid = "";
    public string local = "";
}

public class UserAgreeResult
{
    public int result;
    public int agree;
    public long server_time;
    public long process_time;
    public string result_message = "";
}
public class UserDataResult
{
    public int result;
    public long server_time;
    public long process_time;
    public string result_message = "";
    public string uniqid = "";
    public string data = "";
}

public class VerifyFriendResult
{
    public int result;
    public long server_time;
    public long process_time;
    public long remaining_time;
    public int my_rank;
    public int my_point;
    public VerifyFriendData[] friend_list;
    public string result_message = "";
    public string uniqid = "";
    public string local = "";
}

/// <summary>
/// cmd here is a plain string that defaults to empty and has no parsing helper, unlike
/// CommandResult, which offers getCMD.
/// </summary>
public class CouponListResult
{
    public int result;
    public long server_time;
    public long process_time;
    public CouponData[] coupon_list;
    public string cmd = "";
    public string result_message = "";
}

public class CouponVerifyResult
{
    public int result;
    public long server_time;
    public long process_time;
    public RewardData reward;
    public string cmd = "";
    public string result_message = "";
}

/// <summary>
/// my_score, my_worldrank and my_localrank are int, so a score above int.MaxValue does not fit
/// here, while the rank listings hold points as long.
/// </summary>
public class PostScoreResult
{
    public int result;
    public int my_score;
    public int my_worldrank;
    public int my_localrank;
    public long server_time;
    public long process_time;
    public string result_message = "";
    public string uniqid = "";
    public string keyword = "";
}

public class TalkListResult
{
    public int result;
    public long server_time;
    public long process_time;
    public TalkData[] talk_list;
    public string result_message = "";
    public string uniqid = "";
}

public class MailListResult
{
    public int result;
    public long server_time;
    public long process_time;
    public MailData[] mail_list;
    public string result_message = "";
    public string uniqid = "";
}

public class MailCountResult
{
    public int result;
    public int count;
    public long server_time;
    public long process_time;
    public string result_message = "";
}
public class MailCheckedResult
{
    public int result;
    public long server_time;
    public long process_time;
    public int mail_no;
    public string result_message = "";
    public string uniqid = "";
}
/// <summary>
/// Declared without an access modifier, so it is internal and visible only within its assembly,
/// unlike the public result classes. Its result is a double, it has no server_time or process_time,
/// and it keeps result_message and resultMessage as two separate fields, with command in place of
/// cmd.
/// </summary>
class AdResult
{
    public double result;
    public AdData[] ad_list;
    public string result_message = "";
    public string resultMessage = "";
    public string command = "";
}

/// <summary>
/// Carries only the int result code, with no timing or message fields.
/// </summary>
public class VersionControlData
{
    public int result;
}

public class ShopItemListResult
{
    public int result;
    public long server_time;
    public long process_time;
    public ShopItemData[] item_list;
    public string result_message = "";
    public string uniqid = "";
}

/// <summary>
/// AdType is nested, so code outside names it AdData.AdType. Its members take the values 0, 1 and 2
/// in declaration order.
/// </summary>
public class AdData
{
    public enum AdType
    {
        EXIT_WINDOW,
        NEWS_BANNER,
        ADMOB
    }
    public int ad_no;
}

public class NoticeInfoData
{
    public int notice_no;
}

public class GiftItemData
{
    public int gift_no;
}

public class CouponData
{
    public int coupon_no;
}

/// <summary>
/// A mail entry carries a single item_id with one item_count, so each mail describes at most one
/// kind of item.
/// </summary>
public class MailData
{
    public int mail_no;
    public string sender_id = "";
    public string sender_name = "";
    public string reciver = "";
    public string title = "";
    public string message = "";
    public int item_id;
    public int item_count;
}

/// <summary>
/// The int fields parent_no, group_no and security have no initializer, so they read 0 when never
/// assigned.
/// </summary>
public class TalkData
{
    public int talk_no;
    public int type;
    public int parent_no;
    public int group_no;
    public string user_id = "";
    public string user_name = "";
    public string user_photo = "";
    public string title = "";
    public string content = "";
    public int security;
}

public class RankingData
{
    public string name = "";
    public string photo_url = "";
    public int level;
    public long point;
    public string info = "";
}

/// <summary>
/// cost is a string, not a number, so it must be parsed before any arithmetic.
/// </summary>
public class ShopItemData
{
    public int item_id;
    public string itemname = "";
    public string cost = "";
}

public class VerifyFriendData
{
}

public class RewardData
{
}
