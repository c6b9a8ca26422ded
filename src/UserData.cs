/// <summary>
/// The one shared record of the signed-in user, bound to PlusConnector.m_UserData.
/// </summary>
public class UserData
{
	public static readonly UserData Instance = new UserData();

	public string m_UniqID = "";
	public string m_UserID = "";
	public string m_Email = "";
}
